/*
 * The Options dialog, driven through its own controls and buttons.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace webfactory.Tests
{
    public class OptionsTests
    {
        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        private static Options Edit(Project project)
        {
            Options options = new Options(project);
            options.Show();
            Find<NumericUpDown>(options, "samples").Value = 500;
            Find<TextBox>(options, "decimals").Text = ",";
            Find<TextBox>(options, "thousands").Text = ".";
            Find<TextBox>(options, "textStyle").Text = "height:40px";
            Find<TextBox>(options, "textLink").Text = "/plant";
            Find<TextBox>(options, "textCSS").Text = "body { color: red; }";
            return options;
        }

        [Fact]
        public void OkStoresTheOptionsAndWritesTheCss()
        {
            Project project = new Project(Folders.Make("Plant", null));
            project.appdata.logo = new Logo() { logo = "logo.png" };

            using (Options options = Edit(project))
            {
                Find<Button>(options, "btnOk").PerformClick();
                Assert.Equal(DialogResult.OK, options.DialogResult);
            }

            Assert.Equal(500, project.appdata.rtlimit);
            Assert.Equal(",", project.appdata.decimal_sep);
            Assert.Equal(".", project.appdata.thou_sep);
            Assert.Equal("height:40px", project.appdata.logo.style);
            Assert.Equal("/plant", project.appdata.logo.link);
            Assert.Equal("body { color: red; }", File.ReadAllText(project.ProjectPath("custom.css")));
            Assert.Equal("body { color: red; }", File.ReadAllText(Path.Combine(project.SimulatorPath(), "app", "custom.css")));
        }

        [Fact]
        public void CancelChangesNothing()
        {
            Project project = new Project(Folders.Make("Plant", null));
            project.appdata.logo = new Logo() { logo = "logo.png" };

            using (Options options = Edit(project))
            {
                Find<Button>(options, "btnCancel").PerformClick();
                Assert.Equal(DialogResult.Cancel, options.DialogResult);
            }

            Assert.Equal(300, project.appdata.rtlimit);
            Assert.Equal(".", project.appdata.decimal_sep);
            Assert.Null(project.appdata.logo.style);
            Assert.False(File.Exists(project.ProjectPath("custom.css")));
        }
    }
}
