/*
 * Lists pivot-table render choices: measure direction, header kind, and output placed above or
 * below.
 */
namespace JALVIVIK.Models.PivotTableRender
{
  public enum MeasureArrangementType
  {
    Horisontal,
    Vertical,
  }

  public enum HeaderType
  {
    Row,
    Column,
  }

  public enum OutputPosition
  {
    Above,
    Below,
  }
}
