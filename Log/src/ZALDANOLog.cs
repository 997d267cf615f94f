/*
 * Writes an exception to a per-day text file in a log folder beside the program, with a
 * millisecond timestamp, and creates the folder as needed.
 */
using System;
using System.IO;

namespace Log
{
    public static class ZALDANOLog
    {
        private static readonly object fileLock = new object();

        /// <summary>
        /// Appends the time and the exception to log/yyyyMMdd.log beside the program.
        /// </summary>
        public static void WriteLog(Exception e)
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log");
            // This is read once, so the file's date and the line's time agree even at midnight.
            DateTime now = DateTime.Now;
            lock (fileLock)
            {
                Directory.CreateDirectory(dir);
                File.AppendAllText(Path.Combine(dir, now.ToString("yyyyMMdd") + ".log"),
                    now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + e + Environment.NewLine);
            }
        }
    }
}
