/*
 * Lets the user pick a PDF, extracts its tables behind a wait screen, and fills the view from
 * FiliationProcessService. For the UE kind of document it builds a tree of levels, shifts, grades
 * and sections. Each section node carries its student list. For any other document it binds the
 * whole student list to the grid at once. tableResults holds the extracted tables and
 * m_DataEstudiante the list currently shown, and the import button reads both. Importing checks
 * every record and hands the list to the LoadData callback, which must be set before import; the
 * dialog closes only when that callback returns true.
 */
using JALVIVIK.Controls;
using JALVIVIK.Controls.Unre.Siged;
using JALVIVIK.Infrastructure;
using JALVIVIK.Localization;
using JALVIVIK.Localization.Unre;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Models.Enums;
using JALVIVIK.Models.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using JALVIVIK.Packages.Wait;
using System.Globalization;
using System.ComponentModel;
using JALVIVIK.Packages.Camelot.TableExtraction;
using Powersoft.Controls.Toolkit;

namespace JALVIVIK.Presentation.Views
{
    public class ImportSigedPdfView : PowersoftForm
    {
        /// <summary>
        /// One wait form is reused for every read: it is shown before extraction and closed after
        /// it, on success and on failure alike.
        /// </summary>
        private WaitFormFunc waitForm=new WaitFormFunc();
        /// <summary>
        /// Import callback: it receives the currently shown student list, and a false return keeps
        /// the dialog open.
        /// </summary>
        private Func<IList<EstudianteInscrito>, bool> loadData;
        private System.Globalization.CultureInfo m_CultureInfo=new CultureInfo("es");
        private string[] m_ListNames=new[] { "PaisMatricula", "GradoAcademico" };
        private string[] m_ListGenero=new[] { "M", "F", "f", "m" };

        /// <summary>
        /// Null until a read succeeds, and reset to null at the start of every new pick.
        /// </summary>
        private IList<TableResult> tableResults= null;
        /// <summary>
        /// The list bound to the grid and later validated and imported; in tree mode it is set by
        /// node selection and is null while no section is selected.
        /// </summary>
        private IList<EstudianteInscrito> m_DataEstudiante=null;


        #region Properties

        public Func<IList<EstudianteInscrito>, bool> LoadData { get => loadData; set => loadData=value; }

        /// <summary>
        /// Backed by the read-only text box; btnDone_Click treats an empty text as no document.
        /// </summary>
        public string PathFile { get => this.txtArchivo.Text; set => this.txtArchivo.Text=value; }
        #endregion





        public ImportSigedPdfView()
        {
            InitializeComponent();

            // With auto-generation off, only the designer columns appear, each bound to its
            // DataPropertyName.
            this.dgvData.AutoGenerateColumns=false;

        }




        private System.ComponentModel.IContainer components = null;
        private Powersoft.Controls.Toolkit.PowersoftLabel powersoftLabel1;
        private Powersoft.Controls.Toolkit.PowersoftTextBox txtArchivo;
        private Powersoft.Controls.Toolkit.PowersoftButton btnBuscarArchivo;
        private SplitContainer splitContainer1;
        private Powersoft.Controls.Toolkit.PowersoftTreeView tvwFiliaciones;
        private Powersoft.Controls.Toolkit.PowersoftDataGridView dgvData;
        private Powersoft.Controls.Toolkit.PowersoftButton btnCancelar;
        private Powersoft.Controls.Toolkit.PowersoftButton btnImportar;
        private Powersoft.Controls.Toolkit.PowersoftDataGridViewTextBoxColumn ItemNumero;
        private Powersoft.Controls.Toolkit.PowersoftDataGridViewTextBoxColumn CodigoRude;
        private Powersoft.Controls.Toolkit.PowersoftDataGridViewTextBoxColumn ApPaterno;
        private Powersoft.Controls.Toolkit.PowersoftDataGridViewTextBoxColumn ApMaterno;
        private Powersoft.Controls.Toolkit.PowersoftDataGridViewTextBoxColumn Nombres;
        private Powersoft.Controls.Toolkit.PowersoftDataGridViewTextBoxColumn NroCarnet;
        private Powersoft.Controls.Toolkit.PowersoftDataGridViewTextBoxColumn Sexo;
        private Powersoft.Controls.Toolkit.PowersoftDataGridViewTextBoxColumn FechaNacimiento;
        private Powersoft.Controls.Toolkit.PowersoftDataGridViewTextBoxColumn PaisNacimiento;
        private Powersoft.Controls.Toolkit.PowersoftDataGridViewTextBoxColumn EstadoMatricula;
        private Powersoft.Controls.Toolkit.PowersoftDataGridViewTextBoxColumn PaisFacilitador;
        private Powersoft.Controls.Toolkit.PowersoftDataGridViewTextBoxColumn GradoAcademico;
        private Powersoft.Controls.Toolkit.PowersoftDataGridViewTextBoxColumn ColumnaAdicional;
        #region InitializeComponent

        /// <summary>
        /// The tree panel starts collapsed and the import button starts disabled; Show and a
        /// successful read change both later.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportSigedPdfView));
            powersoftLabel1 = new Powersoft.Controls.Toolkit.PowersoftLabel();
            txtArchivo = new Powersoft.Controls.Toolkit.PowersoftTextBox();
            btnBuscarArchivo = new Powersoft.Controls.Toolkit.PowersoftButton();
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            tvwFiliaciones = new Powersoft.Controls.Toolkit.PowersoftTreeView();
            dgvData = new Powersoft.Controls.Toolkit.PowersoftDataGridView();
            btnCancelar = new Powersoft.Controls.Toolkit.PowersoftButton();
            btnImportar = new Powersoft.Controls.Toolkit.PowersoftButton();
            ItemNumero = new Powersoft.Controls.Toolkit.PowersoftDataGridViewTextBoxColumn();
            CodigoRude = new Powersoft.Controls.Toolkit.PowersoftDataGridViewTextBoxColumn();
            ApPaterno = new Powersoft.Controls.Toolkit.PowersoftDataGridViewTextBoxColumn();
            ApMaterno = new Powersoft.Controls.Toolkit.PowersoftDataGridViewTextBoxColumn();
            Nombres = new Powersoft.Controls.Toolkit.PowersoftDataGridViewTextBoxColumn();
            NroCarnet = new Powersoft.Controls.Toolkit.PowersoftDataGridViewTextBoxColumn();
            Sexo = new Powersoft.Controls.Toolkit.PowersoftDataGridViewTextBoxColumn();
            FechaNacimiento = new Powersoft.Controls.Toolkit.PowersoftDataGridViewTextBoxColumn();
            PaisNacimiento = new Powersoft.Controls.Toolkit.PowersoftDataGridViewTextBoxColumn();
            EstadoMatricula = new Powersoft.Controls.Toolkit.PowersoftDataGridViewTextBoxColumn();
            PaisFacilitador = new Powersoft.Controls.Toolkit.PowersoftDataGridViewTextBoxColumn();
            GradoAcademico = new Powersoft.Controls.Toolkit.PowersoftDataGridViewTextBoxColumn();
            ColumnaAdicional = new Powersoft.Controls.Toolkit.PowersoftDataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvData).BeginInit();
            SuspendLayout();
            // 
            // powersoftLabel1
            // 
            powersoftLabel1.Location = new System.Drawing.Point(12, 12);
            powersoftLabel1.Name = "powersoftLabel1";
            powersoftLabel1.Size = new System.Drawing.Size(103, 20);
            powersoftLabel1.TabIndex = 0;
            powersoftLabel1.Values.Text = "Archivo siged:";
            // 
            // txtArchivo
            // 
            txtArchivo.Location = new System.Drawing.Point(121, 11);
            txtArchivo.Name = "txtArchivo";
            txtArchivo.ReadOnly = true;
            txtArchivo.Size = new System.Drawing.Size(577, 23);
            txtArchivo.TabIndex = 1;
            // 
            // btnBuscarArchivo
            // 
            btnBuscarArchivo.Location = new System.Drawing.Point(704, 10);
            btnBuscarArchivo.Name = "btnBuscarArchivo";
            btnBuscarArchivo.Size = new System.Drawing.Size(84, 25);
            btnBuscarArchivo.TabIndex = 2;
            btnBuscarArchivo.Values.Text = "Buscar";
            btnBuscarArchivo.Click += btnBuscarArchivo_Click;
            // 
            // splitContainer1
            // 
            splitContainer1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            splitContainer1.Location = new System.Drawing.Point(12, 47);
            splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(tvwFiliaciones);
            splitContainer1.Panel1Collapsed = true;
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(dgvData);
            splitContainer1.Size = new System.Drawing.Size(776, 357);
            splitContainer1.SplitterDistance = 200;
            splitContainer1.TabIndex = 3;
            // 
            // tvwFiliaciones
            // 
            tvwFiliaciones.Dock = System.Windows.Forms.DockStyle.Fill;
            tvwFiliaciones.HideSelection = false;
            tvwFiliaciones.Location = new System.Drawing.Point(0, 0);
            tvwFiliaciones.Name = "tvwFiliaciones";
            tvwFiliaciones.Size = new System.Drawing.Size(200, 100);
            tvwFiliaciones.TabIndex = 0;
            tvwFiliaciones.AfterSelect += tvwFiliaciones_AfterSelect;
            // 
            // dgvData
            // 
            dgvData.AllowUserToAddRows = false;
            dgvData.AllowUserToDeleteRows = false;
            dgvData.AllowUserToResizeRows = false;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.WhiteSmoke;
            dgvData.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            dgvData.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            dgvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { ItemNumero, CodigoRude, ApPaterno, ApMaterno, Nombres, NroCarnet, Sexo, FechaNacimiento, PaisNacimiento, EstadoMatricula, PaisFacilitador, GradoAcademico, ColumnaAdicional });
            dgvData.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvData.GridStyles.Style = Powersoft.Controls.Toolkit.DataGridViewStyle.Sheet;
            dgvData.GridStyles.StyleBackground = Powersoft.Controls.Toolkit.PaletteBackStyle.ControlClient;
            dgvData.GridStyles.StyleColumn = Powersoft.Controls.Toolkit.GridStyle.Sheet;
            dgvData.GridStyles.StyleDataCells = Powersoft.Controls.Toolkit.GridStyle.Sheet;
            dgvData.GridStyles.StyleRow = Powersoft.Controls.Toolkit.GridStyle.Sheet;
            dgvData.Location = new System.Drawing.Point(0, 0);
            dgvData.Name = "dgvData";
            dgvData.RowHeadersVisible = false;
            dgvData.Size = new System.Drawing.Size(776, 357);
            dgvData.TabIndex = 0;
            // 
            // btnCancelar
            // 
            btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCancelar.Location = new System.Drawing.Point(704, 413);
            btnCancelar.Name = "btnCancelar";
            btnCancelar.Size = new System.Drawing.Size(84, 25);
            btnCancelar.TabIndex = 4;
            btnCancelar.Values.Text = "Cancelar";
            btnCancelar.Click += btnCancel_Click;
            // 
            // btnImportar
            // 
            btnImportar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnImportar.Enabled = false;
            btnImportar.Location = new System.Drawing.Point(614, 413);
            btnImportar.Name = "btnImportar";
            btnImportar.Size = new System.Drawing.Size(84, 25);
            btnImportar.TabIndex = 5;
            btnImportar.Values.Text = "Importar";
            btnImportar.Click += btnDone_Click;
            // 
            // ItemNumero
            // 
            ItemNumero.DataPropertyName = "No";
            ItemNumero.HeaderText = "Codigo";
            ItemNumero.Name = "Codigo";
            ItemNumero.Width = 52;
            // 
            // CodigoRude
            // 
            CodigoRude.DataPropertyName = "CodigoRude";
            CodigoRude.HeaderText = "Codigo RUDE";
            CodigoRude.Name = "CodigoRude";
            CodigoRude.Width = 105;
            // 
            // ApPaterno
            // 
            ApPaterno.DataPropertyName = "Paterno";
            ApPaterno.HeaderText = "ApPaterno";
            ApPaterno.Name = "ApPaterno";
            ApPaterno.Width = 71;
            // 
            // ApMaterno
            // 
            ApMaterno.DataPropertyName = "Materno";
            ApMaterno.HeaderText = "ApMaterno";
            ApMaterno.Name = "ApMaterno";
            ApMaterno.Width = 77;
            // 
            // Nombres
            // 
            Nombres.DataPropertyName = "Nombres";
            Nombres.HeaderText = "Nombres";
            Nombres.Name = "Nombres";
            Nombres.Width = 81;
            // 
            // NroCarnet
            // 
            NroCarnet.DataPropertyName = "Carnet";
            NroCarnet.HeaderText = "Nro. Cedula de Identidad";
            NroCarnet.Name = "NroCarnet";
            NroCarnet.Width = 93;
            // 
            // Sexo
            // 
            Sexo.DataPropertyName = "Genero";
            Sexo.HeaderText = "Sexo F/M";
            Sexo.Name = "Sexo";
            Sexo.Width = 74;
            // 
            // FechaNacimiento
            // 
            FechaNacimiento.DataPropertyName = "FechaNacimiento";
            FechaNacimiento.HeaderText = "Fecha de Nacimiento";
            FechaNacimiento.Name = "FechaNacimiento";
            FechaNacimiento.Width = 121;
            // 
            // PaisNacimiento
            // 
            PaisNacimiento.DataPropertyName = "Pais";
            PaisNacimiento.HeaderText = "Pais Nacimiento";
            PaisNacimiento.Name = "PaisNacimiento";
            PaisNacimiento.Width = 57;
            // 
            // EstadoMatricula
            // 
            EstadoMatricula.DataPropertyName = "Matricula";
            EstadoMatricula.HeaderText = "EstadoMatricula";
            EstadoMatricula.Name = "EstadoMatricula";
            EstadoMatricula.Width = 112;
            // 
            // PaisFacilitador
            // 
            PaisFacilitador.DataPropertyName = "PaisFacilitador";
            PaisFacilitador.HeaderText = "PaisFacilitador";
            PaisFacilitador.Name = "PaisFacilitador";
            PaisFacilitador.Width = 85;
            // 
            // GradoAcademico
            // 
            GradoAcademico.DataPropertyName = "GradoAcademico";
            GradoAcademico.HeaderText = "GradoAcademico";
            GradoAcademico.Name = "GradoAcademico";
            GradoAcademico.Width = 87;
            // 
            // ColumnaAdicional
            // 
            ColumnaAdicional.DataPropertyName = "ColumnaAdicional";
            ColumnaAdicional.HeaderText = "Columna adicional";
            ColumnaAdicional.Name = "ColumnaAdicional";
            ColumnaAdicional.Width = 86;
            // 
            // ImportSigedPdfView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(800, 450);
            Controls.Add(btnImportar);
            Controls.Add(btnCancelar);
            Controls.Add(splitContainer1);
            Controls.Add(powersoftLabel1);
            Controls.Add(txtArchivo);
            Controls.Add(btnBuscarArchivo);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            Name = "ImportSigedPdfView";
            Text = "Datos del estudiante";
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvData).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        #region Events

        private void btnBuscarArchivo_Click(object sender, EventArgs e)
        {            

            OpenFileDialog openFileDialog1=new OpenFileDialog();
            openFileDialog1.RestoreDirectory=true;
            openFileDialog1.Title="Buscar PDF de Estudiantes Matriculados";
            openFileDialog1.DefaultExt="pdf";
            openFileDialog1.Filter="Formato PDF|*.pdf";
            openFileDialog1.FilterIndex=0;
            if(openFileDialog1.ShowDialog()==DialogResult.OK)
            {
                try
                {

                    // Clearing the previous document's tables, sections, grid and import button
                    // first keeps a failed read from leaving old data importable.
                    this.tableResults=null;
                    this.tvwFiliaciones.Nodes.Clear();
                    this.dgvData.DataSource=null;
                    this.btnImportar.Enabled=false;
                    string getPath=openFileDialog1.FileName;
                    this.PathFile=getPath;

                    this.waitForm.Show();
                    this.waitForm.Message="Espere mientras se lee el documento." ;

                    var tableExtractionService=new PdfTableExtractionService();

                    // Extraction runs synchronously, so the wait form stays up until it returns.
                    this.tableResults=tableExtractionService.ExtractTables(getPath);

                    this.waitForm.Close();
                    // This calls the class's own parameterless Show, which rebuilds the tree or
                    // grid from tableResults, not the form's Show.
                    Show();



                    // Reached only when extraction and Show both finish without throwing.
                    this.btnImportar.Enabled=true;

                }
                catch(Exception ex)
                {
                    // Closing the wait form here keeps a failure in extraction or in Show from
                    // leaving it on screen; the import button stays disabled.
                    this.waitForm.Close();
                    PowersoftMessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
            }

        }






        /// <summary>
        /// Chooses the tree view or the flat grid according to the kind of document found in
        /// tableResults.
        /// </summary>
        private void Show()
        {
            try
            {
                var filationProcess=new FiliationProcessService(this.tableResults);

                // An invalid document goes back as an error to btnBuscarArchivo_Click, which shows
                // its message and keeps the import button disabled; the grid stays empty.
                if(filationProcess.IsValid())
                {
                    if(filationProcess.IsUE())
                    {
                        this.splitContainer1.Panel1Collapsed=false;


                        // The tree is rebuilt from scratch for each document.
                        this.tvwFiliaciones.Nodes.Clear();

                        var model=filationProcess.GetCourses();

                        // Nodes[key] finds a node by Name, which CrearNodo sets to the text, so an
                        // id met a second time reuses its node instead of adding a duplicate.
                        foreach(var idNivel in model.Niveles.Keys)
                        {
                            //Agregar el nivel
                            if(this.tvwFiliaciones.Nodes[idNivel]==null)
                            {

                                this.tvwFiliaciones.Nodes.Add(this.CrearNodo(idNivel));
                            }

                            foreach(var idTurno in model.Niveles[idNivel].Turnos.Keys)
                            {
                                //Agregar el turno
                                if(this.tvwFiliaciones.Nodes[idNivel].Nodes[idTurno]==null)
                                {
                                    this.tvwFiliaciones.Nodes[idNivel].Nodes.Add(this.CrearNodo(idTurno));
                                }

                                foreach(var idGrado in model.Niveles[idNivel].Turnos[idTurno].Grados.Keys)
                                {

                                    //Agregar el grado
                                    if(this.tvwFiliaciones.Nodes[idNivel].Nodes[idTurno].Nodes[idGrado]==null)
                                    {
                                        this.tvwFiliaciones.Nodes[idNivel].Nodes[idTurno].Nodes.Add(this.CrearNodo(idGrado));
                                    }

                                    foreach(var itemParalelo in model.Niveles[idNivel].Turnos[idTurno].Grados[idGrado].Paralelos)
                                    {



                                        if(this.tvwFiliaciones.Nodes[idNivel].Nodes[idTurno].Nodes[idGrado].Nodes[itemParalelo.Key]==null)
                                        {
                                            // Only section nodes get a Tag: their Inscritos, which
                                            // tvwFiliaciones_AfterSelect later binds to the grid.
                                            var nodo=this.CrearNodo(itemParalelo.Key, itemParalelo.Value.Inscritos);
                                            this.tvwFiliaciones.Nodes[idNivel].Nodes[idTurno].Nodes[idGrado].Nodes.Add(nodo);
                                        }




                                    }
                                }
                            }


                        }

                        this.tvwFiliaciones.ExpandAll();


                    }
                    else
                    {
                        // Collapsing and clearing the tree keeps a previous document's tree from
                        // staying visible in flat mode.
                        this.splitContainer1.Panel1Collapsed=true;
                        this.tvwFiliaciones.Nodes.Clear();

                        this.m_DataEstudiante=filationProcess.GetStudents();


                        // The BindingList wraps the same list, so what the grid shows is exactly
                        // what is validated and imported.
                        var students=new BindingList<EstudianteInscrito>(this.m_DataEstudiante);
                        this.dgvData.DataSource=students;


                    }
                }
                else
                {
                    throw new Exception(Resources.msg_DocumentoNoValido);
                }

            }
            catch(Exception ex)
            {

                // The exception goes back to btnBuscarArchivo_Click, whose catch closes the wait
                // form and shows the message.
                throw ex;
            }
        }

        /// <summary>
        /// Name equals Text so that the Nodes[text] lookups in Show find the node; level, shift and
        /// grade nodes keep a null Tag.
        /// </summary>
        private TreeNode CrearNodo(string text, object tag=null)
        {
            return new TreeNode()
            {
                Text=text,
                Name=text,
                Tag=tag
            };
        }

        /// <summary>
        /// The checks run in order: a document and data are present, then every record passes
        /// IsValid, then the LoadData callback accepts the list.
        /// </summary>
        private void btnDone_Click(object sender, EventArgs e)
        {
            // In tree mode m_DataEstudiante is null until a section node is selected, so this
            // message also appears when nothing is selected.
            if(this.tableResults==null||this.txtArchivo.Text.Length==0||this.m_DataEstudiante==null)
            {
                PowersoftMessageBox.Show(this, Resources.msg_DocumentoNoValido, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if(!IsValid())
            {
                PowersoftMessageBox.Show(this, "El archivo de datos son diferentes a los solicitados o los son incoherentes", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // A false return shows the no-new-records message and leaves the dialog open.
            if(!this.LoadData(this.m_DataEstudiante))
            {
                PowersoftMessageBox.Show(this, Resources.msg_SinNuevosRegistros, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            this.Close();
        }


        /// <summary>
        /// Compara si los datos son validos
        /// Codigo Rude, Carnet, Apellidos, Nombres, Genero, Fecha de nacimiento
        /// </summary>
        /// <returns></returns>
        private bool IsValid()
        {
            // If nothing is bound to the grid, the check fails even before the records are looked
            // at.
            if(this.dgvData.DataSource==null)
            {
                return false;
            }

            // All or nothing: the first invalid record rejects the whole list.
            foreach(var itemEstudiante in this.m_DataEstudiante)
            {
                if(!IsValid(itemEstudiante))
                {
                    return false;
                }
            }

            return true;
        }

        private bool IsValid(EstudianteInscrito m)
        {

            // Up to 17 characters are accepted; an 18-character code fails.
            if(m.CodigoRude.Length>17)
            {
                return false;
            }

            // A carnet fails only when it is longer than 8 characters and also contains a
            // non-digit. For example, "1234567A" (8 characters) passes, and "123456789A" fails.
            if(m.Carnet.Length>8 && !m.Carnet.All(char.IsDigit))
            {
                return false;
            }

            // At least one of the two surnames must be present.
            if(string.IsNullOrEmpty(m.Paterno) && string.IsNullOrEmpty(m.Materno))
            {
                return false;
            }


            if(string.IsNullOrEmpty(m.Nombres))
            {
                return false;
            }


            if(!this.m_ListGenero.Contains(m.Genero))
            {
                return false;
            }




            //Fecha

            var dateTime=new DateTime();
            // The birth date must parse with Util.TryParseSiged; the parsed value itself is not
            // used.
            if(!Util.TryParseSiged(m.FechaNacimiento, out dateTime))
            {
                return false;
            }




            return true;
        }


        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Selecting a section node shows its students, and selecting any other node clears the
        /// grid.
        /// </summary>
        private void tvwFiliaciones_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if(e.Node?.Tag is List<EstudianteInscrito> model)
            {
                this.m_DataEstudiante=model;
                var students=new BindingList<EstudianteInscrito>(this.m_DataEstudiante);
                this.dgvData.DataSource=students;
            }
            else
            {
                // With no list selected, btnDone_Click reports an invalid document.
                this.m_DataEstudiante=null;
                this.dgvData.DataSource=null;
            }


        }







        #endregion

        /// <summary>
        /// Disposes the designer components container when it exists, then the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (this.components!=null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
