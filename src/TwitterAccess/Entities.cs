/*
 * JSON shapes of Twitter API responses. The snake_case fields screen_name and retweeted_status are
 * mapped by attribute, while the other fields rely on the serializer's name matching.
 * RetweetedStatus is null for an ordinary tweet.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace TweetReaderX.TwitterAccess
{
    public class UserEntity
    {
        public long Id { get; set; }
        [JsonPropertyName("screen_name")]
        public string ScreenName { get; set; }
        public string Name { get; set; }
    }

    public class UserListEntity
    {
        public List<UserEntity> Users { get; set; }
    }

    public class TweetEntity
    {
        public long Id { get; set; }
        public string Text { get; set; }
        public UserEntity User { get; set; }
        [JsonPropertyName("retweeted_status")]
        public TweetEntity RetweetedStatus { get; set; }
    }
}
