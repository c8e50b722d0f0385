/*
 * Keeps just the display name and screen name of a Twitter user.
 */
using TweetReaderX.TwitterAccess;

namespace TweetReaderX
{
    public class UserModel
    {
        public UserModel(UserEntity userEntity)
        {
            UserName = userEntity.Name;
            ScreenName = userEntity.ScreenName;
        }

        public string UserName { get; }
        public string ScreenName { get; }
    }
}
