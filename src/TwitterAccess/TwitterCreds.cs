/*
 * OAuth 1.0a keys, the API base URL and a screen name, all read from Settings.json.
 */
namespace TweetReaderX.TwitterAccess
{
    public class TwitterCreds
    {
        public string BaseUrl { get; set; }
        public string ConsumerKey { get; set; }
        public string ConsumerSecret { get; set; }
        public string AccessToken { get; set; }
        public string AccessTokenSecret { get; set; }
        public string ScreenName { get; set; }
    }
}
