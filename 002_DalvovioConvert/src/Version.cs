using System;
using System.IO;
using System.Reflection;

namespace Dalvovio
{
    /// <summary>
    /// The stored version is kept in the file "version" in the program's folder.
    /// </summary>
    public static class Version
    {
        static string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "version");

        public static string GetAssemble()
        {
            return Assembly.GetEntryAssembly().GetName().Version.ToString();
        }

        public static string Get()
        {
            return File.Exists(path) ? File.ReadAllText(path) : "";
        }

        public static void Set(string version)
        {
            File.WriteAllText(path, version);
        }
    }
}
