using System.Drawing;

namespace Common
{
    /// <summary>
    /// The images of Resource1.resx.
    /// </summary>
    internal class Resource1
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("Common.Resource1", typeof(Resource1).Assembly);
                return resourceMan;
            }
        }

        internal static Bitmap ADComBoxHover { get { return (Bitmap)ResourceManager.GetObject("ADComBoxHover"); } }
        internal static Bitmap ADComBoxNoraml { get { return (Bitmap)ResourceManager.GetObject("ADComBoxNoraml"); } }
        internal static Bitmap BtnComboBoxDark { get { return (Bitmap)ResourceManager.GetObject("BtnComboBoxDark"); } }
        internal static Bitmap BtnComboBoxLight { get { return (Bitmap)ResourceManager.GetObject("BtnComboBoxLight"); } }
        internal static Bitmap MyComBoxHover { get { return (Bitmap)ResourceManager.GetObject("MyComBoxHover"); } }
        internal static Bitmap MyComboxExNoraml { get { return (Bitmap)ResourceManager.GetObject("MyComboxExNoraml"); } }
        internal static Bitmap hsz06 { get { return (Bitmap)ResourceManager.GetObject("hsz06"); } }
        internal static Bitmap pzwj08 { get { return (Bitmap)ResourceManager.GetObject("pzwj08"); } }
    }
}
