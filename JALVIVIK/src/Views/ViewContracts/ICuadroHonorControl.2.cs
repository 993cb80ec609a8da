/*
 * Control bound to CuadroHonorPresenter for one Nivel. It receives three write-only lists:
 * CuadroHonor2 for Paralelos and for Grados, and CentralizadorHonor for General.
 */
using System.Collections.Generic;

namespace JALVIVIK.Presentation.Views.ViewContracts
{
    using JALVIVIK.Models.DataModels;
    using Presenters;

    public interface ICuadroHonorControl
    {
        Nivel Nivel { get; set; }

        IList<CuadroHonor2> Paralelos { set; }
        IList<CuadroHonor2> Grados { set; }
        IList<CentralizadorHonor> General { set; }

        void SetController(CuadroHonorPresenter presenter);
    }
}
