/*
 * Describes one pivot measure: a property name, an optional getter that maps an item to a decimal,
 * and an aggregate that folds a sequence of decimals into one value. The default aggregate sums.
 * The static Sum, Count, Average, Max and Min factories swap in other folds, and each of them
 * returns 0 for an empty sequence. Build makes one default summing measure per name, with no
 * getter.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JALVIVIK.Models.ToPivotTable
{
    public class PivotMeasure<T>
    {
        private string propertyName;
        private Func<T, decimal> value_getter;
        /// <summary>
        /// An empty sequence gives 0; for example, {2, 3} gives 5.
        /// </summary>
        private Func<IEnumerable<decimal>, decimal> aggregate__ = items => items.Any() ? items.Sum() : 0;

        public PivotMeasure(string propertyName, Func<T, decimal> valueGetter = null)
        {
            this.set_propertyName(propertyName);
            ValueGetter = valueGetter;
        }

        public static List<PivotMeasure<T>> Build(params string[] PropertyNames)
            => PropertyNames.Select(p => new PivotMeasure<T>(p)).ToList();
        
        public static PivotMeasure<T> Sum(string propertyName, Func<T, decimal> valueGetter = null) =>
            new PivotMeasure<T>(propertyName, valueGetter) { aggregate = items => items.Any() ? items.Sum() : 0 };

        /// <summary>
        /// Counts the items and ignores their values, so {5, 5, 7} gives 3.
        /// </summary>
        public static PivotMeasure<T> Count(string propertyName, Func<T, decimal> valueGetter = null) =>
            new PivotMeasure<T>(propertyName, valueGetter) { aggregate = items => items.Any() ? items.Count() : 0 };

        /// <summary>
        /// On an empty decimal sequence, Average, Max and Min throw InvalidOperationException, so
        /// the Any guard is what lets an empty group yield 0. For example, {2, 4} averages to 3.
        /// </summary>
        public static PivotMeasure<T> Average(string propertyName, Func<T, decimal> valueGetter = null) =>
            new PivotMeasure<T>(propertyName, valueGetter) { aggregate = items => items.Any() ? items.Average() : 0 };

        public static PivotMeasure<T> Max(string propertyName, Func<T, decimal> valueGetter = null) =>
            new PivotMeasure<T>(propertyName, valueGetter) { aggregate = items => items.Any() ? items.Max() : 0 };
        
        public static PivotMeasure<T> Min(string propertyName, Func<T, decimal> valueGetter = null) =>
            new PivotMeasure<T>(propertyName, valueGetter) { aggregate = items => items.Any() ? items.Min() : 0 };

        public string PropertyName
        {
            get
            {
                return this.propertyName;
            }
        }
        private void set_propertyName(string propertyName)
        {
            this.propertyName = propertyName;
        }

        /// <summary>
        /// The getter stays null when none is passed to the constructor; being internal, it can be
        /// changed only from inside this assembly.
        /// </summary>
        internal Func<T, decimal> ValueGetter { 
            get
            {
                return value_getter;
            }
            set {
                value_getter = value;
            }
        }
        
        /// <summary>
        /// The setter is protected, so only this class, such as the factories' object initializers,
        /// and its subclasses can replace the fold.
        /// </summary>
        public Func<IEnumerable<decimal>, decimal> aggregate {
            get
            {
                return aggregate__;
            }
            protected set
            {
                aggregate__ = value;
            }
        }
    }
}
