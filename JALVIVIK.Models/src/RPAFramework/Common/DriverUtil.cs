/*
 * Derives from DriverUtilities; its constructor and Test method have empty bodies.
 */
namespace JALVIVIK.Models.RPAFramework.Common
{
    public class DriverUtil : DriverUtilities
    {
        public DriverUtil() { 
        
        }


        public void Test() { 
        
        }
    }
}
