using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TweetReaderX
{
    public partial class MainPage : ContentPage
    {
        private bool _alreadyAppeared = false;

        /// <summary>
        /// Groups must hold at least one entry, since the first group becomes the current one.
        /// </summary>
        public MainPage(MainPageViewModel mainPageViewModel)
        {
            InitializeComponent();

            // build group selector top stack layout
            BuildGroupSelectorStackLayout(mainPageViewModel);

            // initialize with first group
            mainPageViewModel.Initialize(mainPageViewModel.Groups[0].GroupName);

            // bind ViewModel to view
            BindingContext = mainPageViewModel;
        }

        // connect to items (users) in listview only once
        protected override void OnAppearing()
        {
            base.OnAppearing();

            // OnAppearing runs again whenever the page returns from a pushed page; without this
            // flag another ItemTapped handler would be added each time, and one tap would open
            // several user pages.
            if (!_alreadyAppeared)
            {
                _alreadyAppeared = true;
                MainPageViewModel mainPageViewModel = (MainPageViewModel)BindingContext;

                UserListView.ItemTapped += async (sender, e) =>
                {
                    // check internet reachable
                    if (!Helper.HasInternet())
                        return;

                    // de-select row state
                    ListView listView = sender as ListView;

                    if (listView != null)
                        listView.ClearSelection();

                    // get UserData from ViewModel
                    UserData userData = (UserData)e.Item;

                    // store UserModel in UserTweets...ViewModel
                    // and switch to UserTweets...ViewModel
                    UserTweetsViewModel userTweetsViewModel =
                        mainPageViewModel.SwitchUserTweetsViewModel(userData.UserModel);

                    // The page is pushed before loading so it shows while tweets load; binding and
                    // the saved-in-Azure pass then run in that order, after loading finishes.
                    await Navigation.PushAsync(new UserTweetsPage(userTweetsViewModel));

                    // load all tweets of the user
                    await userTweetsViewModel.LoadAllUserTweetsAsync();

                    // bind result (TweetData collection) to view
                    userTweetsViewModel.BindCurrentView();

                    // update savedInAzureFlags and rebind again
                    await userTweetsViewModel.SetSavedInAzureFlagForTweetModelListAndRebindAsync();
                };
            }
        }

        // create group selector top stack layout
        private void BuildGroupSelectorStackLayout(MainPageViewModel mainPageViewModel)
        {
            for (int i = 0; i < mainPageViewModel.Groups.Length; ++i)
            {
                string name = mainPageViewModel.Groups[i].GroupShortName;
                
                // The binding path uses the loop index, so each label follows the group at that
                // array position.
                Label label = Helper.BuildLabel(
                    "SelectGroupCommand",
                    mainPageViewModel.Groups[i].GroupName,
                    $"Groups[{i}].IsCurrentGroup",
                    name, i==0 ? 20 : 10);

                GroupSelectorPlaceHolder.Children.Add(label);

            }

            GroupSelectorPlaceHolder.BackgroundColor = Color.FromRgb(0, 150, 255);
        }
    }
}
