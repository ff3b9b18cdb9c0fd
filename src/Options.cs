/*
 * Edits project options in a modal dialog. The constructor copies the sample count, separators,
 * logo settings and custom.css into the controls. OK writes them back into project.appdata and
 * writes the CSS to both the project folder and the simulator's app folder; Cancel only closes. A
 * newly chosen logo takes effect at once, before OK or Cancel, because the click handler copies
 * the image and replaces project.appdata.logo.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace webfactory
{
    public partial class Options : Form
    {
        private Project project;

        public Options(Project project)
        {
            InitializeComponent();
            this.project = project;
            // The samples control allows 50 to 700, so a stored rtlimit outside that range makes
            // the NumericUpDown throw here.
            samples.Value = Convert.ToInt16(project.appdata.rtlimit);
            decimals.Text = project.appdata.decimal_sep;
            thousands.Text = project.appdata.thou_sep;

            if(project.appdata.logo!=null)
            {
                // The picture is loaded only when the logo file is still in the working directory;
                // style and link are shown either way.
                if(File.Exists( Path.Combine(project.WorkingDirectory, project.appdata.logo.logo) ))
                {
                    logo.ImageLocation = Path.Combine(project.WorkingDirectory, project.appdata.logo.logo);
                } 
                textStyle.Text = project.appdata.logo.style;
                textLink.Text = project.appdata.logo.link;
            }

            if(File.Exists(project.ProjectPath("custom.css")))
            {
                textCSS.Text = File.ReadAllText(project.ProjectPath("custom.css"));
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            project.appdata.rtlimit = Convert.ToInt16(samples.Value);
            project.appdata.decimal_sep = decimals.Text;
            project.appdata.thou_sep = thousands.Text;
            if(project.appdata.logo!=null)
            {
                project.appdata.logo.style = textStyle.Text;
                project.appdata.logo.link = textLink.Text;
            }

            // Writing the simulator copy as well lets the local preview pick up the new CSS.
            File.WriteAllText(project.ProjectPath("custom.css"), textCSS.Text);
            File.WriteAllText(project.SimulatorPath("app\\custom.css"), textCSS.Text);


            DialogResult = DialogResult.OK;
            Close();

        }

        private void logo_Click(object sender, EventArgs e)
        {
            OpenFileDialog d = new OpenFileDialog();
            d.Filter = "Images|*.png;*.jpg";
            if(d.ShowDialog() == DialogResult.OK)
            {
                FileInfo fi = new FileInfo(d.FileName);
                // The copy is always named logo plus the original extension, so C:\pics\brand.png
                // becomes logo.png in the working directory and overwrites an earlier logo with
                // that extension.
                string filename = Path.Combine(project.WorkingDirectory,
                    String.Format("logo{0}",fi.Extension));

                // A logo picked from the working directory is already the copy.
                if (!String.Equals(Path.GetFullPath(d.FileName), Path.GetFullPath(filename), StringComparison.OrdinalIgnoreCase))
                {
                    File.Copy(d.FileName, filename , true);
                }
                logo.ImageLocation = filename;
                // A fresh Logo drops the previous style and link, and the text boxes are refilled
                // from the new object.
                project.appdata.logo = new Logo()
                {
                    logo = String.Format("logo{0}",fi.Extension),
                };
                textStyle.Text = project.appdata.logo.style;
                textLink.Text = project.appdata.logo.link;
            }
            d.Dispose();
        }
    }
}
