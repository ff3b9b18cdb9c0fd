/*
 * The main window opened on a project folder.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace webfactory.Tests
{
    public class MainTests
    {
        [Fact]
        public void TheMainWindowOpensTheFolderGiven()
        {
            string folder = Folders.Make("Plant", "\"Level\";\"4\";\"4\";\"2\";\"0\";\"\"\n");

            using (Main main = new Main(new[] { folder }))
            {
                main.Show();
                Assert.True(main.Visible);
                Assert.Contains("Plant", main.Text);
                foreach (string file in new[] { "app_data.json", "widget.json", "project.json", "variables.json", "device-vars.json", "index.html" })
                {
                    Assert.True(File.Exists(Path.Combine(folder, Project.folder, file)), file);
                }
                main.Close();
            }
        }
    }
}
