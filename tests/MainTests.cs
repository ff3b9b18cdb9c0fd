/*
 * The main window opened on a project folder. Start preview compiles the simulator page and starts
 * the node server on the project's webedit folder, Stop preview ends it. One test only: each main
 * window adds its server's handlers to the one worker that all servers share.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace webfactory.Tests
{
    /// <summary>
    /// Drives the main window through its toolbar as a user would, on a folder holding one variable
    /// and a logo already set in app_data.json. It checks the files written on opening, then the
    /// preview over HTTP: the page, the logo file and variables.json. It also checks the request
    /// log in the console, and that Stop ends the server.
    /// </summary>
    public class MainTests
    {
        /// <summary>
        /// The address the preview server is expected to print to the console and to listen on; the
        /// test waits for it and then fetches from it.
        /// </summary>
        private const string Address = "http://localhost:8088/";

        private static string Get(string url)
        {
            using (WebClient client = new WebClient())
            {
                return client.DownloadString(url);
            }
        }

        /// <summary>
        /// Polls up to 100 times, 100 ms apart, so for about ten seconds. DoEvents lets the window
        /// handle pending messages, which lets console output reach the text box. The last check is
        /// returned, so a success on the final pass still counts.
        /// </summary>
        private static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(100);
            }
            return condition();
        }

        [Fact]
        public void TheMainWindowOpensTheFolderAndPreviewsItsPages()
        {
            string folder = Folders.Make("Plant", Folders.Level);
            // The logo as Options sets it.
            Directory.CreateDirectory(Path.Combine(folder, Project.folder));
            File.WriteAllText(Path.Combine(folder, Project.folder, "logo.png"), "png");
            File.WriteAllText(Path.Combine(folder, Project.folder, "app_data.json"),
                "{\"rtlimit\": 300, \"logo\": {\"logo\": \"logo.png\", \"style\": \"height:40px\", \"link\": \"/plant\"}}");
            Folders.InParent(folder, () =>
            {
                // The folder is given as a relative name, as on a command line; it resolves
                // against the parent set by InParent.
                using (Main main = new Main(new[] { "Plant" }))
                {
                    main.Show();
                    Assert.Contains("Plant", main.Text);
                    // Opening alone must write these files, before any button is clicked.
                    foreach (string file in new[] { "widget.json", "project.json", "variables.json", "device-vars.json", "index.html" })
                    {
                        Assert.True(File.Exists(Path.Combine(folder, Project.folder, file)), file);
                    }
                    ToolStrip toolStrip = (ToolStrip)main.Controls.Find("toolStrip", true)[0];
                    TextBox console = (TextBox)main.Controls.Find("console", true)[0];

                    toolStrip.Items["btnStart"].PerformClick();
                    Assert.True(WaitFor(() => console.Text.Contains(Address)));
                    toolStrip.Items["btnStart"].PerformClick();
                    string page = Get(Address);
                    Assert.Contains("<title>Preview</title>", page);
                    Assert.Contains("<a href=\"/plant\"><img src=\"logo.png\" style=\"height:40px\">", page);
                    Assert.Equal("png", Get(Address + "logo.png"));
                    Assert.Contains("\"Level\"", Get(Address + "variables.json"));
                    // The log line is written only after the request is served, so it is awaited
                    // rather than asserted at once.
                    Assert.True(WaitFor(() => console.Text.Contains("GET /variables.json 200")));

                    toolStrip.Items["btnStop"].PerformClick();
                    Assert.True(WaitFor(() => console.Text.Contains("EXIT")));
                    // Once the server has exited, nothing listens on the port and the request
                    // fails.
                    Assert.Throws<WebException>(() => Get(Address));
                    Assert.Single(console.Lines, l => l.Contains(Address));
                    main.Close();
                }
            });
        }
    }
}
