// The other half of StringDecoder: the hidden strings are not decoded here (see the README); each
// token is returned as its own text and kept for the next call.
internal static partial class StringDecoder
{
    internal static string GetString(int token, bool cache)
    {
        var value = token.ToString();
        if (cache) _values[token] = value;
        return value;
    }
}
