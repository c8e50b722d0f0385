/*
 * A group with fixed names. IsCurrentGroup goes through BaseModel, so a binding on it is notified
 * only when the value really changes.
 */
namespace TweetReaderX
{
    public class Group : BaseModel
    {
        public Group(string groupName, string groupShortName)
        {
            GroupName = groupName;
            GroupShortName = groupShortName;
        }

        public string GroupName { get; }
        public string GroupShortName { get; }

        private bool _isCurrentGroup;
        public bool IsCurrentGroup
        {
            get => _isCurrentGroup;
            set => SetProperty(ref _isCurrentGroup, value);
        }
    }
}
