using System.IO;
using System.Threading;

namespace KS.Common
{
    public static class HelperFunctions
    {
        public static bool FileExists(string fileName) => !string.IsNullOrEmpty(fileName) && File.Exists(fileName);

        public static bool DirExists(string dirName) => !string.IsNullOrEmpty(dirName) && Directory.Exists(dirName);

        public static void Sleep(int milliseconds) => Thread.Sleep(milliseconds);

        /// <summary>Begrenzt einen Fortschrittswert auf min..max.</summary>
        public static int SafeProgressValue(int value, int min, int max) => value < min ? min : value > max ? max : value;
    }
}
