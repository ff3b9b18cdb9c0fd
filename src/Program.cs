/*
 * Starts the Windows Forms application and passes the command-line arguments to the Main form.
 */
using System;
using System.Windows.Forms;

namespace webfactory
{

    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Main(args));
        }
    }
}
