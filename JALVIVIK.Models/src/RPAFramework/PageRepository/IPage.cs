namespace JALVIVIK.Models.RPAFramework.PageRepository
{
    /// <summary>
    /// Marks a page object of the portal automation.
    /// </summary>
    public interface IPage
    {
    }
}
