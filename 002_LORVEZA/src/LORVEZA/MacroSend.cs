/*
 * A plain value holder for a macro's identifier, size, type, name and data list.
 */
#define DEBUG
using System.Windows.Forms;

namespace LORVEZA
{
    public struct MacroSend
    {
        public string ID;
        public string size;
        public string type;
        public System.Collections.ArrayList _mydata;
        public string name;
    }

   

}
