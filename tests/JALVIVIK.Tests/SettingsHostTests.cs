/*
 * Integration tests that run the Save and GetVersions calls of the settings controller against a
 * separate stub host process. The shared class fixture starts that host on a free local port with
 * its own temporary data folder and waits until the host reports it is listening. It then writes
 * the host's address into the program's profile and restores the profile when the class is done.
 * Each test calls the controller and checks the result against the host's HTTP answer or data
 * folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using JALVIVIK.Controllers;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Models;
using JALVIVIK.Packages.Configuration;
using Newtonsoft.Json.Linq;
using Xunit;

namespace JALVIVIK.Tests
{
    /// <summary>
    /// Starts stubs/SettingsHost on a free port with a temporary data folder and points the
    /// "Hosts" settings of the program's profile (configcp.xml in Paths.AppDataPath) at it.
    /// </summary>
    public sealed class SettingsHostFixture : IDisposable
    {
        private readonly Process _host;
        /// <summary>
        /// Keeps the profile's path so Dispose can restore the same file that the constructor
        /// rewrites.
        /// </summary>
        private readonly string _profileFile = Path.Combine(Paths.AppDataPath, "configcp.xml");
        private readonly string _savedProfile;

        public string DataPath { get; } = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public string Address { get; }

        public SettingsHostFixture()
        {
            // Binding to port 0 lets the operating system pick an unused port; the listener is
            // stopped right away so that the host process can bind that number itself.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Address = $"http://127.0.0.1:{port}";

            string bin = Paths.AppDataPath.TrimEnd(Path.DirectorySeparatorChar);
            // Climbs five folders up from the profile folder, then reuses that folder's last two
            // names, so the host that runs has the same build configuration and target folder as
            // the tests.
            string exe = Path.GetFullPath(Path.Combine(bin, "..", "..", "..", "..", "..", "stubs", "SettingsHost", "bin",
                new DirectoryInfo(bin).Parent.Name, new DirectoryInfo(bin).Name, "SettingsHost.exe"));
            Directory.CreateDirectory(DataPath);
            _host = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" {port} \"{DataPath}\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            // Blocks until the host prints its first line; waiting for the "Listening on" text
            // keeps the tests from sending requests before the host has bound the port.
            string line = _host.StandardOutput.ReadLine();
            if (line == null || !line.StartsWith("Listening on"))
            {
                // A missing first line or a different one means the host failed; its error output
                // becomes the exception message.
                throw new InvalidOperationException("SettingsHost did not start: " + _host.StandardError.ReadToEnd());
            }

            // Null records that no profile existed before, so Dispose deletes the file instead of
            // writing old text back.
            _savedProfile = File.Exists(_profileFile) ? File.ReadAllText(_profileFile) : null;
            IProfile profile = new Xml(_profileFile);
            // The Settings, Api and DriverRelease hosts all point to the one stub, so every
            // controller call in these tests reaches it.
            profile.SetValue("Hosts", "Settings", Address);
            profile.SetValue("Hosts", "Api", Address);
            profile.SetValue("Hosts", "DriverRelease", Address);
        }

        public void Dispose()
        {
            // Restores the profile before stopping the host, so the tests leave the program's own
            // settings as they found them.
            if (_savedProfile == null)
            {
                File.Delete(_profileFile);
            }
            else
            {
                File.WriteAllText(_profileFile, _savedProfile);
            }

            _host.Kill();
            // Waiting for the process to exit before deleting the data folder keeps the delete
            // from hitting files that the host still holds.
            _host.WaitForExit();
            _host.Dispose();
            Directory.Delete(DataPath, true);
        }
    }

    // The controller's calls run off xunit's synchronization context (Task.Run): an await that posts
    // back to it and ends after the test returns moves the rest of the run to another thread, while
    // Mono's WinForms posts every completion (a progress form's worker, an update check) to the
    // thread that made its first control; a dialog then waits for a message nothing pumps.
    public class SettingsHostTests : IClassFixture<SettingsHostFixture>
    {
        private readonly SettingsHostFixture _host;

        public SettingsHostTests(SettingsHostFixture host)
        {
            _host = host;
        }

        [Fact]
        public void SaveSendsTheSchoolAndTeacherToTheSettingsHost()
        {
            var unidad = new UnidadEducativa { sie = " 80730123 ", nombre = "Unidad Los Pinos", direccion = "Calle 1", departamento = "La Paz", distrito = "El Alto", tecnico = true };
            var profesor = new Profesor { nombre = "Ana Quispe ", ci = "4455667", celular = "70012345" };

            // The school code carries surrounding spaces and the teacher's name a trailing one;
            // the assertions below expect both trimmed by the time the host stores them.
            Assert.True(Task.Run(() => new SettingsController().Save(unidad, profesor)).Result);

            using (var client = new WebClient())
            {
                // Only this test saves settings, so the host's list must hold exactly one entry.
                var stored = (JObject)Assert.Single(JArray.Parse(client.DownloadString(_host.Address + "/settings")));
                Assert.Equal("80730123", (string)stored["sie"]);
                Assert.Equal("Unidad Los Pinos", (string)stored["nombre"]);
                Assert.True((bool)stored["tecnico"]);
                Assert.Equal("Ana Quispe", (string)stored["profesor"]);
                Assert.Equal("4455667", (string)stored["ci"]);
                Assert.Equal("70012345", (string)stored["celular"]);
            }
        }

        [Fact]
        public void GetVersionsReadsTheBrowserBuildsTheApiHostAnswers()
        {
            // The file is placed in the host's data folder before the call, so the host serves it
            // as its answer; builds are keyed by a shortened version string.
            File.WriteAllText(Path.Combine(_host.DataPath, "browsers.json"),
                "{\"timestamp\":\"2024-05-01T10:00:00Z\",\"builds\":{\"114.0.5735\":{\"version\":\"114.0.5735.90\",\"revision\":\"1135570\","
                + "\"downloads\":{\"chromedriver\":[{\"platform\":\"linux64\",\"url\":\"http://drivers/linux64.zip\"},{\"platform\":\"win64\",\"url\":\"http://drivers/win64.zip\"}]}}}}");

            ChromeVersions versions = Task.Run(() => new SettingsController().GetVersions()).Result;

            Build build = versions.builds["114.0.5735"];
            Assert.Equal("114.0.5735.90", build.version);
            // Index 1 is the second download entry in file order, which shows that the list keeps
            // the order of the JSON array.
            Assert.Equal("http://drivers/win64.zip", build.downloads.chromedriver[1].url);
        }
    }
}
