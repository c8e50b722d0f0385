/*
 * End-to-end tests. The static constructor starts the Services program in the background and polls
 * port 5080 every 100 ms until it accepts a connection. It then redirects console output into
 * Browser, so URLs passed to Browser.OpenAsync, which writes to the console, can be asserted. Each
 * test drives a new Phone by tap text and checks the drawn screen.
 */
using System.Net.Sockets;
using System.Reflection;
using TweetReaderX;
using Xamarin.Essentials;
using Xunit;

public class AppTests
{
    private static readonly StringWriter Browser = new();

    static AppTests()
    {
        Task.Run(() => Assembly.Load("Services").EntryPoint.Invoke(null, [new string[0]]));
        for (var listening = false; !listening; Thread.Sleep(100))
            try { using (new TcpClient("localhost", 5080)) listening = true; } catch (SocketException) { }
        Console.SetOut(Browser);
    }

    [Fact]
    public void MainPageListsGroupByNameAndInfoShowsLogin()
    {
        var phone = new Phone();
        Assert.EndsWith("*Dev*  Cloud\n(refresh)\n1.  CSharp Daily  @csharp_daily\n2.  Dot Net News  @dotnet_news", phone.Screen());
        // This is the live JSON array of user 1's follow list, shared through AppContext. Removing
        // its first name and refreshing drops that user from the group, and the name is added back
        // afterwards for later tests.
        dynamic follows = AppContext.GetData("follows");
        follows.RemoveAt(0);
        Assert.DoesNotContain("@dotnet_news", phone.Tap("refresh"));
        follows.Add("dotnet_news");
        Assert.EndsWith("*Cloud*\n(refresh)\n1.  Azure Tips  @azure_tips", phone.Tap("Cloud"));
        Assert.Contains("@reader_demo\nAzure Service: http://localhost:5080/***/", phone.Tap("Info"));
    }

    [Fact]
    public void EmptyListSaysWhy()
    {
        var phone = new Phone();
        Connectivity.NetworkAccess = NetworkAccess.None;
        Assert.EndsWith("No Internet connection: network connectivity (None)\n(refresh)", phone.Tap("refresh"));
        Connectivity.NetworkAccess = NetworkAccess.Internet;
        Assert.EndsWith("@dotnet_news", phone.Tap("refresh"));
        // An unknown token makes verify_credentials answer 401, so a new Phone shows the login
        // failure; the token is restored afterwards.
        App.Settings.TwitterCreds.AccessToken = "refused";
        Assert.EndsWith("Twitter login failed\n(refresh)", new Phone().Screen());
        App.Settings.TwitterCreds.AccessToken = "1-reader-token";
    }

    [Fact]
    public void UserPageShowsTweetsOrRetweetsAndOpensTweet()
    {
        var phone = new Phone();
        // Tapping row 2 opens that user's page. Image buttons are drawn as the file name plus the
        // row number, and later taps use that text.
        Assert.EndsWith("(back)\nDot Net News\n*Tweets*  Retweets\n1.  Forms 5 is out  [chrome.png 1]  [cloud.png 1]", phone.Tap("2"));
        phone.Tap("chrome.png 1");
        Assert.EndsWith("https://twitter.com/dotnet_news/status/21\n", Browser.ToString());
        Assert.EndsWith("*Retweets*\n1.  Use Key Vault  [chrome.png 1]  [cloud.png 1]", phone.Tap("Retweets"));
    }

    [Fact]
    public void CloudSavesAndUnsavesAndWebsiteOpens()
    {
        var phone = new Phone();
        phone.Tap("Azure Website");
        Assert.EndsWith("http://localhost:5080/tweetreaderazureservice/api/UserTweets\n", Browser.ToString());
        phone.Tap("1");
        phone.Tap("cloud.png 1");
        phone.Tap("back");
        // Reopening the user reloads the flags from the service, so the saved icon shows that the
        // POST reached it.
        Assert.EndsWith("[cloud_saved.png 1]", phone.Tap("1"));
        Assert.EndsWith("[cloud.png 1]", phone.Tap("cloud_saved.png 1"));
    }
}
