/*
 * Row stored by the Azure service: ScreenName is the user who saved it, and TweetScreenName is the
 * tweet's author.
 */
namespace TweetReaderX
{
    public class UserTweet
    {
        public string ScreenName { get; set; }
        public long TweetId { get; set; }
        public string TweetScreenName { get; set; }
        public string Text { get; set; }
        public string Url { get; set; }
    }
}
