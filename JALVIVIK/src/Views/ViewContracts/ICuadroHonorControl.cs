/*
 * Control keyed by a Nivel that receives three write-only lists to display. Two hold CuadroHonor2
 * items and one holds CentralizadorHonor items.
 */
using System.Collections.Generic;
using JALVIVIK.Models.DataModels;
using JALVIVIK.Presentation.Presenters;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface ICuadroHonorControl
    {
        Nivel Nivel { get; set; }
        IList<CuadroHonor2> Paralelos { set; }
        IList<CuadroHonor2> Grados { set; }
        IList<CentralizadorHonor> General { set; }

        void SetController(CuadroHonorPresenter presnter);
    }
}
