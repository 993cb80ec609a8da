/*
 * Preview form whose only added member is a read-write file path.
 */
namespace JALVIVIK.Presentation.Views.ViewContracts
{
    public interface IPreviewView : IBaseView
    {
        string PathFile { get; set; }
    }
}
