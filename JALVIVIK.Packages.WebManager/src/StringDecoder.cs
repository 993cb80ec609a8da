/*
 * Caches token-to-string results in a thread-safe dictionary. A hit returns the cached string, and
 * a miss defers to the two-argument overload.
 */
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;

internal static partial class StringDecoder
{
    private static readonly ConcurrentDictionary<int, string> _values = new();

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static string GetString(int token)
    {
        if (_values.TryGetValue(token, out var value)) return value;

        return GetString(token, true);
    }
}
