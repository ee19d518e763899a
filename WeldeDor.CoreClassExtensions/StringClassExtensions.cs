using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace WeldeDor.CoreClassExtensions
{
    /// <remarks>
    /// The class provided in this file is simple string extensions.
    /// </remarks>
    public static class StringClassExtensions
    {
        /// <summary>
        /// The pattern used to perform simple words splitting.
        /// </summary>
        private const string WORD_SPLIT_PATTERN = @"((\b[^\s]+\b)((?<=\.\w).)?)";

        /// <summary>
        /// Split a string into words.
        /// </summary>
        /// <param name="strToSplit">The string to be split.</param>
        /// <returns>The words that the string was split into.</returns>
        public static IEnumerable<string> SplitIntoWords(this string strToSplit)
        {
            // Each match is a run of non-space characters trimmed to word boundaries, so
            // "(hello)," yields "hello". A trailing dot is kept only after a dot and a word
            // character, so "e.g." stays whole. A null string throws ArgumentNullException, and an
            // empty one yields no words.
            return Regex.Matches(strToSplit,
                             WORD_SPLIT_PATTERN).Cast<Match>().Select(word => word.ToString());
        }

        /// <summary>
        /// Returns the number of words that exist in a given string.
        /// </summary>
        /// <param name="strToCount">The string to count the number of words that exist.</param>
        /// <returns>The number of words that exist in a given string.</returns>
        public static int CountWords(this string strToCount)
        {
            // This uses the same pattern as SplitIntoWords, so the count always equals the number
            // of words it returns.
            return Regex.Matches(strToCount, WORD_SPLIT_PATTERN).Count;
        }
    }
}
