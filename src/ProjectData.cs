/*
 * The objects that Project writes to and reads from the JSON files of the working folder:
 * app_data.json (AppData with its Logo), variables.json (VarsData), widget.json (WidgetData),
 * project.json (ProjectData) and device-vars.json (DeviceVars, its tags keyed by tag).
 */
using System.Collections.Generic;

namespace webfactory
{
    public class Logo
    {
        public string logo { get; set; }
        public string style { get; set; }
        public string link { get; set; }
    }

    /// <summary>
    /// The page options; the defaults are those of the Options dialog.
    /// </summary>
    public class AppData
    {
        public int rtlimit { get; set; } = 300;
        public string decimal_sep { get; set; } = ".";
        public string thou_sep { get; set; } = "'";
        public Logo logo { get; set; }
    }

    public class VarsItem
    {
        public string name { get; set; }
        public string tag { get; set; }
        public string type { get; set; }
    }

    public class VarsData
    {
        public List<VarsItem> vars { get; set; } = new List<VarsItem>();
    }

    public class WidgetData
    {
    }

    public class ProjectData
    {
        public List<string> pages { get; set; } = new List<string>();

        /// <summary>
        /// Gives the project its one default page.
        /// </summary>
        public void Defaults()
        {
            pages.Clear();
            pages.Add("index");
        }
    }

    public class DeviceVarsItem
    {
        public string name { get; set; }
        public string id { get; set; }
        public string type { get; set; }
    }

    public class DeviceVarsTags
    {
        public Dictionary<string, DeviceVarsItem> tags { get; set; } = new Dictionary<string, DeviceVarsItem>();
    }

    public class DeviceVarsDevices
    {
        public DeviceVarsTags DEVICE { get; set; } = new DeviceVarsTags();
    }

    public class DeviceVars
    {
        public DeviceVarsDevices devices { get; set; } = new DeviceVarsDevices();
    }
}
