/*
 * Flattens a timeline entry for display. For a retweet, the id, author and text come from the
 * retweeted tweet, so Url points at the original. IsSavedInAzure is set later.
 */
using TweetReaderX.TwitterAccess;

namespace TweetReaderX
{
    public class TweetModel
    {
        public TweetModel(TweetEntity tweetEntity)
        {
            var tweet = tweetEntity.RetweetedStatus ?? tweetEntity;
            Id = tweet.Id;
            ScreenName = tweet.User.ScreenName;
            Text = tweet.Text;
            IsRetweet = tweetEntity.RetweetedStatus != null;
        }

        public long Id { get; }
        public string ScreenName { get; }
        public string Text { get; }
        public bool IsRetweet { get; }
        public string Url => $"https://twitter.com/{ScreenName}/status/{Id}";
        public bool IsSavedInAzure { get; set; }
    }
}
