/*
 * Extends IPage with IsCorrectPage, a boolean check made on the page.
 */
namespace JALVIVIK.Models.RPAFramework.PageRepository
{
  using JALVIVIK.Models.Enums;

  public interface IPostLoginPage : IPage
  {
    bool IsCorrectPage();
  }
}
