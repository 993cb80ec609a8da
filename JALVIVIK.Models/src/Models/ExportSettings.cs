/*
 * Holds a progress count with a total and a message, plus the supported paper sizes.
 */
namespace JALVIVIK.Models.Models
{
  public struct ProgressInfo
  {
    public int Current;
    public int Total;
    public string Message;
  }

  public enum PaperKind
  {
    Custom,
    Letter,
    Legal,
  }
}
