/*
 * Runs the local preview server as a node child process on a BackgroundWorker and forwards its
 * console output to the OnReceiveData event. Run builds the command line, kills every running node
 * process, then starts the worker. The worker starts node, streams its stdout and stderr lines
 * through ReportProgress and blocks until node exits. The process, start info and worker are
 * static, so all instances share one server.
 */
using System;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;

namespace webfactory
{
    class SimulatorServer
    {
        /*
        The BackgroundWorker is recommended because surely you want to make sure
        exception happens inside the child processthat will not take down the entire program. 
        */

        public event OnConsoleEventHandler OnReceiveData;

        private static Process _process = null;
        private static ProcessStartInfo _processInfo = null;
        private static BackgroundWorker _worker = new BackgroundWorker();

        public bool IsRunning
        {
            // True while the worker is still waiting for node to exit; Running instead checks
            // whether the process itself still exists.
            get  { return _worker.IsBusy; }
        }

        public SimulatorServer()
        {
            _worker.WorkerReportsProgress = true;
            _worker.WorkerSupportsCancellation = true;

            _worker.DoWork -= Worker_DoWork;
            _worker.ProgressChanged -= Worker_ProgressChanged;
            _worker.DoWork += Worker_DoWork;
            _worker.ProgressChanged += Worker_ProgressChanged;
        }

        public void Run(string arguments)
        {
            string serverpath = Path.Combine(Workspace.AppPath(), "simulator");

            _processInfo = new ProcessStartInfo("node");
            // The server.js path and the single argument are each quoted so spaces survive;
            // arguments always reaches node as one argument.
            _processInfo.Arguments = "\"" + Path.Combine(serverpath, "server.js") + "\" " + QuoteArgument(arguments);



            _processInfo.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;

            /* 
             * cercare e killare eventuali processi di node.exe
             */
            CheckRunning();

            // RunWorkerAsync throws if the worker is still busy, so a second Run before node has
            // exited fails.
            _worker.RunWorkerAsync();
        }
        /// <summary>
        /// Quotes one argument by Windows command-line rules: backslashes are doubled only before a
        /// quote or the closing quote, and each quote gets one extra backslash. For example, a"b
        /// becomes "a\"b" and C:\dir\ becomes "C:\dir\\"; null gives an empty quoted string.
        /// </summary>
        private static string QuoteArgument(string value)
        {
            StringBuilder sb = new StringBuilder("\"");
            int slashes = 0;
            foreach (char c in value ?? "")
            {
                if (c == '\\') { slashes++; continue; }
                sb.Append('\\', c == '"' ? slashes * 2 + 1 : slashes);
                sb.Append(c);
                slashes = 0;
            }
            sb.Append('\\', slashes * 2).Append('"');
            return sb.ToString();
        }
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // UseShellExecute must be false for the redirects to work; the window is hidden
            // because output goes to the event instead.
            _processInfo.UseShellExecute = false;
            _processInfo.WindowStyle = ProcessWindowStyle.Hidden;
            _processInfo.CreateNoWindow = true;
            _processInfo.RedirectStandardOutput = true;
            _processInfo.RedirectStandardInput = true;
            _processInfo.RedirectStandardError = true;

            _process = Process.Start(_processInfo);

            _process.OutputDataReceived += DataReceivedEventHandler;
            _process.ErrorDataReceived += DataReceivedEventHandler;

            _process.BeginOutputReadLine();
            _process.BeginErrorReadLine();

            // Blocks this worker thread until node ends, which keeps IsRunning true for the
            // server's lifetime.
            _process.WaitForExit();
            // A positive exit code is reported with code 2; anything else is reported as EXITED
            // with code 0.
            if (_process.ExitCode > 0)
            {
                _worker.ReportProgress(2, String.Format("EXIT STATUS {0}\r\n",_process.ExitCode));
            }
            else
            {
                _worker.ReportProgress(0, String.Format("EXITED\r\n"));
            }
        }
        public bool Running
        {
            get
            {
                try
                {
                    if(_process == null)
                    {
                        return false;
                    }
                    // GetProcessById throws when no process has that id any more, and the catch
                    // turns that into false.
                    Process.GetProcessById(_process.Id);
                }
                catch
                {
                    return false;
                }
                return true;
            }
        }
        private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            RaiseEvent(e.ProgressPercentage, (string)e.UserState);
        }

        /// <summary>
        /// Every stdout and stderr line is forwarded with code 0; at end of stream Data is null and
        /// is passed on as well.
        /// </summary>
        private void DataReceivedEventHandler(object sender, DataReceivedEventArgs e)
        {
            /* WARNING !!
             * Non è possibile aggiornare le UI direttamente dall'evento di un altro thread!
             * va fatta prima un invoke() con il ReportProgress()!
             */
            _worker.ReportProgress(0, e.Data);
        }
        /// <summary>
        /// Kills node; the worker then finishes once WaitForExit returns, because CancelAsync only
        /// sets a flag that DoWork never reads. Errors such as an already exited process are
        /// ignored.
        /// </summary>
        public void Close()
        {
            if (_process != null)
            {
                try
                {
                    _process.Kill();
                    _worker.CancelAsync();

                }
                catch 
                {
                }
            }
        }
        private void RaiseEvent(int error, string data)
        {
            OnConsoleEventHandler handler = OnReceiveData;
            if (handler != null)
            {
                handler(this, new ConsoleEventArgs(){error= error, data=data});
            }

        }
        /// <summary>
        /// Kills every process named node on the machine, not only one started here, and waits for
        /// each to end before the new server starts.
        /// </summary>
        public void CheckRunning()
        {
            var processes = Process.GetProcessesByName("node");
            foreach (var process in processes)
            {
                process.Kill();
                process.WaitForExit();
                process.Dispose();
            }

        }
    }
}
