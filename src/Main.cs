/*
 * The main window. It opens the project folder given as the first argument, or one chosen in a
 * folder dialog, and runs the project's New, Save, Compile and Options from its toolbar. Start
 * preview compiles the simulator page and starts the local node server; Stop preview and closing
 * the window end it. Each line the server prints is appended to the console.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace webfactory
{
    public partial class Main : Form
    {
        private Project project;
        private SimulatorServer server = new SimulatorServer();

        public Main(string[] args)
        {
            InitializeComponent();
            server.OnReceiveData += server_OnReceiveData;

            string folder = null;
            if (args.Length > 0)
            {
                folder = args[0];
            }
            else
            {
                FolderBrowserDialog d = new FolderBrowserDialog();
                if (d.ShowDialog() == DialogResult.OK)
                {
                    folder = d.SelectedPath;
                }
                d.Dispose();
            }

            if (folder != null)
            {
                try
                {
                    project = new Project(folder);
                    Text = String.Format("webfactory - {0}", project.project);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void Main_Load(object sender, EventArgs e)
        {
            // Without an open project there is nothing to show, so the program ends.
            if (project == null)
            {
                Close();
            }
        }

        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            server.Close();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            project.New();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            project.Save();
        }

        private void btnCompile_Click(object sender, EventArgs e)
        {
            project.Compile();
        }

        private void btnOptions_Click(object sender, EventArgs e)
        {
            using (Options options = new Options(project))
            {
                options.ShowDialog();
            }
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            project.ReloadSharedIfModified();
            project.Compile(true);
            if (!server.IsRunning)
            {
                // node runs in the program's folder, so a relative project folder is made full.
                server.Run(Path.GetFullPath(project.WorkingDirectory));
            }
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            server.Close();
        }

        private void server_OnReceiveData(object sender, ConsoleEventArgs e)
        {
            if (e.data != null && !console.IsDisposed)
            {
                console.AppendText(e.data.TrimEnd() + Environment.NewLine);
            }
        }
    }
}
