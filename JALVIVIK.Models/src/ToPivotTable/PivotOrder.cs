/*
 * Sort direction used for pivot ordering, either ascending or descending.
 */
namespace JALVIVIK.Models.ToPivotTable
{
  public enum PivotOrder
  {
    Ascending,
    Descending,
  }
}
