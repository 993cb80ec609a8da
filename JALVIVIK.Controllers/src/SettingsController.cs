/*
 * Sends school unit and teacher data to a settings service and asks a web API and a release host
 * for browser and driver versions. Save, GetVersions and GetWebDriver share one HttpClient per
 * instance, which carries a fixed User-Agent header. GetVersion and GetVersion2 make a new
 * WebClient on each call. The hosts come from an XML profile in the app data folder, with built-in
 * fallbacks. Errors never reach the caller: they come back as false, null or the string "Error",
 * so callers must check for those values.
 */
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Models;
using JALVIVIK.Models.Response;
using JALVIVIK.Packages.Configuration;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace JALVIVIK.Controllers
{
    public class SettingsController
    {
        // The hosts are read from the program's profile (section "Hosts"), so a run can point them elsewhere.
        private static readonly IProfile Profile = new Xml(Path.Combine(Paths.AppDataPath, "configcp.xml"));
        /// <summary>
        /// Made once in the constructor and reused by every HTTP call in this instance, so its
        /// default headers go with every request.
        /// </summary>
        private HttpClient httpClient;
        /// <summary>
        /// Holds the API base with "/Webdriver" added; GetVersions adds "/browsers", and
        /// GetWebDriver posts to this route as it is.
        /// </summary>
        private readonly string ROUTE_MS = Profile.GetValue("Hosts", "Api", "https://cp-api.example:7116") + "/Webdriver";
        private readonly string SETTINGS_HOST = Profile.GetValue("Hosts", "Settings", "https://cp-settings.example:710");
        private readonly string RELEASE_HOST = Profile.GetValue("Hosts", "DriverRelease", "https://chromedriver.storage.googleapis.com");
        private readonly string HEADER_NAME = "User-Agent";

        public SettingsController()
        {
            httpClient = new HttpClient();
            // Every request from this client carries this User-Agent value.
            httpClient.DefaultRequestHeaders.Add("User-Agent", "CP-WebClient");
        }

        /// <summary>
        /// Each string field is trimmed before it is sent, but tecnico is sent untouched. A null
        /// field makes Trim throw, and the catch turns that into false.
        /// </summary>
        public async Task<bool> Save(UnidadEducativa unidad, Profesor profesor)
        {
            try
            {
                var jsonContent = new StringContent(JsonConvert.SerializeObject(new
                {
                    sie = unidad.sie.Trim(),
                    nombre = unidad.nombre.Trim(),
                    unidad.tecnico,
                    direccion = unidad.direccion.Trim(),
                    departamento = unidad.departamento.Trim(),
                    distrito = unidad.distrito.Trim(),
                    profesor = profesor.nombre.Trim(),
                    ci = profesor.ci.Trim(),
                    celular = profesor.celular.Trim()
                }), Encoding.UTF8, "application/json");

                // Only the status code decides the result; the response body is ignored.
                var response = await httpClient.PostAsync(SETTINGS_HOST + "/settings", jsonContent);
                return response.IsSuccessStatusCode;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Sends the same payload as the two-argument Save plus a nested curso object, which holds
        /// the unit's turno, the level abbreviation and the course's ToString text. A null curso or
        /// curso.nivel throws, and the catch returns false.
        /// </summary>
        public async Task<bool> Save(UnidadEducativa unidad, Profesor profesor, Curso curso)
        {
            try
            {
                var jsonContent = new StringContent(JsonConvert.SerializeObject(new
                {
                    sie = unidad.sie.Trim(),
                    nombre = unidad.nombre.Trim(),
                    unidad.tecnico,
                    direccion = unidad.direccion.Trim(),
                    departamento = unidad.departamento.Trim(),
                    distrito = unidad.distrito.Trim(),
                    profesor = profesor.nombre.Trim(),
                    ci = profesor.ci.Trim(),
                    celular = profesor.celular.Trim(),
                    curso = new
                    {
                        unidad.turno,
                        curso.nivel.abreviatura,
                        curso = curso.ToString()
                    }
                }), Encoding.UTF8, "application/json");

                var response = await httpClient.PostAsync(SETTINGS_HOST + "/settings", jsonContent);
                return response.IsSuccessStatusCode;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns null when the status is not a success or when the request or deserialization
        /// throws, so callers must check for null.
        /// </summary>
        public async Task<ChromeVersions> GetVersions()
        {
            try
            {
                var response = await httpClient.GetAsync(ROUTE_MS + "/browsers");

                if (response.IsSuccessStatusCode)
                {
                    var chrome = await response.Content.ReadAsStringAsync();

                    return JsonConvert.DeserializeObject<ChromeVersions>(chrome);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public async Task<string> GetVersion(string browser, string version)
        {
            try
            {
                // For example, browser "114" and version "0" give RELEASE_HOST +
                // "/LATEST_RELEASE_114.0".
                string url = $"{RELEASE_HOST}/LATEST_RELEASE_{browser}.{version}";
                // These ServicePointManager settings are process-wide, so they also apply to later
                // connections made elsewhere in the program.
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                using (WebClient webClient = new WebClient())
                {
                    // Returns the response body unchanged; any failure, including a bad Uri, comes
                    // back as the string "Error".
                    return await webClient.DownloadStringTaskAsync(new Uri(url));
                }
            }
            catch (Exception)
            {
                return "Error";
            }
        }

        /// <summary>
        /// Does the same work as GetVersion but blocks the calling thread until the download ends.
        /// </summary>
        public string GetVersion2(string browser, string version)
        {
            try
            {
                string url = $"{RELEASE_HOST}/LATEST_RELEASE_{browser}.{version}";
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                using (WebClient webClient = new WebClient())
                {
                    return webClient.DownloadString(new Uri(url));
                }
            }
            catch (Exception)
            {
                return "Error";
            }
        }

        /// <summary>
        /// Posts the browser and version with path set to "Error" and returns the Version field of
        /// the reply. Any result other than 201 Created, and any exception, gives "Error".
        /// </summary>
        public async Task<string> GetWebDriver(string browser, string version)
        {
            try
            {
                var jsonContent = new StringContent(JsonConvert.SerializeObject(new
                {
                    browser,
                    version,
                    path = "Error"
                }), Encoding.UTF8, "application/json");

                var response = await httpClient.PostAsync(ROUTE_MS, jsonContent);

                if (response.StatusCode == HttpStatusCode.Created)
                {
                    var json = response.Content.ReadAsStringAsync().Result;

                    // If the body deserializes to null, reading Version throws, and the catch
                    // returns "Error".
                    return (JsonConvert.DeserializeObject<WebDriverResponse>(json)).Version;
                }

                return "Error";
            }
            catch (Exception)
            {
                return "Error";
            }
        }
    }
}
