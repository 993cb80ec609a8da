/*
 * Defines a pivot measure built from other measures. It keeps the given child measures and a
 * function that folds an array of decimals into one value. Its own per-item getter yields zero for
 * every item, so raw item values carry nothing here; the constructor's function is what combines
 * decimals.
 */
using System;

namespace JALVIVIK.Models.ToPivotTable
{
    public class ComplexPivotMeasure<T> : PivotMeasure<T>
    {
        PivotMeasure<T>[] measures_;

        Func<decimal[], decimal> values_aggregate_ = (x) => 0;

        /// <summary>
        /// The aggregate function and the child measures are stored as passed. When the caller
        /// passes an array rather than separate arguments, that same array becomes the measures
        /// array.
        /// </summary>
        public ComplexPivotMeasure(string propertyName, Func<decimal[], decimal> aggregate_function, params PivotMeasure<T>[] measures) 
            : base(propertyName, val => Decimal.Zero) /* no raw-values for the complex measure */
        {
            this.values_aggregate = aggregate_function;

            SetMeasures(measures);
        }

        public PivotMeasure<T>[] measures
        {
            get
            {
                return measures_;
            }
        }
        private void SetMeasures(PivotMeasure<T>[] value)
        {
            this.measures_ = value;
        }

        public Func<decimal[], decimal> values_aggregate
        {
            get
            {
                return this.values_aggregate_;
            }
            protected set
            {
                this.values_aggregate_ = value;
            }
        }
    }
}
