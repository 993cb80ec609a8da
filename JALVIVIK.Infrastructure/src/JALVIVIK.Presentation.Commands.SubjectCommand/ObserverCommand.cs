using System;
using System.Reflection;

namespace JALVIVIK.Presentation.Commands.SubjectCommand
{
    /// <summary>
    /// A command client: a control or tool item (anything with an Enabled property) registered
    /// under a command name, enabled or disabled through ISubjectCommand.UpdateClient.
    /// </summary>
    public class ObserverCommand
    {
        private readonly object _client;
        private readonly PropertyInfo _enabled;

        public ObserverCommand(object client, string name)
        {
            _client = client;
            Name = name;
            _enabled = client.GetType().GetProperty("Enabled", typeof(bool));
            if (_enabled == null || !_enabled.CanWrite)
            {
                throw new ArgumentException(client.GetType().Name + " has no settable Enabled property.", nameof(client));
            }
        }

        public string Name { get; }

        public void Update(bool enabled)
        {
            _enabled.SetValue(_client, enabled, null);
        }
    }
}
