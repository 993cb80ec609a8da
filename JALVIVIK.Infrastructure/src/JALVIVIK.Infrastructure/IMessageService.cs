/*
 * Messages a window shows its user; ServiceMessage implements it.
 */
namespace JALVIVIK.Infrastructure
{
    public interface IMessageService
    {
        void ShowMessage(string message);

        void ShowError(string message);

        void ShowMessageOpen(string message);
    }
}
