/*
 * Signs every request to the Twitter REST API with OAuth 1.0a from TwitterCreds and resolves each
 * path against BaseUrl. The Execute calls return a failed response rather than throwing. A missing
 * body gives null for the user lookup and an empty list for followed users and timelines.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using RestSharp;
using RestSharp.Authenticators;

namespace TweetReaderX.TwitterAccess
{
    public class TwitterHttpClient
    {
        private readonly RestClient _restClient;

        public TwitterHttpClient(TwitterCreds twitterCreds)
        {
            _restClient = new RestClient(new RestClientOptions(twitterCreds.BaseUrl)
            {
                Authenticator = OAuth1Authenticator.ForProtectedResource(
                    twitterCreds.ConsumerKey, twitterCreds.ConsumerSecret, twitterCreds.AccessToken, twitterCreds.AccessTokenSecret)
            });
        }

        public UserEntity GetAuthenticatedUser() =>
            _restClient.ExecuteGet<UserEntity>(new RestRequest("account/verify_credentials.json")).Data;

        /// <summary>
        /// Only the first page of friends/list is requested, since no cursor is passed or followed.
        /// </summary>
        public List<UserEntity> GetFollowedUsers(long userId) =>
            _restClient.ExecuteGet<UserListEntity>(new RestRequest("friends/list.json").AddQueryParameter("user_id", userId))
                .Data?.Users ?? new List<UserEntity>();

        public async Task<List<TweetEntity>> GetUserTimelineAsync(string screenName) =>
            (await _restClient.ExecuteGetAsync<List<TweetEntity>>(new RestRequest("statuses/user_timeline.json")
                .AddQueryParameter("screen_name", screenName))).Data ?? new List<TweetEntity>();
    }
}
