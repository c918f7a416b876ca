using System.Drawing;

namespace Common.Entity
{
    /// <summary>A news task from the news server.</summary>
    public class TaskEntity
    {
        public int TaskID { get; set; }
        public string title { get; set; }
        public string content { get; set; }
        public string linkUrl { get; set; }
        public string Base64Img { get; set; }
        public string TaskType { get; set; }
        public string creatTime { get; set; }
        public string MactchDriver { get; set; }
        public Image img { get; set; }
        public bool GetNews { get; set; }
    }
}
