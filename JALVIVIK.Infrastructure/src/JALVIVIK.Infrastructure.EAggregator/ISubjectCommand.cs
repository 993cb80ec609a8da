/*
 * Contract of SubjectCommand: register command clients, then enable or disable them by name.
 */
using JALVIVIK.Presentation.Commands.SubjectCommand;

namespace JALVIVIK.Infrastructure.EAggregator
{
    public interface ISubjectCommand
    {
        void RegisterClient(ObserverCommand client);

        void UpdateClient(string name, bool enabled);
    }
}
