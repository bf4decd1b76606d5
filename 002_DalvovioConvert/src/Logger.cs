using System;
using System.IO;

namespace Dalvovio
{
    public static class Logger
    {
        /// <summary>
        /// Appends the time, the message and the exception's message as one line of log.txt in the
        /// program's folder.
        /// </summary>
        public static void Error(Exception ex, string message)
        {
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + " " + ex.Message + Environment.NewLine;
            File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log.txt"), line);
        }
    }
}
