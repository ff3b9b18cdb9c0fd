/*
 * Opening a project folder: the .tws settings, and the variable files written from shm.csv and
 * written again when it changes; then New, Save and Compile on the open project.
 */
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace webfactory.Tests
{
    /// <summary>
    /// Each test builds its folder with Folders.Make and opens it as a Project, then reads the JSON
    /// files written into its working folder. The variable tests show that shm.csv lines become the
    /// entries of variables.json and device-vars.json. Format 0 becomes Integer, 2 becomes Float
    /// and 3 becomes String. The rest drive New, Save and Compile, and compare their output with
    /// the simulator's own pages.
    /// </summary>
    public class ProjectTests
    {
        [Theory]
        [InlineData("0", "ftp")]
        [InlineData("1", "sftp")]
        public void OpeningReadsTheConnectionSettings(string protocol, string expected)
        {
            // Protocol code "0" must read as ftp and "1" as sftp, as the inline data pairs them.
            Project project = new Project(Folders.Make("Plant", null, protocol));

            Assert.Equal("127.0.0.1", project.ip);
            Assert.Equal("operator", project.username);
            Assert.Equal("secret", project.password);
            Assert.Equal(expected, project.TransferProtocol);
            Assert.Equal(40021, project.TransferPort);
        }

        [Fact]
        public void ATwsWithAnotherNameIsFound()
        {
            // The .tws is named Other inside folder Plant, so the project is found by its
            // extension and not by the folder name.
            Project project = new Project(Folders.Make("Plant", null, "1", "Other"));

            Assert.Equal("sftp", project.TransferProtocol);
        }

        [Fact]
        public void AFolderWithoutTwsThrows()
        {
            string folder = Folders.Make("Plant", null);
            File.Delete(Path.Combine(folder, "Plant.tws"));

            Exception e = Assert.Throws<Exception>(() => new Project(folder));
            Assert.Contains("PROJECT FILE NOT EXISTS", e.Message);
            // The check fails before anything is written: no working folder is created.
            Assert.False(Directory.Exists(Path.Combine(folder, Project.folder)));
        }

        [Fact]
        public void VariablesAreSortedAndErrorReportsAndMalformedLinesLeftOut()
        {
            // Pump is an Integer. ErrorReport_Pump is an error report variable and Broken has only
            // four fields; both must be left out. Recipe has format 3 and becomes a String.
            Project project = new Project(Folders.Make("Plant",
                "\"Pump\";\"0\";\"4\";\"0\";\"1\";\"\"\n" +
                "\"ErrorReport_Pump\";\"4\";\"4\";\"0\";\"0\";\"\"\n" +
                "\"Broken\";\"8\";\"4\";\"2\"\n" +
                "\"Level\";\"8\";\"4\";\"2\";\"0\";\"\"\n" +
                "\"Recipe\";\"40000\";\"40000\";\"3\";\"2\";\"\"\n"));

            JArray vars = (JArray)JObject.Parse(Folders.Read(project, "variables.json"))["vars"];
            // variables.json is sorted by name: Level, Pump, Recipe.
            Assert.Equal(new[] { "Level", "Pump", "Recipe" }, vars.Select(v => (string)v["name"]));
            Assert.Equal(new[] { "Float", "Integer", "String" }, vars.Select(v => (string)v["type"]));

            JObject tags = (JObject)JObject.Parse(Folders.Read(project, "device-vars.json"))["devices"]["DEVICE"]["tags"];
            // device-vars.json keeps the order of shm.csv, minus the lines left out, and keys each
            // tag by its name.
            Assert.Equal(new[] { "Pump", "Level", "Recipe" }, tags.Properties().Select(p => p.Name));
            Assert.Equal("Level", (string)tags["Level"]["id"]);
            Assert.Equal("Float", (string)tags["Level"]["type"]);
        }

        [Fact]
        public void WithoutShmCsvOnePlaceholderIsWritten()
        {
            Project project = new Project(Folders.Make("Plant", null));

            JArray vars = (JArray)JObject.Parse(Folders.Read(project, "variables.json"))["vars"];
            // With no shm.csv, variables.json holds a single entry named NO VARIABLES, and the
            // device has no tags.
            Assert.Equal("NO VARIABLES", (string)Assert.Single(vars)["name"]);
            Assert.Empty(JObject.Parse(Folders.Read(project, "device-vars.json"))["devices"]["DEVICE"]["tags"]);
        }

        [Fact]
        public void SharedMemoryIsReloadedOnlyWhenNewer()
        {
            Project project = new Project(Folders.Make("Plant", Folders.Level));
            string shm = Path.Combine(project.project, "shm.csv");

            // shm.csv has not changed since opening, so nothing is reloaded.
            Assert.False(project.ReloadSharedIfModified());

            File.WriteAllText(shm, Folders.Header + "\n\"Pressure\";\"8\";\"4\";\"2\";\"0\";\"\"\n");
            // Moves the write time a minute ahead, so the file is surely newer than the last load
            // even with coarse timestamps.
            File.SetLastWriteTime(shm, DateTime.Now.AddMinutes(1));
            Assert.True(project.ReloadSharedIfModified());
            Assert.Contains("Pressure", Folders.Read(project, "variables.json"));
            // Reloading replaces the variables: the old Level entry is gone.
            Assert.DoesNotContain("Level", Folders.Read(project, "variables.json"));
        }

        [Fact]
        public void NewPutsTheDefaultsBack()
        {
            string folder = Folders.Make("Plant", null);
            Directory.CreateDirectory(Path.Combine(folder, Project.folder));
            File.WriteAllText(Path.Combine(folder, Project.folder, "app_data.json"), "{\"rtlimit\": 500, \"decimal_sep\": \",\"}");
            File.WriteAllText(Path.Combine(folder, Project.folder, "project.json"), "{\"pages\": [\"a\", \"b\"]}");
            Project project = new Project(folder);
            Assert.Equal(500, project.appdata.rtlimit);

            // New must rewrite app_data.json with the defaults and reset project.json to the
            // single page index.
            project.New();

            JObject appdata = JObject.Parse(Folders.Read(project, "app_data.json"));
            Assert.Equal(300, (int)appdata["rtlimit"]);
            Assert.Equal(".", (string)appdata["decimal_sep"]);
            Assert.Equal(new[] { "index" }, JObject.Parse(Folders.Read(project, "project.json"))["pages"].Select(p => (string)p));
        }

        [Fact]
        public void SaveWritesTheJsonAndCopiesTheDeployPagesForARelativeFolder()
        {
            string folder = Folders.Make("Plant", Folders.Level);
            Folders.InParent(folder, () =>
            {
                // A relative name, resolved against the parent folder set by InParent.
                Project project = new Project("Plant");
                project.appdata.decimal_sep = ",";
                // Deleted so that Save must write it again from shm.csv.
                File.Delete(project.ProjectPath("variables.json"));

                project.Save();

                Assert.Equal(",", (string)JObject.Parse(Folders.Read(project, "app_data.json"))["decimal_sep"]);
                // With no widgets, widget.json is written as an empty object.
                Assert.Equal("{}", Folders.Read(project, "widget.json"));
                Assert.Contains("\"Level\"", Folders.Read(project, "variables.json"));
                // index.html and redirect.html must be exact copies of the simulator's deploy and
                // redirect pages.
                Assert.Equal(File.ReadAllText(project.SimulatorPath("app/deploy.html")), Folders.Read(project, "index.html"));
                Assert.Equal(File.ReadAllText(project.SimulatorPath("app/redirect.html")), Folders.Read(project, "redirect.html"));
            });
        }

        [Fact]
        public void CompileLinksTheLogoOrTheRoot()
        {
            Project project = new Project(Folders.Make("Plant", null));
            // Without a logo, the compiled page links to the root with an empty anchor.
            Assert.Contains("<a href=\"/\"></a>", Folders.Read(project, "index.html"));

            project.appdata.logo = new Logo() { logo = "logo.png", style = "height:40px", link = "/plant" };
            File.WriteAllText(project.ProjectPath("logo.png"), "png");
            project.Compile();

            Assert.Contains("<a href=\"/plant\"><img src=\"logo.png\" style=\"height:40px\"> </a>", Folders.Read(project, "index.html"));
            Assert.Equal("png", File.ReadAllText(project.SimulatorPath("app/logo.png")));
        }
    }
}
