/*
 * Dialog contract for moving students: the course list and source name are written in, and only
 * the chosen destination is read back.
 */
using System.Collections.Generic;
using JALVIVIK.Infrastructure;
using JALVIVIK.Models.DataModels;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface IStudentTransferView : IDialogView
    {
        IList<Curso> Cursos { set; }
        string SourceCourse { set; }
        Curso DestinationCourse { get; }
    }
}
