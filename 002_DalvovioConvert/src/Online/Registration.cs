using System;
using System.IO;

namespace Dalvovio.Online
{
    public class Registration
    {
        public static Registration Instance { get; } = new Registration();

        private Registration() { }

        /// <summary>
        /// Deletes the stored registration, the file "registration" in the program's folder.
        /// </summary>
        public void RemoveRegistration()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "registration");
            if (File.Exists(path))
                File.Delete(path);
        }
    }
}
