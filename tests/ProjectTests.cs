/*
 * Opening a project folder: the .tws settings, and the variable files written from shm.csv.
 */
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace webfactory.Tests
{
    public class ProjectTests
    {
        [Theory]
        [InlineData("0", "ftp")]
        [InlineData("1", "sftp")]
        public void OpeningReadsTheConnectionSettings(string protocol, string expected)
        {
            Project project = new Project(Folders.Make("Plant", null, protocol));

            Assert.Equal("127.0.0.1", project.ip);
            Assert.Equal("operator", project.username);
            Assert.Equal("secret", project.password);
            Assert.Equal(expected, project.TransferProtocol);
            Assert.Equal(2121, project.TransferPort);
        }

        [Fact]
        public void ATwsWithAnotherNameIsFound()
        {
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
            Assert.False(Directory.Exists(Path.Combine(folder, Project.folder)));
        }

        [Fact]
        public void VariablesAreSortedAndErrorReportsAndMalformedLinesLeftOut()
        {
            Project project = new Project(Folders.Make("Plant",
                "\"Pump\";\"0\";\"4\";\"0\";\"1\";\"\"\n" +
                "\"ErrorReport_Pump\";\"4\";\"4\";\"0\";\"0\";\"\"\n" +
                "\"Broken\";\"8\";\"4\";\"2\"\n" +
                "\"Level\";\"8\";\"4\";\"2\";\"0\";\"\"\n" +
                "\"Recipe\";\"12\";\"32\";\"3\";\"2\";\"\"\n"));

            JArray vars = (JArray)JObject.Parse(Folders.Read(project, "variables.json"))["vars"];
            Assert.Equal(new[] { "Level", "Pump", "Recipe" }, vars.Select(v => (string)v["name"]));
            Assert.Equal(new[] { "Float", "Integer", "String" }, vars.Select(v => (string)v["type"]));

            JObject tags = (JObject)JObject.Parse(Folders.Read(project, "device-vars.json"))["devices"]["DEVICE"]["tags"];
            Assert.Equal(new[] { "Pump", "Level", "Recipe" }, tags.Properties().Select(p => p.Name));
            Assert.Equal("Level", (string)tags["Level"]["id"]);
            Assert.Equal("Float", (string)tags["Level"]["type"]);
        }

        [Fact]
        public void WithoutShmCsvOnePlaceholderIsWritten()
        {
            Project project = new Project(Folders.Make("Plant", null));

            JArray vars = (JArray)JObject.Parse(Folders.Read(project, "variables.json"))["vars"];
            Assert.Equal("NO VARIABLES", (string)Assert.Single(vars)["name"]);
            Assert.Empty(JObject.Parse(Folders.Read(project, "device-vars.json"))["devices"]["DEVICE"]["tags"]);
        }
    }
}
