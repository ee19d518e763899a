/*
 * Reads the embedded credentials resource and expects its first line as the key and its second as
 * the secret.
 */
using twitter.security;
using Xunit;

public class TokenTest
{
    [Fact]
    public void ReadsTheShippedBitlyCredentials()
    {
        var token = Token.ReadFromRessource(typeof(Token).Assembly, "TwitterUI.bitly.credentials.txt");

        Assert.Equal("bitly-login", token.Key);
        Assert.Equal("bitly-api-key", token.Secret);
    }
}
