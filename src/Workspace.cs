/*
 * Where the program runs from: the simulator folder with its templates and server lies beside it.
 */
using System;

namespace webfactory
{
    static class Workspace
    {
        public static string AppPath()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }
    }
}
