/*
 * A status option with an integer Value, zero by default, and description.
 */
namespace JALVIVIK.Models.DataModels
{
    public class Estado
    {
        public int Value { get; set; } = 0;
        public string Description { get; set; }
    }
}
