/*
 * Drives the main page: the constructor wires a Twitter client, an Azure operation and one shared
 * UserTweetsViewModel, and builds the group list from settings. Initialize and the refresh command
 * both go through RefreshFollowedUserList. It authenticates once, reloads the followed users into
 * the GroupUserManager and then hands off to UpdateGroupAndUserDataList, which filters and sorts
 * the list for one group. The two methods share _loginUser and _currentGroupName. Clearing
 * _loginUser forces a fresh login on the next online refresh, and clearing _currentGroupName
 * forces the group list to be rebuilt.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

using Xamarin.Forms;

using TweetReaderX.TwitterAccess;


namespace TweetReaderX
{
    public class MainPageViewModel : BaseModel
    {
        private UserEntity _loginUser;
        private GroupUserManager _groupUserManager;
        private UserTweetsViewModel _userTweetsViewModel;

        private TwitterHttpClient _twitterHttpClient;
        private string _currentGroupName;

        public string LoginUserInfo { get; private set; } = "Login user not authenticated";
        /// <summary>
        /// Hides one fixed substring of the configured endpoint behind "***" before it is shown.
        /// </summary>
        public string AzureServiceEndpoint => "Azure Service: " + App.Settings.AzureServiceEndpoint.Replace("tweetreaderazureservice", "***");
        public string AzureServiceWebsiteUrl => App.Settings.AzureServiceWebsiteUrl;
        public string UsageInfo => "Tips: Tap Google Chrome icon to open the tweet in browser. Tap Cloud icon to save or unsave the tweet in Azure Service. Azure Website link will display saved tweets.";
        public string AuthorInfo => "Created by developer@example.com";

        public Group[] Groups { get; }
        public ICommand SelectGroupCommand { get; }
        public ICommand RefreshUserDataListCommand { get; }

        private bool _isRefreshing;
        public bool IsRefreshing 
        { 
            get => _isRefreshing;
            set => SetProperty(ref _isRefreshing, value);
        }

        public bool IsUserDataListEmpty => UserDataListEmptyMessage.IsNotBlank();
        private string _userDataListEmptyMessage;
        public string UserDataListEmptyMessage
        {
            get => _userDataListEmptyMessage;
            set
            {
                SetProperty(ref _userDataListEmptyMessage, value);
                // IsUserDataListEmpty is computed from the message and has no setter of its own,
                // so its change is announced here.
                OnPropertyChanged(nameof(IsUserDataListEmpty));
            }
        }

        private ObservableCollection<UserData> _userDataList;
        public ObservableCollection<UserData> UserDataList
        {
            get => _userDataList;
            set => SetProperty(ref _userDataList, value);
        }
        public ICommand OpenUrlCommand { get; }

        public string RefreshUserTweetsRetweetsTime { get; set; }

        public MainPageViewModel()
        {
            _twitterHttpClient = new TwitterHttpClient(App.Settings.TwitterCreds);
            IAzureOperation azureOperation = new AzureOperation(new RequestService(), App.Settings.AzureServiceEndpoint, GetAzureServiceApiPath(App.Settings.TwitterCreds.ScreenName));
            _userTweetsViewModel = new UserTweetsViewModel(_twitterHttpClient, azureOperation);
            _groupUserManager = new GroupUserManager();

            OpenUrlCommand = new Command<string>(url => Xamarin.Essentials.Browser.OpenAsync(url));

            SelectGroupCommand = new Command<string>(UpdateGroupAndUserDataList);

            RefreshUserDataListCommand = new Command(() =>
            {
                // The refresh runs synchronously between these two assignments, so IsRefreshing is
                // false again as soon as the command returns.
                IsRefreshing = true;
                RefreshFollowedUserList(_currentGroupName);
                IsRefreshing = false;
            });

            //setup Groups
            Groups = App.Settings.GroupModelList.Select(x => new Group(x.GroupName, x.GroupShortName)).ToArray();
        }

        public void Initialize(string groupName)
        {
            RefreshFollowedUserList(groupName);
        }

        /// <summary>
        /// The same UserTweetsViewModel instance is reused for every user; each call replaces its
        /// user model and returns it.
        /// </summary>
        public UserTweetsViewModel SwitchUserTweetsViewModel(UserModel userModel)
        {
            _userTweetsViewModel.ResetUserModel(userModel);
            return _userTweetsViewModel;
        }

        private string GetAzureServiceApiPath(string screenName)
        {
            // Returns "UserTweetDemos" for either of two listed screen names, compared
            // case-insensitively, and "UserTweets" for any other name.
            return (screenName.Equals("TweetReaderXam", StringComparison.InvariantCultureIgnoreCase) ||
                    screenName.Equals("TweetTesterNET", StringComparison.InvariantCultureIgnoreCase)) ? 
                        "UserTweetDemos" : "UserTweets";
        }

        private void RefreshFollowedUserList(string groupName)
        {
            if (!Helper.HasInternet())
            {
                // Going offline drops the login user, so the next online refresh calls
                // GetAuthenticatedUser again.
                _loginUser = null;
                UserDataList = new ObservableCollection<UserData>();
                SetUserDataListEmptyMessage(false);
                return;
            }

            if (_loginUser == null)
            {
                _loginUser = _twitterHttpClient.GetAuthenticatedUser();
                _currentGroupName = null; // need to load the groupName, since loginUser is initially null 
            }

            if (_loginUser != null)
            {
                _userTweetsViewModel.LoginUserScreenName = _loginUser.ScreenName;
                LoginUserInfo = $"Login:  @{_loginUser.ScreenName}";
                // The manager's list is cleared before the fresh followed-user list is added back.
                _groupUserManager.ResetUserDataList();
                var userEntityList = _twitterHttpClient.GetFollowedUsers(_loginUser.Id);

                // After this function, all users in groupUserManager are users that have been followed; 
                _groupUserManager.RemoveAnyUnfollowedUsers(userEntityList.Select(x => x.ScreenName)); // i.e. removing unfollowed users from _userNamesInLists

                foreach (var userEntity in userEntityList)
                {
                    var userModel = new UserModel(userEntity);
                    _groupUserManager.AddToUserDataList(userModel);
                }

                // Forces UpdateGroupAndUserDataList past its same-group check, so the reloaded
                // users appear even when groupName is unchanged.
                _currentGroupName = null;
                UpdateGroupAndUserDataList(groupName);
            }

            // Runs after any reload. If login failed, the message reports that before it looks at
            // UserDataList.
            SetUserDataListEmptyMessage(true);
        }

        private void UpdateGroupAndUserDataList(string groupName)
        {
            if (!Helper.HasInternet())
            {
                _loginUser = null;
                UserDataList = new ObservableCollection<UserData>();
                // Clearing the current group means the next online call rebuilds the list even for
                // the same group name.
                _currentGroupName = null;
                return;
            }

            // Selecting the group that is already shown does nothing, so the list is not rebuilt.
            if (groupName != _currentGroupName)
            {
                foreach (var group in Groups)
                    group.IsCurrentGroup = group.GroupName == groupName;

                // With the null-conditional operator, an entry without a UserModel sorts with a
                // null key, which the default string comparer places first.
                var userDataList = _groupUserManager.GetUserDataList(groupName).OrderBy(x => x.UserModel?.UserName); // UserModel may be null
                UserDataList = new ObservableCollection<UserData>(userDataList);
                _currentGroupName = groupName;
            }
        }

        private void SetUserDataListEmptyMessage(bool hasInternet)
        {
            // The checks run in priority order: no internet, then failed login, then an empty
            // list. Only when none applies is the message cleared, and IsUserDataListEmpty then
            // becomes false.
            if (!hasInternet)
                UserDataListEmptyMessage = $"No Internet connection: network connectivity ({Xamarin.Essentials.Connectivity.NetworkAccess})";
            else if (_loginUser == null)
                UserDataListEmptyMessage = "Twitter login failed";
            else if (UserDataList.IsEmpty())
                UserDataListEmptyMessage = "Failed to load followed user list";
            else
                UserDataListEmptyMessage = string.Empty;
        }
    }
}
