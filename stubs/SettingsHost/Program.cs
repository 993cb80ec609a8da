// Stand-in for the outside hosts that can't be reached here: the settings host SettingsController posts
// the school and teacher data to, the web-driver API it asks for browser builds and drivers, the
// driver-release lookup (LATEST_RELEASE_...) and the update feed the update check reads. A plain HTTP listener on this machine that keeps what is posted
// in a data folder and answers from it.
//   SettingsHost.exe [port (8717)] [data folder (current folder)]
//   POST /settings            appends the JSON body to settings.json (one document a line); 200
//   GET  /settings            what was stored, as a JSON array
//   GET  /Webdriver/browsers  browsers.json from the data folder (builds keyed by version); none: no builds
//   POST /Webdriver           {browser, version, path}: the newest stored build matching version;
//                             201 {Message: its win64 (else first) driver url, Version} or 404
//   GET  /LATEST_RELEASE_V    the newest stored build version for V (the driver-release lookup); or 404
//   GET  /NAME.xml            the update feed file NAME.xml from the data folder
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SettingsHost
{
    internal static class Program
    {
        private static readonly Encoding Utf8 = new UTF8Encoding(false);

        private static string dataPath;

        private static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8717;
            dataPath = Path.GetFullPath(args.Length > 1 ? args[1] : ".");
            Directory.CreateDirectory(dataPath);

            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            Console.WriteLine($"Listening on http://127.0.0.1:{port}/ with data in {dataPath}");

            while (listener.IsListening)
            {
                var context = listener.GetContext();
                try
                {
                    Handle(context);
                }
                catch (JsonException ex)
                {
                    Answer(context, 400, "text/plain", ex.Message);
                }
                catch (Exception ex)
                {
                    Answer(context, 500, "text/plain", ex.Message);
                }
            }

            return 0;
        }

        private static void Handle(HttpListenerContext context)
        {
            string method = context.Request.HttpMethod;
            string path = context.Request.Url.AbsolutePath.TrimEnd('/');
            string settingsFile = Path.Combine(dataPath, "settings.json");
            string browsersFile = Path.Combine(dataPath, "browsers.json");

            if (method == "POST" && Is(path, "/settings"))
            {
                string line = JToken.Parse(ReadBody(context)).ToString(Formatting.None);
                File.AppendAllText(settingsFile, line + "\n", Utf8);
                Answer(context, 200, "application/json", line);
            }
            else if (method == "GET" && Is(path, "/settings"))
            {
                var lines = File.Exists(settingsFile) ? File.ReadAllLines(settingsFile, Encoding.UTF8).Where(l => l.Trim().Length > 0) : Enumerable.Empty<string>();
                Answer(context, 200, "application/json", "[" + string.Join(",", lines) + "]");
            }
            else if (method == "GET" && Is(path, "/Webdriver/browsers"))
            {
                Answer(context, 200, "application/json", ReadBrowsers(browsersFile).ToString(Formatting.None));
            }
            else if (method == "POST" && Is(path, "/Webdriver"))
            {
                string version = ((string)JObject.Parse(ReadBody(context))["version"] ?? "").Trim();
                // Only browser builds are stored (one browser), so the build is found by version alone.
                var build = FindBuild(browsersFile, version);
                if (build == null)
                {
                    Answer(context, 404, "application/json", new JObject { ["Message"] = $"No build for version {version}" }.ToString(Formatting.None));
                    return;
                }

                var drivers = build["downloads"]?["chromedriver"] as JArray ?? new JArray();
                var driver = drivers.FirstOrDefault(d => (string)d["platform"] == "win64") ?? drivers.FirstOrDefault();
                Answer(context, 201, "application/json", new JObject { ["Message"] = (string)driver?["url"], ["Version"] = (string)build["version"] }.ToString(Formatting.None));
            }
            else if (method == "GET" && path.StartsWith("/LATEST_RELEASE_", StringComparison.OrdinalIgnoreCase))
            {
                var build = FindBuild(browsersFile, path.Substring("/LATEST_RELEASE_".Length));
                Answer(context, build == null ? 404 : 200, "text/plain", build == null ? "Not found" : (string)build["version"]);
            }
            else if (method == "GET" && path.EndsWith(".xml", StringComparison.OrdinalIgnoreCase) && File.Exists(Path.Combine(dataPath, Path.GetFileName(path))))
            {
                Answer(context, 200, "application/xml", File.ReadAllText(Path.Combine(dataPath, Path.GetFileName(path)), Encoding.UTF8));
            }
            else
            {
                Answer(context, 404, "text/plain", "Not found");
            }
        }

        private static bool Is(string path, string route)
        {
            return string.Equals(path, route, StringComparison.OrdinalIgnoreCase);
        }

        private static JObject ReadBrowsers(string browsersFile)
        {
            return File.Exists(browsersFile) ? JObject.Parse(File.ReadAllText(browsersFile, Encoding.UTF8)) : new JObject { ["builds"] = new JObject() };
        }

        /// <summary>
        /// The newest stored build whose key is the version, starts with it, or begins the given full version.
        /// </summary>
        private static JToken FindBuild(string browsersFile, string version)
        {
            return (ReadBrowsers(browsersFile)["builds"] as JObject ?? new JObject()).Properties()
                .Where(p => version.Length > 0 && (p.Name == version || p.Name.StartsWith(version + ".") || version.StartsWith(p.Name + ".")))
                .Select(p => p.Value)
                .OrderBy(b => Version.TryParse((string)b["version"], out var v) ? v : new Version())
                .LastOrDefault();
        }

        private static string ReadBody(HttpListenerContext context)
        {
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        private static void Answer(HttpListenerContext context, int status, string contentType, string body)
        {
            var bytes = Utf8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType + "; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
