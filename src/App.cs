/*
 * Builds the root page as tabs: the Users tab wraps MainPage in a NavigationPage, and InfoPage
 * shares the same MainPageViewModel. Settings is read once, from the embedded Settings.json
 * resource.
 */
using System.Text.Json;
using Xamarin.Forms;

namespace TweetReaderX
{
    public class App : Application
    {
        public static Settings Settings { get; } =
            JsonSerializer.Deserialize<Settings>(typeof(App).Assembly.GetManifestResourceStream("TweetReaderX.Settings.json"));

        public App()
        {
            var mainPageViewModel = new MainPageViewModel();
            MainPage = new TabbedPage
            {
                Children =
                {
                    new NavigationPage(new MainPage(mainPageViewModel)) { Title = "Users" },
                    new InfoPage(mainPageViewModel)
                }
            };
        }
    }
}
