/*
 * Declares reading the PageSettings for a given school year and upserting settings.
 */
namespace JALVIVIK.Models.Interfaces
{
    using JALVIVIK.Models.Interfaces;
    using JALVIVIK.Models.Models;
    interface IPageSettingsRepository
    {
        PageSettings Get(int school_year);
        void Upsert(PageSettings pageSettings);
    }
}
