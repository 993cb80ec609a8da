/*
 * Contract for saving and deleting RegistroInicial records and for fetching one by course subject
 * and period.
 */
using JALVIVIK.Models.DataModels;

namespace JALVIVIK.Models.Interfaces
{
    public interface IRegistroInicialRepository
    {
        bool Delete(RegistroInicial model);

        int DeleteByIdCursoMateria(int id);

        int DeleteByIdCurso(int id);
        
        RegistroInicial Get(int cursoMateria, int periodo);

        void Insert(RegistroInicial model);
    }
}
