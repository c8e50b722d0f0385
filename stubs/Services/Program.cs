// Stand-in on localhost for the Twitter API 1.1 (answers from twitter.json) and the Azure service (saves in memory).
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

var twitter = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "twitter.json")));
JsonNode User(JsonNode screenName) => twitter["users"].AsArray().FirstOrDefault(x => (string)x["screen_name"] == (string)screenName);
var saved = new List<JsonNode>();
AppContext.SetData("follows", twitter["follows"]["1"]);

var app = WebApplication.Create(args);
// Only the oauth_token value selects the user and the signature goes unchecked, while the Twitter
// API rejects badly signed requests.
app.MapGet("/1.1/account/verify_credentials.json", (HttpRequest request) =>
    User(twitter["tokens"][Regex.Match($"{request.Headers.Authorization}", "oauth_token=\"(.*?)\"").Groups[1].Value]) is { } user
        ? Results.Ok(user) : Results.Unauthorized());
app.MapGet("/1.1/friends/list.json", (string user_id) => new { users = twitter["follows"][user_id].AsArray().Select(User) });
app.MapGet("/1.1/statuses/user_timeline.json", (string screen_name) =>
    twitter["tweets"].AsArray().Where(x => (string)x["user"]["screen_name"] == screen_name));
app.MapGet("/{service}/api/{apiPath}", () => saved);
app.MapPost("/{service}/api/{apiPath}", (JsonObject userTweet) => saved.Add(userTweet));
app.MapDelete("/{service}/api/{apiPath}/{tweetId}", (long tweetId) => saved.RemoveAll(x => (long)x["tweetId"] == tweetId));
app.Run("http://localhost:5080");
