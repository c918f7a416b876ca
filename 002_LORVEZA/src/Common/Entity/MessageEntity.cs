namespace Common.Entity
{
    /// <summary>A stored news message, as the message list shows it.</summary>
    public class MessageEntity
    {
        public string MessageID { get; set; }
        public string MessageType { get; set; }
        public string MessageTitle { get; set; }
        public string MessageContent { get; set; }
        public string ReceviceTime { get; set; }
        public string MessageUrl { get; set; }
        public string MessageBase64Img { get; set; }
    }
}
