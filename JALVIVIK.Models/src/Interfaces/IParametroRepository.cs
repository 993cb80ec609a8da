/*
 * Declares keyless get and update of a Parametro, plus an ExistProperty check.
 */
namespace JALVIVIK.Models.Interfaces
{
    using JALVIVIK.Models.DataModels;
    interface IParametroRepository
    {
        Parametro Get();
        void Update(Parametro funciones);
        bool ExistProperty();
    }
}
