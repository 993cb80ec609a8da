/*
 * Gives derived API clients a single process-wide HttpClient and a GET helper. The helper fails on
 * non-success status codes and deserializes the JSON body. When the response's content headers
 * match a decoded name and value, it first gzip-inflates the body.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace JALVIVIK.Packages.WebManager.Clients;

public abstract class BaseHttpClient
{
    #region Fields

    private static IWebProxy? _proxy;

    /// <summary>
    /// The proxy is read only once, when Value is first taken. Later Proxy assignments do not reach
    /// the existing client, so set Proxy before any derived client touches HttpClient.
    /// </summary>
    private static readonly Lazy<HttpClient> _httpClient = new(() => {
        var httpClientHandler = new HttpClientHandler();
        httpClientHandler.Proxy = _proxy;

        return new HttpClient(httpClientHandler);
    });

    #endregion

    #region Constructors

    protected BaseHttpClient() : base()
    {
    }

    #endregion

    #region Properties

    protected static HttpClient HttpClient => _httpClient.Value;

    public static IWebProxy? Proxy
    {
        get => _proxy;
        set => _proxy = value;
    }

    #endregion

    #region Methods

    protected static async Task<TResult> GetResultAsync<TResult>(string url) where TResult : class
    {
        var httpResponseMessage = await HttpClient.GetAsync(url);
        // A non-success status throws HttpRequestException here, so no body is read or parsed.
        httpResponseMessage.EnsureSuccessStatusCode();

        // The header name and the accepted value both come from decoded tokens. The value
        // comparison ignores case, and only this branch decompresses the bytes before UTF-8
        // decoding.
        if (httpResponseMessage.Content.Headers.TryGetValues(StringDecoder.GetString(-153402284), out var encodings) &&
            encodings.Any((string e) => e.Equals(StringDecoder.GetString(-153402301), StringComparison.OrdinalIgnoreCase)))
        {
            var compressedBytes = await httpResponseMessage.Content.ReadAsByteArrayAsync();
            var uncompressedBytes = GzipDecompressor.Decompress(compressedBytes);
            var value = Encoding.UTF8.GetString(uncompressedBytes);

            return JsonConvert.DeserializeObject<TResult>(value)!;
        }

        return JsonConvert.DeserializeObject<TResult>(await httpResponseMessage.Content.ReadAsStringAsync())!;
    }
    #endregion
}
