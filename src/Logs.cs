/*
 * Writes one log line on standard output with its level, tag and text.
 */
using System;

namespace webfactory
{
    static class Logs
    {
        public static void Info(string tag, string text)
        {
            Write("INFO", tag, text);
        }

        public static void Error(string tag, string text)
        {
            Write("ERROR", tag, text);
        }

        private static void Write(string level, string tag, string text)
        {
            Console.WriteLine(String.Format("{0} [{1}] {2}", level, tag, text));
        }
    }
}
