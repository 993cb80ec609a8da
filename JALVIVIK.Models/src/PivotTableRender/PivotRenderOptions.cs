/*
 * Keeps per-column settings for rendering totals on a pivot axis. The indexer hands out one
 * mutable option object per column, created with defaults on first access, and callers set its
 * properties in place.
 */
using System.Collections.Generic;

namespace JALVIVIK.Models.PivotTableRender
{
    public class PivotAxisHeaderRenderOptions<T>
    {
          /// <summary>
          /// Keys are matched by PivotColumn&lt;T&gt;'s own equality.
          /// </summary>
          private Dictionary<JALVIVIK.Models.ToPivotTable.PivotColumn<T>, PivotAxisRenderOption> _dict = new Dictionary<Models.ToPivotTable.PivotColumn<T>, PivotAxisRenderOption>();

          public PivotAxisRenderOption this[JALVIVIK.Models.ToPivotTable.PivotColumn<T> index]
          {
              get
              {
                  // First access stores a fresh option, so later reads for the same column return
                  // that instance and keep any changes made through it.
                  if (!_dict.ContainsKey(index))
                  {
                      _dict.Add(index, new PivotAxisRenderOption() { TotalCssClass = "", TotalTitle = ""  });
                  }
                  return _dict[index];
              }
          }
    }

    public class PivotAxisRenderOption
    {
     
        /// <summary>
        /// By default no total is rendered, the class and title are empty, and the total goes
        /// Below.
        /// </summary>
        private bool _renderTotal;
        private string _totalCssClass  = "";
        private string _totalTitle = "";
        private OutputPosition _totalPosition = OutputPosition.Below;
        public bool RenderTotal
        {
            get
            {
                return _renderTotal;
            }
            set
            {
                _renderTotal = value;
            }
        }
        public string TotalCssClass
        {
            get
            {
                return _totalCssClass;
            }
            set
            {
                _totalCssClass = value;
            }
        }
        public string TotalTitle
        {
            get
            {
                return _totalTitle;
            }
            set
            {
                _totalTitle = value;
            }
        }

        public OutputPosition TotalPosition
        {
            get
            {
                return _totalPosition;
            }
            set
            {
                _totalPosition = value;
            }
        }
    }
}
