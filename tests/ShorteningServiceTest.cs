/*
 * Checks that no URL is shortened before the static service gets a token, and that afterwards each
 * distinct URL in the text gets its own short link.
 */
using System.Linq;
using WeldeDor.Security;
using WeldeDor.UrlServices;
using Xunit;

public class ShorteningServiceTest
{
    [Fact]
    public void ShortensEachLongUrlOnceAfterInitialization()
    {
        const string text = "See http://msdn.microsoft.com/en-us and www.dotnetpro.de/newsgroups/ThreadList.aspx?groupId=15, "
                          + "not www.bing.com nor http://[1.2 nor plain words, again http://msdn.microsoft.com/en-us";

        Assert.Empty(ShorteningService.ShortenAllOccuringUrls(text));

        ShorteningService.InitializeService(new APIToken { Key = "login", Secret = "api-key" });
        var shortened = ShorteningService.ShortenAllOccuringUrls(text);

        // The repeated first URL yields one key; the bare host and the bracketed address yield
        // none.
        Assert.Equal(new[] { "http://msdn.microsoft.com/en-us", "www.dotnetpro.de/newsgroups/ThreadList.aspx?groupId=15" }, shortened.Keys);
        Assert.All(shortened.Values, shortUrl => Assert.True(shortUrl.StartsWith("http://bit.ly/") && shortUrl.Length <= 20));
        Assert.Equal(2, shortened.Values.Distinct().Count());
    }
}
