/*
 * Preview view whose PathFile names the file to show.
 */
namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface IPreviewView : IBaseView
    {
        string PathFile { get; set; }
    }
}
