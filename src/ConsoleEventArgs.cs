/*
 * Carries one console line or status text with its numeric code.
 */
using System;

namespace webfactory
{
    public class ConsoleEventArgs : EventArgs
    {
        public int error { get; set; }
        public string data { get; set; }
    }

    public delegate void OnConsoleEventHandler(object sender, ConsoleEventArgs e);
}
