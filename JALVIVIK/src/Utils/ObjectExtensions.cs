/*
 * Reads a value from an object that may be null: obj.Return(o => o.x, fallback) gives o.x, or the
 * fallback when obj is null.
 */
using System;

namespace JALVIVIK.Presentation
{
    internal static class ObjectExtensions
    {
        public static TResult Return<TInput, TResult>(this TInput obj, Func<TInput, TResult> evaluator, TResult failureValue)
            where TInput : class
        {
            return obj == null ? failureValue : evaluator(obj);
        }
    }
}
