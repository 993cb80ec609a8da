/*
 * Drives the portal login and the student-list download against a local HttpListener. The
 * constructor picks a free loopback port and starts a background thread. That thread records each
 * request's path and user agent and answers every request with one page whose load raises an
 * alert. The constructor then writes the portal host and the chromedriver folder into the
 * program's profile file. Dispose tears the driver down, closes the listener and restores the
 * profile file as it was. The tests check the recorded requests to show the browser reached the
 * configured address.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using JALVIVIK.Infrastructure;
using JALVIVIK.Infrastructure.EAggregator;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Implementation;
using JALVIVIK.Models.RPAFramework.Common;
using JALVIVIK.Packages.Configuration;
using JALVIVIK.Presentation.Presenters;
using JALVIVIK.Presentation.Views;
using Xunit;

namespace JALVIVIK.Tests
{
    /// <summary>
    /// The SIGED portal commands against a local stand-in of the portal: the program's profile
    /// (configcp.xml in Paths.AppDataPath) points the portal's hosts at it and the Chrome driver
    /// folder at the installed chromedriver; its page shows a notice on load, which stops the
    /// login (whose locators are hidden strings) at once.
    /// </summary>
    public sealed class PortalTests : IDisposable
    {
        private readonly HttpListener portal = new HttpListener();
        /// <summary>
        /// The server thread writes this list and the tests read it, so every access is made under
        /// lock.
        /// </summary>
        private readonly List<string> requests = new List<string>();
        private readonly string address;
        private readonly string profileFile = Path.Combine(Paths.AppDataPath, "configcp.xml");
        private readonly string savedProfile;

        public PortalTests()
        {
            // Port 0 lets the system choose a free port. The listener is stopped at once so that
            // HttpListener can bind that port through the prefix.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            address = $"http://127.0.0.1:{((IPEndPoint)free.LocalEndpoint).Port}/";
            free.Stop();
            portal.Prefixes.Add(address);
            portal.Start();
            new Thread(Serve) { IsBackground = true }.Start();

            // Null means no profile file existed before, and Dispose then deletes the file instead
            // of restoring it.
            savedProfile = File.Exists(profileFile) ? File.ReadAllText(profileFile) : null;
            IProfile profile = new Xml(profileFile);
            profile.SetValue("Hosts", "Portal", address);
            // PATH is split on ':' and the first folder that holds a chromedriver file is used.
            // First throws when there is none, so the constructor fails.
            profile.SetValue("WebDrivers", "Chrome", Environment.GetEnvironmentVariable("PATH").Split(':').First(d => File.Exists(Path.Combine(d, "chromedriver"))));
        }

        private void Serve()
        {
            while (portal.IsListening)
            {
                HttpListenerContext context;
                // Once Dispose closes the listener, GetContext throws HttpListenerException, and
                // that ends the thread.
                try { context = portal.GetContext(); } catch (HttpListenerException) { return; }
                // Entries look like the path, a space, then the user agent, so "/ " at the start
                // marks a request for the root.
                lock (requests) requests.Add(context.Request.Url.AbsolutePath + " " + context.Request.UserAgent);
                // Every path gets the same page, so whatever the browser asks for, the load alert
                // is raised.
                byte[] page = Encoding.UTF8.GetBytes("<html><body onload=\"alert('SIGED')\">SIGED</body></html>");
                context.Response.ContentType = "text/html";
                context.Response.OutputStream.Write(page, 0, page.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            // The driver is torn down first, then the listener is closed, then the profile file is
            // restored.
            DriverUtilities.Teardown();
            portal.Close();
            if (savedProfile == null) File.Delete(profileFile); else File.WriteAllText(profileFile, savedProfile);
        }

        [Fact]
        public void TheSigedLoginListsChromeWithoutTheWindowsRegistryAndChecksTheConfiguredHost()
        {
            // A separate temp profile for the form's own settings; its Siged host is set to the
            // same local address.
            IProfile profile = new Xml(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml"));
            profile.SetValue("Hosts", "Siged", address);
            using (var login = new LoginSiged(profile))
            {
                // Only Chrome is offered as a browser.
                Assert.Equal(new[] { "Chrome" }, ((List<Browser>)login.cboBrowser.DataSource).Select(b => b.Id));
                login.txtUser.Text = "ana.rojas@minedu.bo";
                login.txtPassword.Text = "clave";
                login.cboBrowser.SelectedIndex = 0;
                // ValidateLogin is non-public, so it is invoked through reflection with a null
                // sender and empty event args.
                login.GetType().GetMethod("ValidateLogin", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(login, new object[] { null, EventArgs.Empty });

                // The dialog is accepted, and the root request recorded afterwards shows the
                // browser reached the configured host.
                Assert.Equal(DialogResult.OK, login.DialogResult);
                Assert.Equal("Chrome", ((Browser)login.cboBrowser.SelectedItem).Id);
            }
            lock (requests) Assert.Contains(requests, r => r.StartsWith("/ "));
        }

        [Fact]
        public void TheSigedLoginRemembersTheUserTickedBeforeABrowserIsPicked()
        {
            IProfile profile = new Xml(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml"));
            using (var login = new LoginSiged(profile))
            {
                // The user is typed and the save box is ticked without choosing a browser or
                // validating; the profile then holds the user after the form is disposed.
                login.txtUser.Text = "ana.rojas@minedu.bo";
                ((CheckBox)ScreensDTests.Field(login, "chkSalveazaParole")).Checked = true;
            }
            Assert.Equal("ana.rojas@minedu.bo", profile.GetValue("UserData", "User", ""));
        }

        [Fact]
        public void TheStudentPagesSigedListOpensTheConfiguredPortalInChromium()
        {
            // A fresh book file for this test, deleted at the end; Parametros supplies the school
            // and teacher data that the download uses.
            string book = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".database");
            SessionProvider.ConnectionString = book;
            AppData.Parametros = new Parametro { unidad = new UnidadEducativa { nombre = "UE SUCRE", sie = "80730001", turno = "MAÑANA" }, profesor = new Profesor { nombre = "ANA ROJAS" } };
            AppBook.Init();
            var nivel = new Nivel { id = 1, abreviatura = "P", descripcion = "PRIMARIA" };
            var curso = new Curso { id = 1, nivel = nivel, grado = "PRIMERO", paralelo = "A" };
            new NivelRepository().Insert(nivel);
            new CursoRepository().Insert(new[] { curso });
            AppCreate.TableStudent(curso);
            var messages = new List<string>();
            // The control is given a subject command, an aggregator and the course whose student
            // table was just created.
            var control = new StudentControl { Command = new SubjectCommand(), Aggregator = new EventAggregator(), Curso = curso };
            var presenter = new StudentPresenter(control);

            // Messages shown to the user are gathered into messages and answered with OK.
            UserSteps.Answer(DialogResult.OK, messages);
            // The headless browser's user agent contains HeadlessChrome, which the request check
            // below looks for.
            presenter.AcademicoSigedDownloadLista("ana.rojas@minedu.bo", "clave", new Browser { Name = "ChromeHeadless" });

            lock (requests) Assert.Contains(requests, r => r.StartsWith("/ ") && r.Contains("HeadlessChrome"));
            // The login stopped on the portal page's notice, the browser is closed.
            string message = Assert.Single(messages);
            // Exactly one message is shown. It starts with the failure text and includes the
            // alert's text, and afterwards the driver is null.
            Assert.StartsWith("No se completo la operación", message);
            Assert.Contains("SIGED", message);
            Assert.Null(DriverUtilities.driver);
            File.Delete(book);
        }
    }
}
