/*
 * View model for one user's tweet page. ResetUserModel must come first: it sets the user, empties
 * the tweets and selects the Tweets view. LoadAllUserTweetsAsync then fetches the timeline, and
 * SetSavedInAzureFlagForTweetModelListAndRebindAsync marks saved tweets. Each rebind replaces
 * TweetDataList with a new collection filtered by the current view.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using TweetReaderX.TwitterAccess;

namespace TweetReaderX
{
    public class UserTweetsViewModel : BaseModel
    {
        private readonly TwitterHttpClient _twitterHttpClient;
        private readonly IAzureOperation _azureOperation;
        private UserModel _userModel;
        private List<TweetModel> _tweetModelList;
        private string _currentView;

        public UserTweetsViewModel(TwitterHttpClient twitterHttpClient, IAzureOperation azureOperation)
        {
            _twitterHttpClient = twitterHttpClient;
            _azureOperation = azureOperation;

            SelectViewCommand = new Command<string>(SelectView);

            OpenTweetCommand = new Command<TweetData>(tweetData => Browser.OpenAsync(tweetData.TweetModel.Url));

            // Deletes by id, or posts a UserTweet owned by LoginUserScreenName, and then flips the
            // local flag. If the call throws, the flag is left as it was. The rebind builds new
            // rows because CloudIcon raises no change notification.
            SaveOrDeleteTweetCommand = new Command<TweetData>(async tweetData =>
            {
                var tweet = tweetData.TweetModel;
                if (tweet.IsSavedInAzure)
                    await _azureOperation.DeleteTweetAsync(tweet.Id);
                else
                    await _azureOperation.SaveTweetAsync(new UserTweet { ScreenName = LoginUserScreenName, TweetId = tweet.Id,
                                                                         TweetScreenName = tweet.ScreenName, Text = tweet.Text, Url = tweet.Url });
                tweet.IsSavedInAzure = !tweet.IsSavedInAzure;
                BindCurrentView();
            });
        }

        public string LoginUserScreenName { get; set; }
        public string UserName => _userModel.UserName;
        public ICommand SelectViewCommand { get; }
        public ICommand OpenTweetCommand { get; }
        public ICommand SaveOrDeleteTweetCommand { get; }
        /// <summary>
        /// Exactly one of these is true once a view is selected; before ResetUserModel, both are
        /// false.
        /// </summary>
        public bool IsTweetsCurrentView => _currentView == "Tweets";
        public bool IsRetweetsCurrentView => _currentView == "Retweets";

        private ObservableCollection<TweetData> _tweetDataList;
        public ObservableCollection<TweetData> TweetDataList
        {
            get => _tweetDataList;
            set => SetProperty(ref _tweetDataList, value);
        }

        public void ResetUserModel(UserModel userModel)
        {
            _userModel = userModel;
            _tweetModelList = new List<TweetModel>();
            SelectView("Tweets");
        }

        public async Task LoadAllUserTweetsAsync() =>
            _tweetModelList = (await _twitterHttpClient.GetUserTimelineAsync(_userModel.ScreenName)).Select(x => new TweetModel(x)).ToList();

        /// <summary>
        /// Keeps tweets whose IsRetweet equals IsRetweetsCurrentView. For example, a timeline of 3
        /// tweets and 2 retweets gives 3 rows in Tweets view and 2 in Retweets view.
        /// </summary>
        public void BindCurrentView() =>
            TweetDataList = new ObservableCollection<TweetData>(_tweetModelList.Where(x => x.IsRetweet == IsRetweetsCurrentView).Select(x => new TweetData(x)));

        public async Task SetSavedInAzureFlagForTweetModelListAndRebindAsync()
        {
            var savedTweetIds = await _azureOperation.GetSavedTweetIdsAsync(LoginUserScreenName);
            // Overwrites the flag both ways, so a tweet no longer saved in the service is cleared
            // as well.
            _tweetModelList.ForEach(x => x.IsSavedInAzure = savedTweetIds.Contains(x.Id));
            BindCurrentView();
        }

        /// <summary>
        /// Notifies both flags so their bindings update, then rebinds the list.
        /// </summary>
        private void SelectView(string view)
        {
            _currentView = view;
            OnPropertyChanged(nameof(IsTweetsCurrentView));
            OnPropertyChanged(nameof(IsRetweetsCurrentView));
            BindCurrentView();
        }
    }
}
