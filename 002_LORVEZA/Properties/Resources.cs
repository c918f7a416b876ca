using System.Drawing;

namespace LORVEZA.Properties
{
    /// <summary>
    /// The images of Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("LORVEZA.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static Bitmap LED { get { return (Bitmap)ResourceManager.GetObject("LED"); } }
        internal static Bitmap LOGO_G { get { return (Bitmap)ResourceManager.GetObject("LOGO_G"); } }
        internal static Bitmap LinkOne { get { return (Bitmap)ResourceManager.GetObject("LinkOne"); } }
        internal static Bitmap LinkTwo { get { return (Bitmap)ResourceManager.GetObject("LinkTwo"); } }
        internal static Bitmap LittleBtn1 { get { return (Bitmap)ResourceManager.GetObject("LittleBtn1"); } }
        internal static Bitmap LittleBtned1 { get { return (Bitmap)ResourceManager.GetObject("LittleBtned1"); } }
        internal static Bitmap LittleBtning1 { get { return (Bitmap)ResourceManager.GetObject("LittleBtning1"); } }
        internal static Bitmap LookMessage1 { get { return (Bitmap)ResourceManager.GetObject("LookMessage1"); } }
        internal static Bitmap LookMessage2 { get { return (Bitmap)ResourceManager.GetObject("LookMessage2"); } }
        internal static Bitmap MessageMain { get { return (Bitmap)ResourceManager.GetObject("MessageMain"); } }
        internal static Bitmap MouseClickHover { get { return (Bitmap)ResourceManager.GetObject("MouseClickHover"); } }
        internal static Bitmap MouseClickNoraml { get { return (Bitmap)ResourceManager.GetObject("MouseClickNoraml"); } }
        internal static Bitmap ROGLighting { get { return (Bitmap)ResourceManager.GetObject("ROGLighting"); } }
        internal static Bitmap Tick_blue { get { return (Bitmap)ResourceManager.GetObject("Tick_blue"); } }
        internal static Bitmap Tick_green { get { return (Bitmap)ResourceManager.GetObject("Tick_green"); } }
        internal static Bitmap Tick_red { get { return (Bitmap)ResourceManager.GetObject("Tick_red"); } }
        internal static Bitmap _1 { get { return (Bitmap)ResourceManager.GetObject("_1"); } }
        internal static Bitmap _2 { get { return (Bitmap)ResourceManager.GetObject("_2"); } }
        internal static Bitmap _3 { get { return (Bitmap)ResourceManager.GetObject("_3"); } }
        internal static Bitmap bu05 { get { return (Bitmap)ResourceManager.GetObject("bu05"); } }
        internal static Bitmap bu05_1 { get { return (Bitmap)ResourceManager.GetObject("bu05_1"); } }
        internal static Bitmap bu20_1 { get { return (Bitmap)ResourceManager.GetObject("bu20_1"); } }
        internal static Bitmap bu20_2 { get { return (Bitmap)ResourceManager.GetObject("bu20_2"); } }
        internal static Bitmap bu20_3 { get { return (Bitmap)ResourceManager.GetObject("bu20_3"); } }
        internal static Bitmap bu21_1 { get { return (Bitmap)ResourceManager.GetObject("bu21_1"); } }
        internal static Bitmap bu21_2 { get { return (Bitmap)ResourceManager.GetObject("bu21_2"); } }
        internal static Bitmap bu21_3 { get { return (Bitmap)ResourceManager.GetObject("bu21_3"); } }
        internal static Bitmap closeNormal2 { get { return (Bitmap)ResourceManager.GetObject("closeNormal2"); } }
        internal static Bitmap closePoint1 { get { return (Bitmap)ResourceManager.GetObject("closePoint1"); } }
        internal static Bitmap closePoint3 { get { return (Bitmap)ResourceManager.GetObject("closePoint3"); } }
        internal static Bitmap hsz00 { get { return (Bitmap)ResourceManager.GetObject("hsz00"); } }
        internal static Bitmap hsz08 { get { return (Bitmap)ResourceManager.GetObject("hsz08"); } }
        internal static Bitmap hsz09 { get { return (Bitmap)ResourceManager.GetObject("hsz09"); } }
        internal static Bitmap hsz10 { get { return (Bitmap)ResourceManager.GetObject("hsz10"); } }
        internal static Bitmap pzwj02_01 { get { return (Bitmap)ResourceManager.GetObject("pzwj02_01"); } }
        internal static Bitmap pzwj02_02 { get { return (Bitmap)ResourceManager.GetObject("pzwj02_02"); } }
        internal static Bitmap pzwj02_03 { get { return (Bitmap)ResourceManager.GetObject("pzwj02_03"); } }
        internal static Bitmap pzwj02_04 { get { return (Bitmap)ResourceManager.GetObject("pzwj02_04"); } }
        internal static Bitmap pzwj02_05 { get { return (Bitmap)ResourceManager.GetObject("pzwj02_05"); } }
        internal static Bitmap pzwj02_06 { get { return (Bitmap)ResourceManager.GetObject("pzwj02_06"); } }
        internal static Bitmap pzwj02_07 { get { return (Bitmap)ResourceManager.GetObject("pzwj02_07"); } }
        internal static Bitmap pzwj02_08 { get { return (Bitmap)ResourceManager.GetObject("pzwj02_08"); } }
        internal static Bitmap pzwj02_09 { get { return (Bitmap)ResourceManager.GetObject("pzwj02_09"); } }
        internal static Bitmap pzwj02_10 { get { return (Bitmap)ResourceManager.GetObject("pzwj02_10"); } }
        internal static Bitmap pzwj13 { get { return (Bitmap)ResourceManager.GetObject("pzwj13"); } }
        internal static Bitmap pzwj14 { get { return (Bitmap)ResourceManager.GetObject("pzwj14"); } }
        internal static Bitmap qtsz02 { get { return (Bitmap)ResourceManager.GetObject("qtsz02"); } }
        internal static Bitmap taskForm1 { get { return (Bitmap)ResourceManager.GetObject("taskForm1"); } }
        internal static Bitmap 色标 { get { return (Bitmap)ResourceManager.GetObject("色标"); } }
    }
}
