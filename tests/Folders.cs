/*
 * Makes small project folders in a temp folder: a .tws with the connection settings and,
 * when given, a shm.csv. Tests run one at a time, as they share the simulator folder and the
 * preview server.
 */
using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace webfactory.Tests
{
    static class Folders
    {
        public const string Header = "\"NAME\";\"OFFSET\";\"SIZE\";\"FORMAT\";\"MODE\";\"ERROR_REPORT\"";

        public const string Level = "\"Level\";\"4\";\"4\";\"2\";\"0\";\"\"\n";

        public static string Make(string name, string shm, string protocol = "0", string tws = null)
        {
            string folder = Path.Combine(Path.GetTempPath(), "webfactory-" + Guid.NewGuid().ToString("N"), name);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, (tws ?? name) + ".tws"),
                "[TWS]\nConnUser=operator\nConnPassword=secret\nConnIndirizzoTCP=127.0.0.1\n" +
                "ConnFtpProtocol=" + protocol + "\nConnFtpPort=40021\n");
            if (shm != null)
            {
                File.WriteAllText(Path.Combine(folder, "shm.csv"), Header + "\n" + shm);
            }
            return folder;
        }

        /// <summary>
        /// Runs the test from the folder's parent, so that the folder can be named relative, as in
        /// the README's start command.
        /// </summary>
        public static void InParent(string folder, Action run)
        {
            string current = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Path.GetDirectoryName(folder);
            try
            {
                run();
            }
            finally
            {
                Environment.CurrentDirectory = current;
            }
        }

        public static string Read(Project project, string file)
        {
            return File.ReadAllText(Path.Combine(project.WorkingDirectory, file));
        }
    }
}
