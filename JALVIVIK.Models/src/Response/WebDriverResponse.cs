/*
 * Holds a message string and a version string. Both start null and are read and written through
 * their public properties.
 */
namespace JALVIVIK.Models.Response
{
    public class WebDriverResponse
    {
        private string message;

        private string version;

        public WebDriverResponse()
        {
        }

        public string Message
        {
            set { message = value; }
            get { return message; }
        }

        public string Version
        {
            set { version = value; }
            get { return version; }
        }
    }
}
