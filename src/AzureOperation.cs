/*
 * Reaches the Azure service at "{endpoint}api/{apiPath}" through RequestService. A GET fetches
 * every saved UserTweet, a POST saves one, and a DELETE to that URL plus "/{tweetId}" removes one.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace TweetReaderX
{
    public class AzureOperation : IAzureOperation
    {
        private readonly RequestService _requestService;
        private readonly string _url;

        public AzureOperation(RequestService requestService, string endpoint, string apiPath)
        {
            _requestService = requestService;
            // No slash is inserted, so the endpoint must already end with one.
            _url = $"{endpoint}api/{apiPath}";
        }

        /// <summary>
        /// Every user's saved rows are fetched, and the filtering by ScreenName happens here on the
        /// client.
        /// </summary>
        public async Task<List<long>> GetSavedTweetIdsAsync(string screenName) =>
            (await _requestService.GetAsync<List<UserTweet>>(_url)).Where(x => x.ScreenName == screenName).Select(x => x.TweetId).ToList();

        public Task SaveTweetAsync(UserTweet userTweet) => _requestService.PostAsync(_url, userTweet);

        public Task DeleteTweetAsync(long tweetId) => _requestService.DeleteAsync($"{_url}/{tweetId}");
    }
}
