using System.Collections;
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// The macro names the mouse reported, and the entries of the macro last read from it.
    /// </summary>
    public static class MacroNameList
    {
        public static List<MacroNameStruct> myMouseMacroName = new List<MacroNameStruct>();
        public static ArrayList myMouseMacroData = new ArrayList();
    }

    public struct MacroNameStruct
    {
        public int MacroID;
        public int PowerType;
        public int Size;
        public string Name;
    }
}
