using System.Windows.Forms;
using KS.Common;

namespace BulkMailer
{
    /// <summary>The older files' name for KS.Common.HelperFunctions, plus DoEvents.</summary>
    public static class modHelperFunctions
    {
        public static bool FileExists(string fileName) => HelperFunctions.FileExists(fileName);

        public static int SafeProgressValue(int value, int min, int max) => HelperFunctions.SafeProgressValue(value, min, max);

        /// <summary>
        /// Pending window messages run here, so event handlers can re-enter the caller.
        /// </summary>
        public static void DoEvents() => Application.DoEvents();
    }
}
