/*
 * Holds a single text value, Sie, in a plain get/set property.
 */
namespace JALVIVIK.Models.RPAFramework.Models
{
    public class RolSession
    {
        string sie;

        public RolSession()
        {
        }

        public string Sie
        {
            get { return sie; }
            set { sie = value; }
        }

    }
}
