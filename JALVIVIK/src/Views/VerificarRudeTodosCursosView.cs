/*
 * Looks a student up in every course of the grade book by the two surnames given in Rudeinfo
 * (paternal first, maternal second) and lists the courses where a student with those surnames is
 * enrolled, with the RUDE code and the names.
 */
using JALVIVIK.Infrastructure.EAggregator;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Presentation.Presenters;
using Powersoft.Controls.Toolkit;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace JALVIVIK.Presentation.Views
{
    public class VerificarRudeTodosCursosView : PowersoftForm
    {
        /// <summary>
        /// Rows are added by position in OnLoad, so the order of values there must follow the five
        /// column headers set in InitializeComponent.
        /// </summary>
        private DataGridView gridStudents;

        public VerificarRudeTodosCursosView()
        {
            InitializeComponent();
        }

        public MainPresenter MainPresenter { get; set; }

        public IEventAggregator EventAggregator { get; set; }

        /// <summary>
        /// The paternal and the maternal surname to look for; an empty one matches any.
        /// </summary>
        public List<string> Rudeinfo { get; set; }

        /// <summary>
        /// Rudeinfo must be set before the form loads. Missing or null entries become empty
        /// strings, which match any surname. For example, Rudeinfo = ["Quispe"] lists every Quispe
        /// whatever the maternal surname.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            string paterno = Rudeinfo.Count > 0 ? Rudeinfo[0] ?? string.Empty : string.Empty;
            string materno = Rudeinfo.Count > 1 ? Rudeinfo[1] ?? string.Empty : string.Empty;
            foreach (Curso curso in RepositoryFactory.GetCursoRepository().GetAll())
            {
                string name = AppBook.GetNameTableEstudiante(curso);
                // Courses with no student table loaded in AppBook are skipped, not treated as
                // errors.
                if (!AppBook.Contains(name))
                    continue;
                foreach (DataRow row in AppBook.Get(name).Rows)
                {
                    if (Matches(row[Constants.Paterno], paterno) && Matches(row[Constants.Materno], materno))
                    {
                        gridStudents.Rows.Add(curso.ToString(), row[Constants.IdRude], row[Constants.Paterno], row[Constants.Materno], row[Constants.Nombres]);
                    }
                }
            }
        }

        private static bool Matches(object value, string surname)
        {
            // Both sides are trimmed and compared ignoring case, so " QUISPE " matches "quispe". A
            // surname of only spaces is not empty, so it trims to "" and matches only blank cells.
            return surname.Length == 0 || string.Equals(Convert.ToString(value).Trim(), surname.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The grid is read-only and disallows adding rows, so rows come only from OnLoad.
        /// </summary>
        private void InitializeComponent()
        {
            gridStudents = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)gridStudents).BeginInit();
            SuspendLayout();
            // 
            // gridStudents
            // 
            gridStudents.AllowUserToAddRows = false;
            gridStudents.AllowUserToDeleteRows = false;
            gridStudents.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            gridStudents.ColumnCount = 5;
            gridStudents.Columns[0].HeaderText = "Curso";
            gridStudents.Columns[1].HeaderText = "RUDE";
            gridStudents.Columns[2].HeaderText = "Paterno";
            gridStudents.Columns[3].HeaderText = "Materno";
            gridStudents.Columns[4].HeaderText = "Nombres";
            gridStudents.Dock = DockStyle.Fill;
            gridStudents.Name = "gridStudents";
            gridStudents.ReadOnly = true;
            gridStudents.RowHeadersVisible = false;
            gridStudents.TabIndex = 0;
            // 
            // VerificarRudeTodosCursosView
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(640, 320);
            Controls.Add(gridStudents);
            Name = "VerificarRudeTodosCursosView";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Estudiante en los cursos";
            ((System.ComponentModel.ISupportInitialize)gridStudents).EndInit();
            ResumeLayout(false);
        }
    }
}
