/*
 * Imports grade sheets from Excel files chosen in the view and passes each file's data to the
 * CentralizerBookPresenter held in Presenter. When the view raises AddFiles, the "datos" sheet of
 * every existing file is read into a CentralizadorDatos with four header fields and a student
 * list, then handed to LoadNotes one file at a time.
 */
using System;
using System.IO;
using JALVIVIK.Presentation.Views.ViewContracts;
using JALVIVIK.Models;
using System.Collections.Generic;
using JALVIVIK.Models.DataModels;

namespace JALVIVIK.Presentation.Presenters
{
    public class ImportBoletinPresenter 
    {
        private readonly IImportBoletinView view;
        private CentralizerBookPresenter presenter;

        public ImportBoletinPresenter(IImportBoletinView view)
        {
            this.view = view;
            this.view.AddFiles += new Action(AddFilesFromFolder);
        }

        /// <summary>
        /// Must be assigned before the view raises AddFiles; while it is null, the first readable
        /// file throws, the import stops and the error is shown.
        /// </summary>
        public CentralizerBookPresenter Presenter { get => presenter; set => presenter = value; }

        public void Edit()
        {
            view.OpenView();
        }

        private void AddFilesFromFolder()
        {
            try
            {
                // Paths that don't exist are skipped silently. An exception ends the loop, but
                // files already passed to LoadNotes stay loaded and the success message is not
                // shown.
                foreach (string file in view.FilesXlsx)
                {
                    if (new FileInfo(file).Exists)
                    {
                        var sheet = new ReadSheet(file, "datos");
                        var centralizadorDatos = new CentralizadorDatos();
                        centralizadorDatos.Nivel = sheet.Worksheet.Cells[8, 3].GetValue<string>();
                        centralizadorDatos.Escolaridad = sheet.Worksheet.Cells[9, 3].GetValue<string>();
                        centralizadorDatos.Area = sheet.Worksheet.Cells[9, 6].GetValue<string>();
                        centralizadorDatos.Abreviatura = sheet.Worksheet.Cells[10, 9].GetValue<string>();
                        var estudiantes = new List<CentralizadorBoletin>();
                        // Student rows start at row 14 and at most 66 are read (rows 14 to 79).
                        // Reading stops at the first row whose columns 2 and 3 are both empty, so
                        // a blank row in the middle cuts the list short.
                        for (int i = 14; i < 80; i++)
                        {
                            if (string.IsNullOrEmpty(sheet.Worksheet.Cells[i, 2].GetValue<string>()) &&
                                string.IsNullOrEmpty(sheet.Worksheet.Cells[i, 3].GetValue<string>()))
                            {
                                break;
                            }

                            var cb = new CentralizadorBoletin();
                            cb.Paterno = sheet.Worksheet.Cells[i, 2].GetValue<string>();
                            cb.Materno = sheet.Worksheet.Cells[i, 3].GetValue<string>();
                            cb.Nombre = sheet.Worksheet.Cells[i, 4].GetValue<string>();
                            // Grades are kept as the raw cell text, without parsing.
                            cb.Nota1 = sheet.Worksheet.Cells[i, 5].GetValue<string>();
                            cb.Nota2 = sheet.Worksheet.Cells[i, 6].GetValue<string>();
                            cb.Nota3 = sheet.Worksheet.Cells[i, 7].GetValue<string>();
                            if (!string.IsNullOrEmpty(cb.Paterno))
                            {
                                cb.Paterno = cb.Paterno.Trim();
                            }
                            if (!string.IsNullOrEmpty(cb.Materno))
                            {
                                cb.Materno = cb.Materno.Trim();
                            }
                            if (!string.IsNullOrEmpty(cb.Nombre))
                            {
                                cb.Nombre = cb.Nombre.Trim();
                            }
                            estudiantes.Add(cb);
                        }
                        centralizadorDatos.Lista = estudiantes;
                        this.Presenter.LoadNotes(centralizadorDatos);
                    }
                }
                view.Message();
            }
            catch (Exception ex)
            {
                view.MessageError(ex.Message);
            }
        }
    }
}
