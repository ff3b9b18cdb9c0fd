/*
 * Carries one console line or status text with its numeric code, and the handler type of the
 * event that delivers it.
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
