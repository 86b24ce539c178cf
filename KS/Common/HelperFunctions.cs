using System.IO;
using System.Threading;

namespace KS.Common
{
    public static class HelperFunctions
    {
        public static bool FileExists(string fileName) => !string.IsNullOrEmpty(fileName) && File.Exists(LocalPath(fileName));

        public static bool DirExists(string dirName) => !string.IsNullOrEmpty(dirName) && Directory.Exists(LocalPath(dirName));

        /// <summary>Pfade mit "\" (wie das Programm sie zusammensetzt) auf das Trennzeichen des Systems abbilden, wie der Access-Stand-in.</summary>
        public static string LocalPath(string path) => Path.DirectorySeparatorChar == '/' ? path.Replace('\\', '/') : path;

        public static void Sleep(int milliseconds) => Thread.Sleep(milliseconds);

        /// <summary>Begrenzt einen Fortschrittswert auf min..max.</summary>
        public static int SafeProgressValue(int value, int min, int max) => value < min ? min : value > max ? max : value;
    }
}
