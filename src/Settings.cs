/*
 * Shape of the embedded Settings.json, which App deserializes once. System.Text.Json matches
 * property names case-sensitively by default, so the JSON keys must use this exact casing.
 */
using System.Collections.Generic;
using TweetReaderX.TwitterAccess;

namespace TweetReaderX
{
    public class Settings
    {
        public TwitterCreds TwitterCreds { get; set; }
        public string AzureServiceEndpoint { get; set; }
        public string AzureServiceWebsiteUrl { get; set; }
        public List<GroupModel> GroupModelList { get; set; }
    }

    public class GroupModel
    {
        public string GroupName { get; set; }
        public string GroupShortName { get; set; }
        public List<string> ScreenNames { get; set; }
    }
}
