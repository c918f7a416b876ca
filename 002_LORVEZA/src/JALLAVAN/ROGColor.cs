/*
 * Color picker built on DashboardControl.ColorSelect that also lets its background be transparent.
 */
using System;
using System.Management;
using System.Windows.Forms;

namespace JALLAVAN
{
    public class ROGColor : DashboardControl.ColorSelect
    {
        public ROGColor()
        {
            // Without this style, WinForms rejects a BackColor whose alpha is below 255, such as
            // Color.Transparent.
            base.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        protected override void OnColorChanged(EventArgs e)
        {
            base.OnColorChanged(e);
        }
    }
}
