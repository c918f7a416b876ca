/*
 * Tab control that at run time answers TCM_ADJUSTRECT itself, skipping the native handling, while
 * the designer keeps the normal behaviour.
 */
using System;
using System.Windows.Forms;
using System.Security.Permissions;
namespace Common
{
    public class TabControlEx : TabControl
    {
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x1328 && !DesignMode)//TCM_ADJUSTRECT: hide the tab strip at run time
            {
                m.Result = (IntPtr)1;
                
            }
            else
            {
                base.WndProc(ref m);
            }
        }
    }
}
