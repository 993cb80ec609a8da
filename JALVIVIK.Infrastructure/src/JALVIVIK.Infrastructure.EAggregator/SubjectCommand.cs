using System.Collections.Generic;
using JALVIVIK.Presentation.Commands.SubjectCommand;

namespace JALVIVIK.Infrastructure.EAggregator
{
    /// <summary>
    /// Keeps the command clients (buttons, menu items) the main window registers, and lets a page
    /// enable or disable them by command name without knowing the controls.
    /// </summary>
    public class SubjectCommand : ISubjectCommand
    {
        private readonly List<ObserverCommand> _clients = new List<ObserverCommand>();

        public void RegisterClient(ObserverCommand client)
        {
            _clients.Add(client);
        }

        /// <summary>
        /// Every client registered under the name follows; a name nobody registered changes
        /// nothing.
        /// </summary>
        public void UpdateClient(string name, bool enabled)
        {
            foreach (ObserverCommand client in _clients)
            {
                if (client.Name == name)
                {
                    client.Update(enabled);
                }
            }
        }
    }
}
