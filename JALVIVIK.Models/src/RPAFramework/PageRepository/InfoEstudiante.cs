/*
 * Drives a student-registry page in the browser: it picks a course through four nested option
 * lists, reads the enrolled students from the page, and then types grades or qualitative marks or
 * starts report downloads for single students. The course cascade stores each chosen option as a
 * 1-based index string in a field, and each later level builds its XPath from the indexes before
 * it, so SelectedCourse runs them in the order turno, nivel, grado, paralelo. SelectTable fills
 * the inscritosTabla cache that SetCualitativo, SetNotas and DownloadLibreta search, so it has to
 * run before them. SetNotas also needs LoadMaterias to have filled alSubjects first. Element
 * lookups go through the BasePage helpers, which wait up to 60 seconds for the element to be
 * clickable.
 */
namespace JALVIVIK.Models.RPAFramework.PageRepository
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using JALVIVIK.Models.DataModels;
    using JALVIVIK.Models.RPAFramework.Models;
    using JALVIVIK.Packages.Logger;
    using JALVIVIK.Packages.Tables;
    using OpenQA.Selenium;

    /// <summary>
    /// The info estudiante.
    /// </summary>
    public class InfoEstudiante : BasePage
    {
        /// <summary>
        /// The row item.
        /// </summary>
        private readonly By rowItem = By.XPath("//div[contains(@class,'item-fila') and contains(@class,'row')]");

        /// <summary>
        /// The table.
        /// </summary>
        private readonly By table = By.XPath("//table");

        /// <summary>
        /// The col item.
        /// </summary>
        private readonly By colItem = By.CssSelector("div#divHasPlatDatos div.item-col-sm");

        /// <summary>
        /// The col item selector.
        /// </summary>
        private readonly By colItemSelector = By.TagName("div");

        /// <summary>
        /// The input that takes a grade.
        /// </summary>
        private readonly By notaInput = By.TagName("input");

        /// <summary>
        /// The input of the qualitative assessment.
        /// </summary>
        private readonly By cualitativoInput = By.TagName("input");

        /// <summary>
        /// The save button.
        /// </summary>
        private readonly By saveButton = By.XPath("//div[@id='divImprimir']//div[5]/div/button[1]");

        /// <summary>
        /// The cancel button.
        /// </summary>
        private readonly By cancelButton = By.XPath("//div[@id='divImprimir']//div[5]/div/button[2]");

        /// <summary>
        /// The download centralizer.
        /// </summary>
        private readonly By downCentralizerExcel = By.XPath("//div[@id='divImprimir']//div[5]/div/button[4]");

        /// <summary>
        /// The download helper, made on the first download.
        /// </summary>
        private DownloadHelper downloadHelper;

        /// <summary>
        /// The by turno.
        /// </summary>
        private By byTurno;

        /// <summary>
        /// The by nivel.
        /// </summary>
        private By byNivel;

        /// <summary>
        /// The by grado.
        /// </summary>
        private By byGrado;

        /// <summary>
        /// The by paralelo.
        /// </summary>
        private By byParalelo;

        /// <summary>
        /// The options button of the student.
        /// </summary>
        private By soptions;

        /// <summary>
        /// The items of the options.
        /// </summary>
        private By scolItemOptions;

        /// <summary>
        /// The turno index.
        /// </summary>
        private string turnoIdx;

        /// <summary>
        /// The nivel index.
        /// </summary>
        private string nivelIdx;

        /// <summary>
        /// The grado index.
        /// </summary>
        private string gradoIdx;

        /// <summary>
        /// The paralelo index.
        /// </summary>
        private string paraleloIdx;

        /// <summary>
        /// The by trm.
        /// </summary>
        private By byTrm;

        /// <summary>
        /// The by select nivel.
        /// </summary>
        private By bySelectNivel;

        /// <summary>
        /// The by select grado.
        /// </summary>
        private By bySelectGrado;

        /// <summary>
        /// The by select paralelo.
        /// </summary>
        private By bySelectParalelo;

         /// <summary>
         /// Student rows cached by SelectTable. The field stays null until then, and the three
         /// lookup methods read it without a check, so calling them earlier throws
         /// NullReferenceException.
         /// </summary>
         private List<Inscrito> inscritosTabla;

        /// <summary>
        /// Available subjects.
        /// </summary>
        private Dictionary<string, string> alSubjects;

        /// <summary>
        /// Initializes a new instance of the <see cref="InfoEstudiante"/> class.
        /// </summary>
        /// <param name="driver">
        /// The driver.
        /// </param>
        public InfoEstudiante(IWebDriver driver) : base(driver)
        {
        }

        /// <summary>
        /// The selected course.
        /// </summary>
        /// <param name="course">
        /// The course.
        /// </param>
        public void SelectedCourse(CourseStudent course)
        {
            // Clears all four indexes so a value left from an earlier course cannot feed a later
            // XPath. Each guard below then stops the cascade as soon as a level finds no match,
            // because the next XPath would otherwise be built with an empty position such as
            // "turno[]".
            this.turnoIdx = this.nivelIdx = this.gradoIdx = this.paraleloIdx = null;

            // Select turn
            this.SelectTurno(course.Turno);
            if (string.IsNullOrEmpty(this.turnoIdx)) return;

            this.SelectNivel(course.Nivel);
            if (string.IsNullOrEmpty(this.nivelIdx)) return;
            this.SelectGrado(course.Grado);
            if (string.IsNullOrEmpty(this.gradoIdx)) return;
            this.SelectParalelo(course.Paralelo);
        }

        /// <summary>
        /// The select turno.
        /// </summary>
        /// <param name="turno">
        /// The turno.
        /// </param>
        public void SelectTurno(string turno)
        {
            // Option labels for every turno; the position of the matching label becomes the turno
            // index.
            this.byTurno = By.XPath("//input[@value='0']/parent::turnos//section/div[@class='option']/div");

            var elements = this.GetElements(this.byTurno);

            // Matches the label text exactly and with case, unlike the later levels. XPath
            // positions start at 1, hence i + 1: a match at the third label (i = 2) stores "3",
            // which later yields ".../turno[3]".
            for (var i = 0; i < elements.Count(); i++)
            {
                if (elements.ElementAt(i).Text.Equals(turno))
                {
                    this.turnoIdx = (i + 1).ToString();
                    break;
                }
            }

            // SelectTurno itself does not reset turnoIdx, so if no name matches, the index from an
            // earlier call stays in use.
            if (!string.IsNullOrEmpty(this.turnoIdx))
            {
                // Locator for the chosen turno element, kept in byTrm; GetElement waits for it to
                // be clickable before reading its ng-class.
                this.byTrm = By.XPath("//input[@value='0']/parent::turnos/turno[" + this.turnoIdx + ']');
                var rs = this.GetElement(this.byTrm).GetAttribute("ng-class").Equals("selectBus");
            }
        }

        /// <summary>
        /// The select nivel.
        /// </summary>
        /// <param name="nivel">
        /// The nivel.
        /// </param>
        public void SelectNivel(string nivel)
        {
            // Lists the nivel labels under the turno chosen before, so turnoIdx must already be
            // set.
            this.byNivel = By.XPath("//input[@value='0']/parent::turnos/turno[" + this.turnoIdx + "]/nivelacademico/section/div[@class='option']/div");
            var elements = this.GetElements(this.byNivel);
            for (var i = 0; i < elements.Count(); i++)
            {
                // Substring match that ignores case, and the first hit wins: nivel "sec" would
                // match a label "SECUNDARIA", or any earlier label that holds those letters.
                if (elements.ElementAt(i).Text.ToLower().Contains(nivel.ToLower()))
                {
                    this.nivelIdx = (i + 1).ToString();
                    break;
                }
            }

            // Without a match nothing is clicked and nivelIdx stays null, which SelectedCourse
            // checks before going on.
            if (string.IsNullOrEmpty(this.nivelIdx)) return;
            this.bySelectNivel = By.XPath("//input[@value='0']/parent::turnos/turno[" + this.turnoIdx + "]/nivelacademico[" + this.nivelIdx + "]/divopciones");
            // The option is clicked only when its ng-class attribute reads exactly "selectBus";
            // any other value leaves it as it is.
            if (this.GetElement(this.bySelectNivel).GetAttribute("ng-class").Equals("selectBus"))
            {
                this.Click(this.bySelectNivel);
            }
        }

        /// <summary>
        /// The select grado.
        /// </summary>
        /// <param name="grado">
        /// The grado.
        /// </param>
        public void SelectGrado(string grado)
        {
            // Grado labels sit under both the chosen turno and nivel, so both indexes must be set.
            this.byGrado = By.XPath("//input[@value='0']/parent::turnos/turno[" + this.turnoIdx + "]/nivelacademico[" + this.nivelIdx + "]/grado/section/div[@class='option']/div");
            var elements = this.GetElements(this.byGrado);
            for (var i = 0; i < elements.Count(); i++)
            {
                // Same rule as SelectNivel: case is ignored and the first label containing the
                // text wins.
                if (elements.ElementAt(i).Text.ToLower().Contains(grado.ToLower()))
                {
                    this.gradoIdx = (i + 1).ToString();
                    break;
                }
            }

            if (string.IsNullOrEmpty(this.gradoIdx)) return;
            this.bySelectGrado = By.XPath("//input[@value='0']/parent::turnos/turno[" + this.turnoIdx + "]/nivelacademico[" + this.nivelIdx + "]/grado[" + this.gradoIdx + "]/divopciones");
            // Same "selectBus" check as in SelectNivel before the click.
            if (this.GetElement(this.bySelectGrado).GetAttribute("ng-class").Equals("selectBus"))
            {
                this.Click(this.bySelectGrado);
            }
        }

        /// <summary>
        /// The select paralelo.
        /// </summary>
        /// <param name="paralelo">
        /// The paralelo.
        /// </param>
        public void SelectParalelo(string paralelo)
        {
            // Paralelo entries under the chosen turno, nivel and grado.
            this.byParalelo = By.XPath("//input[@value='0']/parent::turnos/turno[" + this.turnoIdx + "]/nivelacademico[" + this.nivelIdx + "]/grado[" + this.gradoIdx + "]/paralelo/div[@class='listaparalelos']/div");
            var elements = this.GetElements(this.byParalelo);
            for (var i = 0; i < elements.Count(); i++)
            {
                // Substring match that keeps case, so "a" does not match a label "A".
                if (elements.ElementAt(i).Text.Contains(paralelo))
                {
                    this.paraleloIdx = (i + 1).ToString();
                    break;
                }
            }

            if (string.IsNullOrEmpty(this.paraleloIdx)) return;
            // Unlike the levels above, the paralelo entry is clicked without reading ng-class
            // first.
            this.bySelectParalelo = By.XPath("//input[@value='0']/parent::turnos/turno[" + this.turnoIdx + "]/nivelacademico[" + this.nivelIdx + "]/grado[" + this.gradoIdx + "]/grado[" + this.paraleloIdx + "]/div");
            this.Click(this.bySelectParalelo);
        }

        /// <summary>
        /// Reads the first table on the page in one script call through ExecuteJs_v2, whose first
        /// row supplies the header names each value is fetched by. No pk attribute is read on this
        /// path, so Id is left empty.
        /// </summary>
        public List<Inscrito> GetStudents_v2()
        {
            List<Inscrito>  slist = new List<Inscrito>();
            var table = this.GetElement(this.table);
            var tb = ExecuteJs_v2(table);
            foreach (Row row in tb)
            {
                Inscrito item = new Inscrito();
                item.Id = string.Empty;
                item.Numero = row.GetValue("Num").ToString();                    
                item.Rude = row.GetValue("Rude").ToString();
                item.Ci = row.GetValue("Carnet de Identidad").ToString();
                item.Paterno = row.GetValue("Paterno").ToString();
                item.Materno = row.GetValue("Materno").ToString();
                item.Nombres = row.GetValue("Nombres").ToString();
                item.Nacimiento = row.GetValue("Fecha Nac").ToString();
                item.Estado = row.GetValue("Estado Matricula").ToString();
                item.ObsSegip = row.GetValue("Obs. SEGIP").ToString();
                slist.Add(item);
            }
            return slist;
        }

        /// <summary>
        /// Reads the students of the table.
        /// </summary>
        /// <returns></returns>
        public List<Inscrito> SelectStudent()
        {
            // Reads rows from the div-based list rather than the table. Each row's pk attribute
            // becomes Id and its div children are read by position: number, Rude, CI, Paterno,
            // Materno, Nombres, birth date, Estado, SEGIP note.
            List<Inscrito> slist = new List<Inscrito>();
            foreach (var row in this.GetElements(this.rowItem))
            {
                var cells = row.FindElements(this.colItemSelector);

                Inscrito item = new Inscrito();
                item.Id = row.GetAttribute("pk");
                // Every cell is trimmed here. A row with fewer than nine div children makes
                // ElementAt throw ArgumentOutOfRangeException.
                item.Numero = cells.ElementAt(0).Text.Trim();
                item.Rude = cells.ElementAt(1).Text.Trim();
                item.Ci = cells.ElementAt(2).Text.Trim();
                item.Paterno = cells.ElementAt(3).Text.Trim();
                item.Materno = cells.ElementAt(4).Text.Trim();
                item.Nombres = cells.ElementAt(5).Text.Trim();
                item.Nacimiento = cells.ElementAt(6).Text.Trim();
                item.Estado = cells.ElementAt(7).Text.Trim();
                item.ObsSegip = cells.ElementAt(8).Text.Trim();
                slist.Add(item);
            }
            return slist;
        }

        /// <summary>
        /// The select table.
        /// </summary>
        public void SelectTable()
        {
            // A new list replaces the cache on each call, so rows from a course read earlier are
            // dropped.
            inscritosTabla = new List<Inscrito>();
            foreach (var row in this.GetElements(this.rowItem))
            {
                var cells = row.FindElements(this.colItemSelector);

                Inscrito item = new Inscrito();
                item.Id = row.GetAttribute("pk");
                item.Numero = cells.ElementAt(0).Text;
                item.Rude = cells.ElementAt(1).Text;
                item.Ci = cells.ElementAt(2).Text;
                item.Paterno = cells.ElementAt(3).Text;
                item.Materno = cells.ElementAt(4).Text;
                item.Nombres = cells.ElementAt(5).Text;
                item.Nacimiento = cells.ElementAt(6).Text;
                // Only Estado is trimmed, and the lookups compare it with exact strings such as
                // "Efectivizado". The other cells, Rude and Ci among them, keep any surrounding
                // whitespace, which also takes part in those exact comparisons.
                item.Estado = cells.ElementAt(7).Text.Trim();
                item.ObsSegip = cells.ElementAt(8).Text;
                inscritosTabla.Add(item);
            }
        }
        /// <summary>
        /// Reads the registered students of the table.
        /// </summary>
        /// <returns></returns>
        public List<Registered> SelectedRegisteredsTable()
        {
            // Same positional layout as SelectTable, plus a tenth cell that may hold the options
            // button.
            List<Registered> slist = new List<Registered>();
            
            foreach (var row in this.GetElements(this.rowItem))
            {
                var cells = row.FindElements(this.colItemSelector);
                Registered item = new Registered();
                item.Id = row.GetAttribute("pk");
                item.Numero = cells.ElementAt(0).Text;
                item.Rude = cells.ElementAt(1).Text;
                item.Ci = cells.ElementAt(2).Text;
                item.Paterno = cells.ElementAt(3).Text;
                item.Materno = cells.ElementAt(4).Text;
                item.Nombres = cells.ElementAt(5).Text;
                item.FechaNac = cells.ElementAt(6).Text;
                item.EstadoMatricula = cells.ElementAt(7).Text.Trim();
                item.ObsSegip = cells.ElementAt(8).Text;
                // ExistChildren runs a page script on the tenth cell. Opciones is set only when
                // that script reports children, so other rows keep their default Opciones value,
                // which DownloadStudentLibreta clicks without a check.
                if (this.ExistChildren(cells.ElementAt(9)))
                {
                    item.Opciones = cells.ElementAt(9).FindElement(By.TagName("button"));
                }
                slist.Add(item);
            }
            return slist;
        }

        /// <summary>
        /// Removes the characters a file name can't hold.
        /// </summary>
        /// <param name="s">
        /// The s.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string RemoveInvalidFileNameChars(string s)
        {
            // Keeps every character not listed by Path.GetInvalidFileNameChars, in order. '/' is
            // in that list on every platform, so "1/2" becomes "12".
            var invalid = Path.GetInvalidFileNameChars();

            // Remove invalid chars from your string.
            return new string(s.Where(ch => !invalid.Contains(ch)).ToArray());
        }

        /// <summary>
        /// Downloads the student's libreta.
        /// </summary>
        /// <param name="registered">
        /// The registered.
        /// </param>
        /// <param name="downloadFolder">
        /// The download folder.
        /// </param>
        public void DownloadStudentLibreta(Registered registered, string downloadFolder)
        {
            // Created once, on first use, with that call's folder; later calls reuse it even when
            // given another downloadFolder.
            if (this.downloadHelper == null)
            {
                this.downloadHelper = new DownloadHelper(this._driver, downloadFolder);
            }

            // Built from the Rude and the current year, e.g. Rude 123 in year Y gives "(123-Y)".
            // It is passed to WaitForDownload together with the text from registered.ToString().
            var fileNamePattern = string.Format("({0}-{1})", registered.Rude, DateTime.Now.Year);
            // The click on the row's options button starts the download, so it comes after the
            // helper exists and before the wait.
            registered.Opciones.Click();
            this.downloadHelper.WaitForDownload(fileNamePattern, registered.ToString(), 30);
        }

        /// <summary>
        /// The set cualitativo.
        /// </summary>
        /// <param name="datos">
        /// The datos.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool SetCualitativo(CentralizadorEx datos)
        {
            // Null surnames become empty so the ToUpper calls in the search below do not throw on
            // them.
            if (string.IsNullOrEmpty(datos.Paterno))
                datos.Paterno = string.Empty;
            if (string.IsNullOrEmpty(datos.Materno))
                datos.Materno = string.Empty;
            // A row matches on Rude alone, or on Ci together with all three names compared without
            // case; the first match in cache order is used.
            var item = inscritosTabla.FirstOrDefault(
                    x =>
                    x.Rude.Equals(datos.CodRude) || (x.Ci.Equals(datos.CarnetSDP) && x.Paterno.ToUpper().Equals(datos.Paterno.ToUpper())
                                                     && x.Materno.ToUpper().Equals(datos.Materno.ToUpper()) && x.Nombres.ToUpper().Equals(datos.Nombres.ToUpper())));
            if (item == null)
                return false;

            // Only rows whose Estado is exactly "Efectivizado" are edited; any other state returns
            // false without touching the page.
            if (item.Estado == "Efectivizado")
            {
                // Fixed pauses around the click give the page time to react. The button is the one
                // in the eleventh cell of the table row whose pk equals the cached Id.
                Thread.Sleep(500);
                var optionsButtonXPath = "//tr[@pk='" + item.Id + "']/td[11]/button";
                this.soptions = By.XPath(optionsButtonXPath);
                this.Click(this.soptions);
                Thread.Sleep(500);

                // Every option element inside a select in any table cell; the mark is written into
                // each one that has at least three div children.
                this.scolItemOptions = By.XPath("//tr/td//div//select/option");
                var rowsoptions = this.GetElements(this.scolItemOptions);
                int i = 0;
                foreach (var row in rowsoptions)
                {
                    Thread.Sleep(100);
                    var cells = row.FindElements(this.colItemSelector);

                    if (cells.Count() >= 3)
                    {
                        var subjectName = cells.ElementAt(0).Text;
                        // Reads the third cell, which the count check above guarantees.
                        var rowColsCell = cells.ElementAt(2).FindElements(this.cualitativoInput);
                        // The last input in the third div is cleared first so the new mark
                        // replaces the old one instead of being appended to it.
                        rowColsCell.Last().Clear();
                        rowColsCell.Last().SendKeys(datos.Cualitativo);
                    }

                    i++;
                }
                // True only means the student was found in the accepted state; it is returned even
                // when no option had three div cells and nothing was typed.
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Load the subjects by nivel.
        /// </summary>
        /// <param name="nivel">
        /// The nivel.
        /// </param>
        public void LoadMaterias(string nivel)
        {
            // Chooses the name-to-code table SetNotas uses. Each name must equal the trimmed
            // subject text read from the page, and each code is the key looked up in datos.Notas.
            // Must run before SetNotas.
            if (nivel.Equals(CodigoRDteConst.TechnicianT))
            {
                this.alSubjects = new Dictionary<string, string>
                {
                    { "Comunicacion", "CD0016" },
                    { "CienciasExperimentales", "CD0020" },
                    { "Matematica", "CD0005" },
                    { "PensamientoLogico", "CD0008" },
                    { "Ciencias Sociales", "CD0011" },
                    { "ValoresDignidad-CC-PC", "CD0023" },
                    { "CienciasTecnologiaProduccion", "CD0025" },
                    { "OrientacionVocacional", "CD0027" },
                    { "PracticasProyectosProd", "CD0499" }
                };
            }
            else
            {
                // Every nivel other than CodigoRDteConst.TechnicianT gets this table. Some codes
                // sit in both tables under different names, e.g. "CD0016" under "Comunicacion"
                // there and "Castellano" here.
                this.alSubjects = new Dictionary<string, string>
                {
                    { "Castellano", "CD0016" },
                    { "OriginarioN", "CD0040" },
                    { "CienciasExperimentales", "CD0020" },
                    { "Matematica", "CD0005" },
                    { "PensamientoLogico", "CD0008" },
                    { "Ciencias Sociales", "CD0011" },
                    { "ValoresDignidad-CC-PC", "CD0023" },
                    { "OrientacionV" ,"CD0025"},
                    { "Oratoria", "CD0026" },
                    { "EduFisica-RR", "CD0029" },
                    { "Ingles", "CD0031" },
                    { "OriginariaL", "CD0038" },
                    { "ProyectoProd", "CD0049" },
                    { "PracticasProyectosProd", "CD0499" }
                };
            }
            
        }

        /// <summary>
        /// Set the notas in the subejct.
        /// </summary>
        /// <param name="datos">
        /// The datos.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool SetNotas(CentralizadorEx datos)
        {
            // Assigned only on the accepted-state path, the only path that reaches the final
            // return.
            bool result;

            // Same null-to-empty step and the same Rude-or-Ci-and-names search as SetCualitativo.
            if (string.IsNullOrEmpty(datos.Paterno))
                datos.Paterno = string.Empty;
            if (string.IsNullOrEmpty(datos.Materno))
                datos.Materno = string.Empty;
            var item = inscritosTabla.FirstOrDefault(
                    x =>
                    x.Rude.Equals(datos.CodRude) || (x.Ci.Equals(datos.CarnetSDP) && x.Paterno.ToUpper().Equals(datos.Paterno.ToUpper())
                                                     && x.Materno.ToUpper().Equals(datos.Materno.ToUpper()) && x.Nombres.ToUpper().Equals(datos.Nombres.ToUpper())));
            if (item == null)
                return false;

            // Accepts three Estado values, where SetCualitativo accepts only "Efectivizado".
            if (item.Estado.Equals("Efectivizado") || item.Estado.Equals("Reincorporado") || item.Estado.Equals("Desertor"))
            {
                try
                {

                    LogUtil.LogInfo("BUSCANDO NOTAS DE: " + datos.Paterno + " " + datos.Materno + " " + datos.Nombres);
                    int i = 0;

                    Thread.Sleep(500);
                    // Opens the options in the eleventh cell of the student's row, with the same
                    // fixed pauses as in SetCualitativo.
                    var optionsButtonXPath = "//tr[@pk='" + item.Id + "']/td[11]/button";
                    this.soptions = By.XPath(optionsButtonXPath);
                    this.Click(this.soptions);
                    Thread.Sleep(500);

                    this.scolItemOptions = By.XPath("//tr/td//div//select/option");
                    var rowsoptions = this.GetElements(this.scolItemOptions);


                    foreach (var row in rowsoptions)
                    {
                        Thread.Sleep(100);
                        var cells = row.FindElements(this.colItemSelector);

                        // Grades need a fourth div cell, one more than the qualitative mark.
                        if (cells.Count() >= 4)
                        {
                            var subjectName = cells.ElementAt(0).Text.Trim();
                            // Any subject text starting with "Oratoria" is cut down to that word
                            // so it hits the single "Oratoria" key of the non-technical table.
                            if (subjectName.StartsWith("Oratoria"))
                            {
                                subjectName = "Oratoria";
                            }

                            // Subjects missing from alSubjects, or whose code has no entry in
                            // datos.Notas, are skipped without notice: "Ingles" maps to "CD0031"
                            // and is typed only when Notas holds that key. If LoadMaterias never
                            // ran, alSubjects is null, this line throws, and the catch below
                            // returns false.
                            if (this.alSubjects.ContainsKey(subjectName))
                            {
                                var subjectCode = this.alSubjects[subjectName];
                                if (datos.Notas.ContainsKey(subjectCode))
                                {
                                    // The grade goes into the last input of the fourth cell,
                                    // cleared first so it replaces any earlier value.
                                    var notaInputs = cells.ElementAt(3).FindElements(this.notaInput);

                                    var lastNotaInput = notaInputs.Last();
                                    lastNotaInput.Clear();
                                    lastNotaInput.SendKeys(datos.Notas[subjectCode].ToString());
                                }
                            }
                        }

                        i++;
                    }

                    // True even when no subject matched and nothing was typed.
                    result = true;
                }
                catch (Exception)
                {
                    // Any exception becomes false; the grades typed so far are not rolled back.
                    result = false;
                }
            }
            else
            {
                return false;
            }
           

            return result;
        }

        /// <summary>
        /// The download libreta.
        /// </summary>
        /// <param name="datos">
        /// The datos.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string DownloadLibreta(Estudiante datos)
        {
            if (string.IsNullOrEmpty(datos.paterno))
                datos.paterno = string.Empty;
            if (string.IsNullOrEmpty(datos.materno))
                datos.materno = string.Empty;
            // Matches on Rude alone, unlike the grade methods, so the surname defaults above do
            // not affect the search.
            var item = inscritosTabla.FirstOrDefault(
                    x =>
                    x.Rude.Equals(datos.rude));
            if (item == null)
                return null;

            // Four Estado values qualify: "Transferido" plus the three SetNotas accepts.
            if (item.Estado.Equals("Efectivizado") || item.Estado.Equals("Reincorporado") || item.Estado.Equals("Desertor") || item.Estado.Equals("Transferido"))
            {
                Thread.Sleep(500);
                // The first button in the second cell of the student's row carries the
                // departamento attribute the script needs.
                var locator = By.XPath("//tr[@pk='" + item.Id + "']/td[2]/button[1]");
                var opt = this.GetElement(locator);
                // A temporary link whose href calls the page's downloadLibreta function with that
                // attribute and the student's ToString() text; clicking it runs the call inside
                // the page.
                var script = @"var link=document.createElement('a');
                  link.href='javascript:downloadLibreta(" + opt.GetAttribute("departamento") + "," + item.ToString() + @");';
  	            link.click();";

                this.ExecuteJs(script);
                // The fixed two-second pause is the only wait; nothing checks that a file arrived.
                Thread.Sleep(2000);

                // The returned name is built from the same ToString() text passed to the page
                // script.
                return item.ToString() + ".pdf";
            }

            return null;
        }

        /// <summary>
        /// The click save button.
        /// </summary>
        public void ClickSaveButton()
        {
            // Click waits until the button is clickable, up to 60 seconds, and throws when that
            // time runs out.
            this.Click(this.saveButton);
        }

        /// <summary>
        /// The click cancel button.
        /// </summary>
        public void ClickCancelButton()
        {
            this.Click(this.cancelButton);
        }

        /// <summary>
        /// Clicks the download centralizer.
        /// </summary>
        public void DownloadCentralizer()
        {
            // The fourth button in the same group as save and cancel.
            this.Click(this.downCentralizerExcel);
        }

        /// <summary>
        /// The selected courses.
        /// </summary>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string SelectedCourses()
        {
            // Convert.ToString turns a null script result into an empty string.
            return Convert.ToString(this.ExecuteJs(Scripts.SelectedCourseHeader));
        }
    }
}
