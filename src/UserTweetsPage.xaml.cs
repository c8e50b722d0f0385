/*
 * Hosts a UserTweetsViewModel. The constructor adds two selector labels, "Tweets" and "Retweets",
 * which share the view model's SelectViewCommand and bind to its current-view flags, then sets the
 * binding context. OnAppearing attaches a tap handler that deselects the tapped tweet.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TweetReaderX
{
    public partial class UserTweetsPage : ContentPage
    {
        private bool _alreadyAppeared;

        public UserTweetsPage(UserTweetsViewModel userTweetsViewModel)
        {
            InitializeComponent();
            BuildTweetRetweetSelectorStackLayout();
            BindingContext = userTweetsViewModel;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // OnAppearing runs each time the page is shown. This flag keeps the ItemTapped handler
            // from being attached more than once.
            if (_alreadyAppeared)
                return;
            _alreadyAppeared = true;
            TweetListView.ItemTapped += (sender, e) =>
            {
                // The handler only acts when the sender is a ListView.
                if (!(sender is ListView list))
                    return;
                list.ClearSelection();
            };
        }

        private void BuildTweetRetweetSelectorStackLayout()
        {
            var label = Helper.BuildLabel(Command: nameof(UserTweetsViewModel.SelectViewCommand),
                                          Text: "Tweets", Bind: nameof(UserTweetsViewModel.IsTweetsCurrentView), Size: 20);
            ViewSelectorPlaceHolder.Children.Add(label);
            label = Helper.BuildLabel(Command: nameof(UserTweetsViewModel.SelectViewCommand),
                                      Text: "Retweets", Bind: nameof(UserTweetsViewModel.IsRetweetsCurrentView), Size: 20);
            ViewSelectorPlaceHolder.Children.Add(label);
            ViewSelectorPlaceHolder.BackgroundColor = Color.FromRgb(0, 150, 255);
        }
    }
}
