/*
 * Finds the URL-like words in a text and asks the Bitly service for a short form of each one,
 * returning a map from each original word to its short URL. InitializeService must run first,
 * because the shared service field is null until then and every lookup before that returns an
 * empty map.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using BitlyDotNET.Implementations;
using WeldeDor.CoreClassExtensions;
using WeldeDor.Security;

namespace WeldeDor.UrlServices
{
    public static class ShorteningService
    {
        private static BitlyService bitlyService;
        public static void InitializeService(APIToken apiToken)
        {
            bitlyService= new BitlyService(apiToken.Key, apiToken.Secret);
        }

        public static Dictionary<string, string> ShortenAllOccuringUrls(string textWithUrls)
        {
            var shortenedUrl = new Dictionary<string, string>();
            // Without initialization, nothing is shortened and the empty map is returned.
            if (bitlyService == null)
            {
                Debug.WriteLine("Initialisieren Sie den BitlyService mit der statischen Methode 'InitializeService(APIToken)\' !");
                return shortenedUrl;
            }
            
            var words = textWithUrls.SplitIntoWords();
            var foundUrls = words.Where((word) => word.Contains("."));

            foreach (var foundUrl in foundUrls)
            {
                try
                {
                    var uri = new UriBuilder(foundUrl).Uri.ToString();
                    if(uri.Length<=21) continue;
                    try
                    {
                        // A repeated word makes Add throw after Shorten has run, and the inner
                        // catch logs that, so each URL appears once.
                        shortenedUrl.Add(foundUrl, bitlyService.Shorten(foundUrl));
                    }
                    catch (Exception ex)
                    {
                        Debug.WriteLine("BitlyService Fehler : " + ex.Message);
                    }
                }
                catch (Exception ex)
                {
                    Debug.WriteLine("UriBuilder Fehler : " + ex.Message);
                }
            }

            return shortenedUrl;
        }

    }
}
