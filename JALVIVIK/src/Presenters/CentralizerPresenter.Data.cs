/*
 * The save and discard part of the term centralizer presenter, which the book presenter calls on
 * each of its pages: SaveData2 stores the page's centralizer table as a NoteTable record under its
 * AppBook name, the way the other pages of the book store theirs, and RemoveData2 drops the edits
 * made since the table was last loaded or saved. The portal pages the SIGED tasks open are the
 * ones the student page opens.
 */
using System;
using System.IO;
using JALVIVIK.Models;
using JALVIVIK.Models.DataModels;

namespace JALVIVIK.Presentation.Presenters
{
    public partial class CentralizerPresenter
    {
        private static readonly string urlCGA = Constants.webpath_main;
        private static readonly string urlCGG = Constants.webpath_sesiones;
        private static readonly string urlCI = Constants.webpath_academico_inscritos;

        /// <summary>
        /// Does nothing when the book has no centralizer table for this course and period; a
        /// failure is shown to the user and the table keeps its edits.
        /// </summary>
        public void SaveData2()
        {
            if (dataTable == null)
            {
                return;
            }
            try
            {
                using (var writer = new StringWriter())
                {
                    dataTable.WriteXml(writer);
                    RepositoryFactory.GetNoteTableRepository().Insert(new NoteTable
                    {
                        Id = dataTable.TableName,
                        Level = 4,
                        Type = "Centralizador",
                        Data = writer.ToString()
                    });
                }
                // The saved state becomes the one a later discard goes back to.
                dataTable.AcceptChanges();
                view.MessageService.ShowMessage(Properties.Localization.DataSaved);
            }
            catch (Exception ex)
            {
                view.MessageService.ShowMessage(ex.Message);
            }
        }

        public void RemoveData2()
        {
            dataTable?.RejectChanges();
        }
    }
}
