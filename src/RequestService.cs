/*
 * Thin RestSharp wrapper with one shared client that takes absolute URLs. GET deserializes the
 * response body as T, and POST sends the body as JSON.
 */
using System.Threading.Tasks;
using RestSharp;

namespace TweetReaderX
{
    public class RequestService
    {
        private readonly RestClient _restClient = new RestClient();

        public Task<T> GetAsync<T>(string url) => _restClient.GetAsync<T>(new RestRequest(url));

        public Task PostAsync<T>(string url, T body) where T : class => _restClient.PostJsonAsync(url, body);

        public Task DeleteAsync(string url) => _restClient.DeleteAsync(new RestRequest(url));
    }
}
