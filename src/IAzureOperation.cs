/*
 * Contract for listing, saving and deleting a user's saved tweets, keyed by tweet id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TweetReaderX
{
    public interface IAzureOperation
    {
        Task<List<long>> GetSavedTweetIdsAsync(string screenName);
        Task SaveTweetAsync(UserTweet userTweet);
        Task DeleteTweetAsync(long tweetId);
    }
}
