using System.Windows.Forms.Design;
using System.ComponentModel;

namespace Common
{
    /// <summary>
    /// Defines the designer for a ScrollbarControl.
    /// </summary>
    internal class ScrollbarControlDesigner : ControlDesigner
    {
        #region Properties
        /// <summary>
        /// Gets a value that indicates the selection
        /// rules for this control at design time.
        /// </summary>
        public override SelectionRules SelectionRules
        {
            get
            {
                // These base rules are returned unchanged only when the component has no AutoSize
                // property.
                SelectionRules rules = base.SelectionRules;
                PropertyDescriptor autoSizeProp =
                    TypeDescriptor.GetProperties(Component)["AutoSize"];

                if (autoSizeProp != null)
                {
                    // The cast expects a bool; any other value type throws InvalidCastException.
                    bool autoSize = (bool)autoSizeProp.GetValue(Component);

                    // With AutoSize on, only the top and bottom handles remain. The result
                    // replaces the base rules instead of adding to them.
                    if (autoSize)
                    {
                        // Exclude size grip handles if the AutoSize property
                        // is set to true.
                        rules =
							SelectionRules.Moveable |
							SelectionRules.Visible |
							SelectionRules.TopSizeable |
							SelectionRules.BottomSizeable;
                    }
                    else
                    {
                        // With AutoSize off, all four edges can be resized.
                        rules =
							SelectionRules.Moveable |
							SelectionRules.Visible |
							SelectionRules.TopSizeable |
							SelectionRules.BottomSizeable |
							SelectionRules.LeftSizeable |
							SelectionRules.RightSizeable;
                    }
                }

                return rules;
            }
        }
        #endregion
    }
}
