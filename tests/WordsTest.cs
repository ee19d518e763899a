/*
 * Checks that splitting drops surrounding punctuation but keeps inner dots and whole URLs, and
 * that empty text gives no words.
 */
using WeldeDor.CoreClassExtensions;
using Xunit;

public class WordsTest
{
    [Fact]
    public void SplitsTextIntoWordsAndCountsThem()
    {
        const string text = "Hello, (world)! Links e.g. http://www.example.com/path?x=1 work.";

        Assert.Equal(new[] { "Hello", "world", "Links", "e.g.", "http://www.example.com/path?x=1", "work" }, text.SplitIntoWords());
        Assert.Equal(6, text.CountWords());
        Assert.Empty("".SplitIntoWords());
        Assert.Equal(0, "".CountWords());
    }
}
