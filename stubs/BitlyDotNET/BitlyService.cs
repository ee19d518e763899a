// Stand-in for the BitlyDotNET client of the Bitly URL shortening service, which no registry
// serves and which can't be reached here. It does the service's work in memory: every new long
// URL gets a short link of its own, and the same long URL gets the same link again. Any login and
// API key are taken.
using System.Collections.Generic;

namespace BitlyDotNET.Implementations
{
    public class BitlyService
    {
        private const string SHORT_URL_PREFIX = "http://bit.ly/";
        private readonly Dictionary<string, string> shortUrls = new Dictionary<string, string>();

        public BitlyService(string login, string apiKey)
        {
        }

        /// <summary>
        /// Returns the short link of longUrl, at most 20 characters long.
        /// </summary>
        public string Shorten(string longUrl)
        {
            lock (shortUrls)
            {
                string shortUrl;
                if (!shortUrls.TryGetValue(longUrl, out shortUrl))
                {
                    shortUrl = SHORT_URL_PREFIX + (shortUrls.Count + 1).ToString("x");
                    shortUrls.Add(longUrl, shortUrl);
                }
                return shortUrl;
            }
        }
    }
}
