/*
 * Loads a controller project and writes the JSON files the web pages read. The constructor reads
 * connection settings from the project's .tws file. It then creates the webedit working folder and
 * loads or writes the app_data, widget and project JSON. Next it turns the shm.csv variable list
 * into variables.json and device-vars.json, and finally fills the HTML templates with the logo.
 * The order matters because LoadProject creates the working folder that LoadSharedMemory and
 * Compile write into. The time stamp taken at each shared-memory load lets ReloadSharedIfModified
 * skip an unchanged CSV file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using System.Linq;

namespace webfactory
{
    /// <summary>
    /// One row of shm.csv; only NAME and FORMAT reach the generated JSON, through Tag and type.
    /// </summary>
    internal class SharedmemoryItem
    {
        public string NAME { get; set; }
        public int OFFSET { get; set; }
        public int SIZE { get; set; }
        public int FORMAT { get; set; }
        public int MODE { get; set; }
        public string ERROR_REPORT { get; set; }

        private const int INT_FORMAT = 0;
        private const int UINT_FORMAT = 1;
        private const int FLOAT_FORMAT = 2;
        private const int STRING_FORMAT = 3;


        private const int MODE_IN = 0;
        private const int MODE_OUT = 1;
        private const int MODE_IN_OUT = 2;

        public string Tag() { return NAME; }
        /// <summary>
        /// Maps the numeric FORMAT to the type label used in the JSON: 0 and 1 both give Integer, 2
        /// gives Float, 3 gives String, and any other value gives ???.
        /// </summary>
        public String type()
        {
            switch (FORMAT)
            {
                case INT_FORMAT: return "Integer";
                case UINT_FORMAT: return "Integer";
                case FLOAT_FORMAT: return "Float";
                case STRING_FORMAT: return "String";
            }
            return "???";

        }
        public bool IsValid()
        {
            return true;
        }
    }

    public class Project
    {
        /// <summary>
        /// The project folder combined with webedit; all generated JSON and the deploy index.html
        /// go here.
        /// </summary>
        private string working;
        private const string sharedfilename = "shm.csv";
        private const char csvsep = ';';
        private const string ignore_error_var = "ErrorReport_";

        private const string TWS_INI_SECTION = "TWS";
        private const string TWS_INI_USERNAME = "ConnUser";
        private const string TWS_INI_PASSWORD = "ConnPassword";
        private const string TWS_INI_IP = "ConnIndirizzoTCP";
        private const string TWS_INI_FTP_PROT = "ConnFtpProtocol";
        private const string TWS_INI_FTP_PORT = "ConnFtpPort";
        /// <summary>
        /// Last write time of shm.csv at the latest load; ReloadSharedIfModified reloads only when
        /// the file is newer than this.
        /// </summary>
        private DateTime modified = DateTime.Now;
        private List<SharedmemoryItem> sharedmemory = new List<SharedmemoryItem>();

        public const string folder = "webedit";
        public string project;
        public string ip;
        public string username;
        public string password;

        public enum TRANSFER_PROTOCOLS
        {
            FTP,
            FTPS,
            SFTP
        }


        public string TransferProtocol = "ftp";
        public int TransferPort = 21;


        public AppData appdata = new AppData();
        public VarsData varsdata = new VarsData();
        private WidgetData widgetdata = new WidgetData();
        public ProjectData projectdata = new ProjectData();

        public DeviceVars devicevars = new DeviceVars();

        public Project(string project)
        {
            this.project = project;
            this.working = Path.Combine(project, Project.folder);

            // LoadFTP runs first, so a project without any .tws file throws before anything is
            // written to disk.
            LoadFTP();
            LoadProject();
            LoadSharedMemory();
            // Compile(true) fills the simulator page as well as the deploy page, using the appdata
            // just loaded.
            Compile(true);
            
        }

        public void LoadFTP()
        {
            // The expected file is named after the project folder: for C:\work\Plant it is
            // C:\work\Plant\Plant.tws.
            String projFile = Path.Combine(project, String.Format("{0}.tws", new DirectoryInfo(project).Name));
            // test if file exists, try search if not exists
            if (!File.Exists(projFile))
            {

                FileInfo twsFile = new FileInfo(projFile);
                // When that file is missing, the first *.tws in the same folder is used instead;
                // if there is none, loading fails with an exception.
                String[] found = Directory.GetFiles(twsFile.DirectoryName, "*.tws");
                Logs.Info("PROJECT", String.Format("SEARCHING TWS FILE IN [{0}]", twsFile.DirectoryName));
                if (found.Length > 0)
                {
                    Logs.Info("PROJECT", String.Format("FILE [{0}] NOT FOUND SWITCH TO [{1}]", projFile, found[0]));
                    projFile = found[0];
                }
                else
                {
                    throw new Exception(String.Format("STRATON PROJECT FILE NOT EXISTS [{0}]!", projFile));
                }
                
            }

            IniReader ini = new IniReader(projFile);

            ip = ini.Read(TWS_INI_IP, TWS_INI_SECTION);
            username = ini.Read(TWS_INI_USERNAME, TWS_INI_SECTION);
            password = ini.Read(TWS_INI_PASSWORD, TWS_INI_SECTION);

            // Only 0 and 1 are recognised: 1 gives sftp, while 0 and any other number give ftp. A
            // value that is not a number makes Convert.ToInt16 throw.
            switch (Convert.ToInt16(ini.Read(TWS_INI_FTP_PROT, TWS_INI_SECTION)))
            {
                case 0: TransferProtocol = Enum.GetName(typeof(TRANSFER_PROTOCOLS), TRANSFER_PROTOCOLS.FTP).ToLower(); break;
                case 1: TransferProtocol = Enum.GetName(typeof(TRANSFER_PROTOCOLS), TRANSFER_PROTOCOLS.SFTP).ToLower(); break;
                default: TransferProtocol = Enum.GetName(typeof(TRANSFER_PROTOCOLS), TRANSFER_PROTOCOLS.FTP).ToLower(); break;
            }
            // The port is read as a number, so text throws rather than falling back to the
            // default 21.
            TransferPort = Convert.ToInt32(ini.Read(TWS_INI_FTP_PORT, TWS_INI_SECTION));
            Logs.Info("PROJECT", String.Format("READING AUTHENTICATION {0} {1}", ip, username));
        }
        /// <summary>
        /// Resets every data object to its defaults. It then calls LoadProject(true), which
        /// overwrites app_data.json, widget.json and project.json instead of reading them, and
        /// rebuilds the variable files from shm.csv.
        /// </summary>
        public void New()
        {
            appdata = new AppData();
            varsdata = new VarsData();
            widgetdata = new WidgetData();
            projectdata = new ProjectData();

            devicevars = new DeviceVars();

            projectdata.Defaults();

            LoadProject(true);
            LoadSharedMemory();
        }
        public string WorkingDirectory
        {
            get
            {
                return working;
            }
        }
        /// <summary>
        /// Returns true only when shm.csv exists and is newer than the last load. A missing file
        /// still triggers a reload, which writes the placeholder variable list, but the method
        /// returns false.
        /// </summary>
        public bool ReloadSharedIfModified()
        {
            String sharedfile = Path.Combine(project, sharedfilename);
            if (File.Exists(sharedfile))
            {
                if (File.GetLastWriteTime(sharedfile) > modified)
                {
                    Logs.Info("PROJECT", String.Format("RELOAD SHARED MEMORY (MODIFIED)"));
                    LoadSharedMemory();
                    return true;

                }
                else
                {
                    Logs.Info("PROJECT", String.Format("SHARED MEMORY IS UP TO DATE (NO RELOAD)"));
                }
            }
            else
            {
                Logs.Error("PROJECT", String.Format("RELOAD SHARED MEMORY (NOT EXISTS)"));
                LoadSharedMemory();

            }

            return false;
        }
        /// <summary>
        /// Rebuilds both variable lists from shm.csv and writes them out. All three collections are
        /// cleared first so a reload never keeps old entries; then variables.json is written sorted
        /// by name, along with device-vars.json.
        /// </summary>
        public void LoadSharedMemory()
        {
            int i = 0;

            String fn = Path.Combine(project, sharedfilename);
            String fn_json = Path.Combine(working, "variables.json");
            String fn_json_devices = Path.Combine(working, "device-vars.json");

            sharedmemory.Clear();
            varsdata.vars.Clear();
            devicevars.devices.DEVICE.tags.Clear();

            // Taken before the existence check; for a missing file .NET returns a fixed early
            // date, so any file created later counts as newer.
            modified = File.GetLastWriteTime(fn);

            Logs.Info("PROJECT", String.Format("LOADING SHARED MEMORY"));
            if (File.Exists(fn))
            {

                foreach (String line in File.ReadAllLines(fn))
                {
                    String[] x = line.Split(csvsep);
                    // The first line (i == 0) is always skipped, and later lines need exactly six
                    // semicolon-separated fields with quotes stripped. For
                    // "Level";"4";"4";"2";"0";"" the item is Level, offset 4, size 4, type Float.
                    // A non-numeric field makes the conversion throw and stops the whole load.
                    if ((x.Count() == 6) & (i > 0))
                    {

                        var name = x[0].Replace("\"", "");
                        var ofs = Convert.ToInt32(x[1].Replace("\"", ""));
                        var size = Convert.ToInt32(x[2].Replace("\"", ""));
                        var vformat = Convert.ToInt16(x[3].Replace("\"", ""));
                        var mode = Convert.ToInt16(x[4].Replace("\"", ""));
                        var ERROR_REPORT = x[5].Replace("\"", "");

                        // Names starting with ErrorReport_ are left out of both lists and only
                        // logged.
                        if (!name.StartsWith(ignore_error_var))
                        {
                            SharedmemoryItem e = new SharedmemoryItem()
                            {
                                NAME = name,
                                OFFSET = ofs,
                                SIZE = size,
                                FORMAT = vformat,
                                MODE = mode,
                                ERROR_REPORT = ERROR_REPORT,
                            };

                            sharedmemory.Add(e);

                            if (e.IsValid())
                            {
                                // Each kept row goes to two places: a device tag keyed by its
                                // name, and an entry in the variable list that is sorted later.
                                devicevars.devices.DEVICE.tags.Add(e.Tag(), new DeviceVarsItem()
                                {
                                    name = name,
                                    id = e.Tag(),   // uso tag come id, in Straton l'id è indefinito.
                                    type = e.type(),
                                });

                                varsdata.vars.Add(new VarsItem()
                                {
                                    name = name,
                                    tag = e.Tag(),
                                    type = e.type()
                                });
                            }
                            else
                            {
                                Logs.Error("PROJECT", String.Format("INVALID SHARED MEMORY LINE {0} - {1}", i, e.NAME));
                            }
                        }
                        else
                        {
                            Logs.Info("PROJECT", String.Format("SKIPPING SHARED VAR {0} - {1}", i, name));
                        }
                    }
                    else
                    {
                        if (i > 0)
                        {
                            Logs.Error("PROJECT", String.Format("UNABLE TO READ SHARED MEMORY LINE {0}", i));
                        }
                    }
                    i++;
                }
            }
            else
            {
                Logs.Error("PROJECT", String.Format("SHARED MEMORY FILE NOT EXISTS (USED EMPTY)"));
                // Without shm.csv a single placeholder variable is written so the pages still get
                // one entry; device-vars.json then has no tags.
                varsdata.vars.Add( new VarsItem()
                {
                    name = "NO VARIABLES",
                    tag = "V0",
                    type = "Float"
                });
            }

            // sort by name
            List<VarsItem> order_vars = varsdata.vars.OrderBy(v => v.name).ToList();

            // The sorted copy is put back into the same collection instead of replacing it, so
            // varsdata keeps its original list object.
            varsdata.vars.Clear();
            order_vars.ForEach((item) => {
                varsdata.vars.Add(item);
            });

            SaveToJson(fn_json, varsdata);

            SaveToJson(fn_json_devices, devicevars);

        }
        /// <summary>
        /// Writes the app_data, widget and variables JSON, then replaces index.html and
        /// redirect.html in the working folder with copies of the simulator's deploy.html and
        /// redirect.html; project.json is not written here.
        /// </summary>
        public void Save()
        {
            SaveToJson(Path.Combine(working, "app_data.json"), appdata);
            SaveToJson(Path.Combine(working, "widget.json"), widgetdata);

            SaveToJson(Path.Combine(working, "variables.json"), varsdata);

            // Copy Default WebPage
            String indexfile = Path.Combine(working, "index.html");
            String redirectfile = Path.Combine(working, "redirect.html");
            

            // File.Copy without overwrite throws if the target exists, hence the deletes first;
            // any index.html that Compile wrote earlier is replaced by the plain copy.
            if (File.Exists(indexfile))
            {
                File.Delete(indexfile);
            }

            if (File.Exists(redirectfile))
            {
                File.Delete(redirectfile);
            }
           
            File.Copy(Path.Combine(Workspace.AppPath(), "simulator/app/deploy.html"), indexfile);
            File.Copy(Path.Combine(Workspace.AppPath(), "simulator/app/redirect.html"), redirectfile);
        }
        /// <summary>
        /// Returns the working folder when filename is null, otherwise that file inside it.
        /// </summary>
        public string ProjectPath(string filename = null)
        {
            if (filename == null)
            {
                return working;
            }
            else
            {
                return Path.Combine(working, filename);
            }
        }
        /// <summary>
        /// Same pattern for the simulator folder under the application path; Options uses it to
        /// mirror custom.css.
        /// </summary>
        public string SimulatorPath(string filename = null)
        {
            if (filename == null)
            {
                return Path.Combine(Workspace.AppPath(), "simulator");
            }
            else
            {
                return Path.Combine(Workspace.AppPath(), "simulator", filename);
            }
        }

        private void SaveToJson(String filename, object json)
        {
            // Writes indented JSON and overwrites any existing file completely.
            String jsonData = JsonConvert.SerializeObject(json, Formatting.Indented);
            File.WriteAllText(filename, jsonData);
            Logs.Info("PROJECT", String.Format("NEW PROJECT FILE {0}", filename));
        }
        /// <summary>
        /// For each of the app_data, widget and project JSON files, reads the file when present and
        /// otherwise writes the current in-memory object; write = true always writes. project.json
        /// gets default pages first if it has none.
        /// </summary>
        public void LoadProject(bool write = false)
        {
            if (!Directory.Exists(working))
            {
                Directory.CreateDirectory(working);
            }

            String fileappdata = Path.Combine(working, "app_data.json");
            if (!File.Exists(fileappdata) | write)
            {
                SaveToJson(fileappdata, appdata);

            }
            else
            {
                // Reading replaces the object entirely, so defaults set before the call are lost
                // for any file that exists.
                appdata = JsonConvert.DeserializeObject<AppData>(File.ReadAllText(fileappdata));
            }

            String filewidget = Path.Combine(working, "widget.json");
            if (!File.Exists(filewidget) | write)
            {
                SaveToJson(filewidget, widgetdata);
            }
            else
            {
                widgetdata = JsonConvert.DeserializeObject<WidgetData>(File.ReadAllText(filewidget));
            }

            String fileproject = Path.Combine(working, "project.json");
            if (!File.Exists(fileproject) | write)
            {
                if (projectdata.pages.Count==0)
                {
                    projectdata.Defaults();
                }
                SaveToJson(fileproject, projectdata);
            }
            else
            {
                projectdata = JsonConvert.DeserializeObject<ProjectData>(File.ReadAllText(fileproject));
            }

        }
        /// <summary>
        /// The deploy page is always rebuilt into the working folder, and the simulator page only
        /// when simulator is true. The logo is then copied into the simulator app folder,
        /// overwriting any earlier copy, so the preview can load it by its plain file name.
        /// </summary>
        public void Compile(bool simulator=false)
        {

            if(simulator)
            {
                compileLogo(Path.Combine(Workspace.AppPath(), "simulator/templates/simulator.html"), Path.Combine(Workspace.AppPath(), "simulator/app/index.html"));
            }
            compileLogo(Path.Combine(Workspace.AppPath(), "simulator/templates/deploy.html"), Path.Combine(WorkingDirectory, "index.html"));

            /* ATTENTION!!! DESTINATION FOLDER FOR IMAGE IS POINTING ON APP_FOLDER 
             * TO CHANGE IN CASE OF WWW DEPLOY !!
             */
            if(appdata.logo!=null)
            {
                if(File.Exists( Path.Combine(WorkingDirectory, appdata.logo.logo) ))
                {
                    File.Copy(Path.Combine(WorkingDirectory, appdata.logo.logo), Path.Combine(Workspace.AppPath(), "simulator/app/", appdata.logo.logo), true);
                }
            }

        }
        /// <summary>
        /// Replaces {{logo}} with an img tag and {{logo-link}} with the link. With logo.png and
        /// style height:40px, {{logo}} becomes &lt;img src="logo.png" style="height:40px"&gt; ;
        /// without a logo it is removed and the link becomes /. A null style or link ends up as
        /// empty text.
        /// </summary>
        private void compileLogo(String source, String compiled)
        {
            String logo_a = "";
            String logo_a_url = "/";

            if (appdata.logo != null)
            {
                logo_a = String.Format("<img src=\"{0}\" style=\"{1}\"> ", appdata.logo.logo, appdata.logo.style);
                logo_a_url = appdata.logo.link;
            }
            String html = File.ReadAllText(source)
                .Replace("{{logo}}", logo_a)
                .Replace("{{logo-link}}", logo_a_url);

            File.WriteAllText(compiled, html);
        }
    }
}
