// Stand-in for the outside control library LM.CLibrary.Controls, which can't be had:
// 001_Common only names this type as a field type.
using System.Windows.Forms;

namespace LM.CLibrary.Controls
{
    public class LMVScrollBar : VScrollBar
    {
    }
}
