/*
 * Holds each configured group's screen names and a UserData cache keyed by screen name. Unfollowed
 * names are removed in place and never restored, and a group's users are read from the cache.
 */
using System.Collections.Generic;
using System.Linq;

namespace TweetReaderX
{
    public class GroupUserManager
    {
        private readonly Dictionary<string, List<string>> _userNamesInLists =
            App.Settings.GroupModelList.ToDictionary(x => x.GroupName, x => x.ScreenNames.ToList());
        private readonly Dictionary<string, UserData> _userDataList = new Dictionary<string, UserData>();

        public void ResetUserDataList() => _userDataList.Clear();

        public void RemoveAnyUnfollowedUsers(IEnumerable<string> screenNames)
        {
            foreach (var userNames in _userNamesInLists.Values)
                userNames.RemoveAll(x => !screenNames.Contains(x));
        }

        public void AddToUserDataList(UserModel userModel) => _userDataList[userModel.ScreenName] = new UserData(userModel);

        /// <summary>
        /// The lookup is lazy: enumerating throws KeyNotFoundException for any listed name with no
        /// cached UserData.
        /// </summary>
        public IEnumerable<UserData> GetUserDataList(string groupName) =>
            _userNamesInLists[groupName].Select(x => _userDataList[x]);
    }
}
