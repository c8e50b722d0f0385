/*
 * Row wrappers for list bindings. TweetData picks the cloud icon file from IsSavedInAzure each
 * time the icon is read.
 */
namespace TweetReaderX
{
    public class UserData
    {
        public UserData(UserModel userModel) => UserModel = userModel;

        public UserModel UserModel { get; }
    }

    public class TweetData
    {
        public TweetData(TweetModel tweetModel) => TweetModel = tweetModel;

        public TweetModel TweetModel { get; }
        public string CloudIcon => TweetModel.IsSavedInAzure ? "cloud_saved.png" : "cloud.png";
    }
}
