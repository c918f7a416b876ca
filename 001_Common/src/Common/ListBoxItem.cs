using System.Drawing;

namespace Common
{
    /// <summary>
    /// One row of the owner-drawn lists: a profile, a macro or a macro entry.
    /// </summary>
    public class ListBoxItem
    {
        public string Title = "";
        public string Num = "";
        public int Time;
        public Image ItemImage;
        public int EventType;
        public byte KeyValue;
        public int MacroID;
        public bool CheckImage;
        public bool IsNew;
    }
}
