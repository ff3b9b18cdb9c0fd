/*
 * The Options dialog, driven through its own controls and buttons.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace webfactory.Tests
{
    /// <summary>
    /// Each test opens Options on a new project folder without shm.csv, sets its controls by name
    /// and clicks a button. OK must copy the values into project.appdata and write custom.css both
    /// in the working folder and in the simulator's app folder. Cancel must leave the opening
    /// values and write no custom.css. The logo test opens the file dialog and answers it from a
    /// timer, because the dialog blocks the call that opened it.
    /// </summary>
    public class OptionsTests
    {
        /// <summary>
        /// Searches all nested controls; if no control has the name, indexing the empty result
        /// throws.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Opens Options on a new project with a logo, fills in every field, then clicks the button.
        /// </summary>
        private static Project EditAndClick(string button, DialogResult result)
        {
            Project project = new Project(Folders.Make("Plant", null));
            // Gives appdata a Logo, so both tests can read logo.style afterwards: OK fills it,
            // Cancel leaves it null.
            project.appdata.logo = new Logo() { logo = "logo.png" };
            using (Options options = new Options(project))
            {
                // Shows the form so its controls exist and are visible before values are set and
                // buttons are clicked.
                options.Show();
                Find<NumericUpDown>(options, "samples").Value = 500;
                Find<TextBox>(options, "decimals").Text = ",";
                Find<TextBox>(options, "thousands").Text = ".";
                Find<TextBox>(options, "textStyle").Text = "height:40px";
                Find<TextBox>(options, "textLink").Text = "/plant";
                Find<TextBox>(options, "textCSS").Text = "body { color: red; }";
                Find<Button>(options, button).PerformClick();
                // The clicked button must set the dialog's result.
                Assert.Equal(result, options.DialogResult);
            }
            return project;
        }

        [Fact]
        public void OkStoresTheOptionsAndWritesTheCss()
        {
            Project project = EditAndClick("btnOk", DialogResult.OK);

            Assert.Equal(500, project.appdata.rtlimit);
            Assert.Equal(",", project.appdata.decimal_sep);
            Assert.Equal(".", project.appdata.thou_sep);
            Assert.Equal("height:40px", project.appdata.logo.style);
            Assert.Equal("/plant", project.appdata.logo.link);
            Assert.Equal("body { color: red; }", File.ReadAllText(project.ProjectPath("custom.css")));
            // The CSS also goes to the simulator's copy of the app, where the preview reads it.
            Assert.Equal("body { color: red; }", File.ReadAllText(Path.Combine(project.SimulatorPath(), "app", "custom.css")));
        }

        [Fact]
        public void CancelChangesNothing()
        {
            Project project = EditAndClick("btnCancel", DialogResult.Cancel);

            // 300 and "." are the values a new project starts with, as NewPutsTheDefaultsBack also
            // shows.
            Assert.Equal(300, project.appdata.rtlimit);
            Assert.Equal(".", project.appdata.decimal_sep);
            Assert.Null(project.appdata.logo.style);
            Assert.False(File.Exists(project.ProjectPath("custom.css")));
        }

        [Fact]
        public void ChoosingTheLogoAlreadyInTheWorkingFolderKeepsIt()
        {
            Project project = new Project(Folders.Make("Plant", null));
            string logo = project.ProjectPath("logo.png");
            // The file chosen below already lies in the working folder.
            File.WriteAllText(logo, "png");
            using (Options options = new Options(project))
            using (Timer timer = new Timer() { Interval = 100 })
            {
                options.Show();
                // Picks the file in the open file dialog once it is up.
                timer.Tick += (sender, e) =>
                {
                    // Once the file dialog is up, it is the only open form other than Options.
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != options);
                    if (dialog != null)
                    {
                        timer.Stop();
                        // The file name box is the combo box with DropDown style; the full path is
                        // typed into it.
                        dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = logo;
                        dialog.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
                    }
                };
                timer.Start();
                // OnClick is protected, so it is called through reflection. It returns only after
                // the timer has clicked Open.
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(Find<PictureBox>(options, "logo"), new object[] { EventArgs.Empty });
            }

            // The name stays the same and the content is unchanged, so choosing a file already in
            // place neither renames it nor overwrites it.
            Assert.Equal("logo.png", project.appdata.logo.logo);
            Assert.Equal("png", File.ReadAllText(logo));
        }
    }
}
