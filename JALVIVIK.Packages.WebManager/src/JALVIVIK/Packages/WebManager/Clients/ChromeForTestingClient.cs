/*
 * Fetches version listings from a fixed base address through the shared client. Each method passes
 * a different decoded relative path to the base JSON helper.
 */
using System.Threading.Tasks;
using JALVIVIK.Packages.WebManager.Models.Chrome;

namespace JALVIVIK.Packages.WebManager.Clients;
public class ChromeForTestingClient : BaseHttpClient
{
    #region Fields

    private static readonly string _baseAddress = StringDecoder.GetString(-153401396);


    #endregion

    #region Constructors

    /// <summary>
    /// Runs once, before first use of this type. Because HttpClient is shared, this creates the
    /// lazy client and sets BaseAddress for every BaseHttpClient subclass.
    /// </summary>
    static ChromeForTestingClient()
    {
        HttpClient.BaseAddress = new System.Uri(_baseAddress);
    }

    
    public ChromeForTestingClient(
    ) : base()
    {
    }
    #endregion

    #region Methods

    public async Task<ChromeVersions> GetKnownGoodVersionsWithDownloads()
    {
        return await GetResultAsync<ChromeVersions>(StringDecoder.GetString(-153402323));
    }

    public async Task<ChromeVersions> GetLastKnownGoodVersions()
    {
        return await GetResultAsync<ChromeVersions>(StringDecoder.GetString(-153402349));
    }
    #endregion
}
