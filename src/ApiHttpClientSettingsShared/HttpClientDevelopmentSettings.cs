/*
 * Holds HTTP client defaults, a 256000-byte response buffer cap and a 40-second timeout, plus a
 * helper that blanks a URI's format slot.
 */
using System;
namespace ApiHttpClientSettingsShared
{
    public class HttpClientDevelopmentSettings
    {
        public long MaxResponseContentBufferSize = 256000;
        public TimeSpan Timeout = new TimeSpan(0, 0, 40);

        public HttpClientDevelopmentSettings()
        {
        }

        /// <summary>
        /// Fills a {0} placeholder with an empty string and returns a URI without placeholders
        /// unchanged. A URI with other unescaped braces, such as {1}, throws FormatException.
        /// </summary>
        public string HttpClentFormattingUri(string uri)
        {
            string _EndpointFormatting = string.Format(uri, string.Empty);
            return _EndpointFormatting;
        }
    }

}
