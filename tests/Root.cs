using System.IO;

namespace SelraDor.Tests
{
    internal static class Root
    {
        // The checkout's root: the folder above the tests that holds the solution.
        public static readonly string Path = Find();
        public static string Bin => System.IO.Path.Combine(Path, "bin");

        private static string Find()
        {
            string dir = System.AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(System.IO.Path.Combine(dir, "SelraDor.sln")))
            {
                dir = Directory.GetParent(dir).FullName;
            }
            return dir;
        }
    }
}
