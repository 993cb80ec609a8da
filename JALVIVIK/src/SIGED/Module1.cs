/*
 * Holds a private static Initialize method whose body is empty.
 */
namespace JALVIVIK.Presentation.SIGED
{
    internal class Module1
    {
        
        private static void Initialize()
        {
        }
    }
}
