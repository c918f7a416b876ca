/*
 * Holds static keycode data for two keyboard layouts, chosen by an isType value. InitCode supplies
 * a 128-entry byte table for a layout, and FindCode fills a shared dictionary from keycode to
 * display label. CodeToIndex returns a keycode's position in keycode_table. InitCode does not
 * store the table itself: the caller passes the array to fill. CodeToIndex reads only
 * keycode_table, so that field must be assigned, for example by passing it by ref to InitCode,
 * before any lookup.
 */
using System;
using System.Collections.Generic;

namespace MG400BLL
{
    public   class KeyCodeIndex
    {
        /// <summary>
        /// ROWS × COLUMNS is 8 × 16 = 128, which equals the number of entries in each table that
        /// InitCode builds.
        /// </summary>
        private static Byte ROWS = 8;
        private static Byte COLUMNS = 16;

        // table of keycodes, where keycode(x, y) = keycode_table[ROWS * x + y]
        public static Byte[] keycode_table;

        // value of a code for a "reserved" key in the keycode_tables
        private static Byte RES = 0;

        // base of the key indices - increment to avoid overloading key code 0 (MR).
        private static Byte KEY_INDEX_BASE = 1;

        // special key codes
        private static Byte MR = 0;
        /// <summary>
        /// 0xac is also a key in the isType 0 label set, where FindCode labels it "Win".
        /// </summary>
        private static Byte WIN_LK = 0xac;

        /// <summary>
        /// Maps a keycode to the text shown for that key. FindCode only adds to it and never clears
        /// it, so it holds the entries of every FindCode call made so far in the process.
        /// </summary>
        public static Dictionary<int, string> myDictionary = new Dictionary<int, string>();

        /// <summary>
        /// isType 0 selects the first layout, and every other value, negative ones included,
        /// selects the second. Each call points the ref parameter at a newly allocated array, so an
        /// array obtained from an earlier call keeps its contents. Reserved slots hold RES, which
        /// is 0.
        /// </summary>
        public static void InitCode(ref Byte[] data, int isType)
        {
            if (isType == 0)
            {
                // Written as 16 lines of 8, so under the indexing formula on keycode_table, line x
                // (from 0) and column y give keycode(x, y). For example, the first entry, 0x38, is
                // keycode(0, 0) at index 0, and the RES beside it is at index 1.
                data = new Byte[]
                {
                    0x38,   RES,    0x4b,   0x48,   0x47,   0x45,    0x0f,   0x08,   
                    RES,    0x8b,   0xb1,   0x39,   RES,    0x3f,    0x3b,  0x28,    
                    0x37,   0x0b,   0x4c,   0x4a,   0x46,   0x44,   0x2a,   0x1a,    
                    0x36,   0x4e,   0x27,   0x32,    RES,   0x43,   0x0d,   0x14,    
                    RES,    0x33,   0x24,   0x4d,   0x1c,   0x40,   0x35,   0x2b,    
                    0x11,   0x49,   0x25,   0x2f,   0x18,   0x41,    0x2d,    0x16,    
                    RES,  0x34,   0x26,   0x30,   0x0c,   0x42,   0x2e,   0x07,    
                    0xb7,   0xb0,   0x13,   0x0e,  0x29,   0x12,   0x3d,   0x04,    
                    0x89,   0x59,   0x5c,   0x5f,   0x53,    RES,   0x10,   0x05,   
                    RES,    0xb4,    RES,    0xb6,   0x20,   0x06,   0x1e,   0x1d,   
                    0x62,   0x5a,   0x5d,   0x60,    0x54,   0x8a,   0x22,   0x19,   
                    0x63,   0x5b,   0x5e,   0x61,    0x55,    0x88,   0x23,   0x15,   
                    RES,    0x58,    RES,    0x57,   0x56,   0x87,   0x3c,   0x17,  
                    RES,    RES,    RES,    RES,    0xb3,    RES,   0x21,   0x2c,  
                    RES,    0xb2,   0xb5,  0x3e,   0x3a,   0x09,   0x1f,   0x1b,   
                    0x4f,    RES,    RES,    0x51,   0x50,   0x52,   0x0a,  0x65
                };
            }
            else
            {
                // Also 128 entries, but the source lines are not all eight long (one has nine, the
                // last has seven). Line and column here therefore do not map directly to x and y;
                // count entries from the start instead.
                data = new Byte[]
                {  
                     RES,    0x53,   0x4b,   0x30,   0x54,   0x60,   0x55,    RES,    
                    RES,   0x48,   0x4a,   0x2f,   0x32,   0x5f,   0x61,   0x5b,    
                    RES,   0x47,   0x49,   0x13,   0x28,   0x4e,    RES,   0x5a,    
                    RES,   0x46,   0x2a,   0x12,   0x34,   0x4d,   0x57,   0x59,   
                    0x89,   0x45,   0x2e,   0x0c,   0x33,   0x4c,   0x5e,   0x52,    
                    RES,   0x44,   0x2d,   0x18,   0x0f,   0xb5,   0x5d,    RES,   
                    RES,    0x43,   0x27,   0x1c,   0x0e,   0x38,   0x5c,    RES,    
                    RES,   0x42,   0x26,   0x17,   0x0d,   0x37,    RES,    RES,    
                     0x3a,   0x41,   0x25,   0x15,   0x0b,   0x36,   0x87,   0x63,   
                    0x29,   0x40,   0x24,   0x08,   0x0a,   0x10,    RES,   0x58,    
                    RES,   0x3f,   0x23,   0x1a,   0x09,   0x11,   0x50,    RES,    
                     RES,    0x3e,   0x22,   0x14,   0x07,   0x05,   0xb4,    RES,   
                     RES,    0x3d,   0x21,  0x2b,   0x16,   0x19,   0x65,   0x51,   
                     RES,    0x3c,   0x20,   0x39,   0x04,   0x06,   0xb6,  0x4f,   0x8a,    
                     0x3b,   0x1f,   0xb1,   0x1d,   0x1b,   0x88,   0x62,   0x8b,    
                    0x35,   0x1e,   0xb0,   0xb3,   0xb2,  0x2c,   0x56
                };
            }
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException for a key already present. A second call without
        /// clearing myDictionary first therefore fails at its first Add, whatever isType or
        /// language it is given. lan must equal "English" exactly (ordinal, case-sensitive) to get
        /// the LCtrl/LShift/LAlt/RShift/RAlt/RCtrl labels; any other value, including null, gives
        /// the labels written with 左 and 右.
        /// </summary>
        public static void FindCode(int isType, string lan)
        {
            // Same split as InitCode: 0 versus every other value.
            if (isType == 0)
            {
                myDictionary.Add(0x35, "半/全");
                myDictionary.Add(0x3b, "F2");
                myDictionary.Add(0x3c, "F3");
                myDictionary.Add(0x3d, "F4");
                myDictionary.Add(0x3e, "F5");
                myDictionary.Add(0x3f, "F6");
                myDictionary.Add(0x40, "F7");
                myDictionary.Add(0x41, "F8");
                myDictionary.Add(0x42, "F9");
                myDictionary.Add(0x43, "F10");
                myDictionary.Add(0x44, "F11");
                myDictionary.Add(0x45, "F12");
                myDictionary.Add(0x46, "Print");
                myDictionary.Add(0x47, "Scroll");
                myDictionary.Add(0x48, "Pause");
                myDictionary.Add(0x53, "Num");
                myDictionary.Add(0x1e, "1");
                myDictionary.Add(0x1f, "2");
                myDictionary.Add(0x20, "3");
                myDictionary.Add(0x21, "4");
                myDictionary.Add(0x22, "5");
                myDictionary.Add(0x23, "6");
                myDictionary.Add(0x24, "7");
                myDictionary.Add(0x25, "8");
                myDictionary.Add(0x26, "9");
                myDictionary.Add(0x27, "0");
                myDictionary.Add(0x2d, "-");
                myDictionary.Add(0x2e, "^");
                myDictionary.Add(0x2a, "Back");
                myDictionary.Add(0x49, "Insert");
                myDictionary.Add(0x4a, "Home");
                myDictionary.Add(0x4b, "Pg_Up");
                // The six codes 0xb0, 0xb1, 0xb2, 0xb4, 0xb5 and 0xb6 are the only ones whose
                // label depends on lan. Each if/else adds its key exactly once, whichever branch
                // runs.
                if (lan == "English")
                {
                    myDictionary.Add(0xb0, "LCtrl");
                }
                else
                {
                    myDictionary.Add(0xb0, "左Ctrl");
                }
                if (lan == "English")
                {
                    myDictionary.Add(0xb1, "LShift");
                }
                else
                {
                    myDictionary.Add(0xb1, "左Shift");
                }
                myDictionary.Add(0x39, "Caps");
                myDictionary.Add(0x2b, "Tab");
                myDictionary.Add(0x14, "Q");
                myDictionary.Add(0x1a, "W");
                myDictionary.Add(0x08, "E");
                myDictionary.Add(0x15, "R");
                myDictionary.Add(0x17, "T");
                myDictionary.Add(0x1c, "Y");
                myDictionary.Add(0x18, "U");
                myDictionary.Add(0x0c, "I");
                myDictionary.Add(0x12, "O");
                myDictionary.Add(0x13, "P");
                myDictionary.Add(0x2f, "@");
                myDictionary.Add(0x30, "[");
                // Two codes in this set, 0xb3 here and 0xac further down, share the label "Win",
                // so a reverse lookup from label text to code has two answers.
                myDictionary.Add(0xb3, "Win");
                myDictionary.Add(0x1d, "Z");
                myDictionary.Add(0x04, "A");
                myDictionary.Add(0x16, "S");
                myDictionary.Add(0x07, "D");
                myDictionary.Add(0x09, "F");
                myDictionary.Add(0x0a, "G");
                myDictionary.Add(0x0b, "H");
                myDictionary.Add(0x0d, "J");
                myDictionary.Add(0x0e, "K");
                myDictionary.Add(0x0f, "L");
                myDictionary.Add(0x33, ";");
                myDictionary.Add(0x34, ":");
                myDictionary.Add(0x31, "|");
                myDictionary.Add(0x28, "Enter");
                myDictionary.Add(0x54, "Keypad /");
                if (lan == "English")
                {
                    myDictionary.Add(0xb2, "LAlt");
                }
                else
                {
                    myDictionary.Add(0xb2, "左Alt");
                }
                myDictionary.Add(0x1b, "X");
                myDictionary.Add(0x06, "C");
                myDictionary.Add(0x19, "V");
                myDictionary.Add(0x05, "B");
                myDictionary.Add(0x11, "N");
                myDictionary.Add(0x10, "M");
                // This set labels 0x36 and 0x37 as "," and "."; the other set uses "<" and ">" for
                // the same two codes.
                myDictionary.Add(0x36, ",");
                myDictionary.Add(0x37, ".");
                myDictionary.Add(0x38, "/");
                if (lan == "English")
                {
                    myDictionary.Add(0xb5, "RShift");
                }
                else
                {
                    myDictionary.Add(0xb5, "右Shift");
                }
                myDictionary.Add(0x4c, "Delete");
                myDictionary.Add(0x4d, "End");
                myDictionary.Add(0x4e, "Pg_Dwn");
                myDictionary.Add(0x5f, "Keypad 7");
                myDictionary.Add(0x60, "Keypad 8");
                myDictionary.Add(0x2c, "Space");
                if (lan == "English")
                {
                    myDictionary.Add(0xb6, "RAlt");
                }
                else
                {
                    myDictionary.Add(0xb6, "右Alt");
                }
                myDictionary.Add(0xac, "Win");
                myDictionary.Add(0x65, "App");
                if (lan == "English")
                {
                    myDictionary.Add(0xb4, "RCtrl");
                }
                else
                {
                    myDictionary.Add(0xb4, "右Ctrl");
                }
                myDictionary.Add(0x50, "Left");
                myDictionary.Add(0x5c, "Keypad 4");
                myDictionary.Add(0x5d, "Keypad 5");
                myDictionary.Add(0x5e, "Keypad 6");
                myDictionary.Add(0x57, "Keypad +");
                myDictionary.Add(0x61, "Keypad 9");
                myDictionary.Add(0x55, "Keypad *");
                myDictionary.Add(0x58, "Keypad Ent");
                myDictionary.Add(0x63, "Keypad .");
                myDictionary.Add(0x62, "Keypad 0");
                myDictionary.Add(0x4f, "Right");
                myDictionary.Add(0x51, "Down");
                myDictionary.Add(0x52, "Up");
                myDictionary.Add(0x59, "Keypad 1");
                myDictionary.Add(0x5a, "Keypad 2");
                myDictionary.Add(0x5b, "Keypad 3");
                myDictionary.Add(0x56, "Keypad -");
                myDictionary.Add(0x29, "ESC");
                myDictionary.Add(0x3a, "F1");
                // The codes 0xf0 to 0xf5 (G1 to G6), together with 0xac and 0x31, appear only in
                // this set. After FindCode runs with any other isType, reading them through the
                // dictionary indexer throws KeyNotFoundException.
                myDictionary.Add(0xf0, "G1");
                myDictionary.Add(0xf1, "G2");
                myDictionary.Add(0xf2, "G3");
                myDictionary.Add(0xf3, "G4");
                myDictionary.Add(0xf4, "G5");
                myDictionary.Add(0xf5, "G6");
                myDictionary.Add(0x8b, "無変換");
                myDictionary.Add(0x8a, "変換");
                myDictionary.Add(0x88, "ローマ字");
                myDictionary.Add(0x89, "¥");
                myDictionary.Add(0x32, "]");
                myDictionary.Add(0x87, "＼");
            }
            else
            {
                // Holds the same keys as the first set, except that 0xac, 0x31 and 0xf0 to 0xf5
                // are absent. Labels match apart from 0x36 and 0x37. The Add calls run in a
                // different order, which does not change any lookup result.
                myDictionary.Add(0x53, "Num");
                myDictionary.Add(0x48, "Pause");
                myDictionary.Add(0x47, "Scroll");
                myDictionary.Add(0x46, "Print");
                myDictionary.Add(0x45, "F12");
                myDictionary.Add(0x44, "F11");
                myDictionary.Add(0x43, "F10");
                myDictionary.Add(0x42, "F9");
                myDictionary.Add(0x41, "F8");
                myDictionary.Add(0x40, "F7");
                myDictionary.Add(0x3f, "F6");
                myDictionary.Add(0x3e, "F5");
                myDictionary.Add(0x3d, "F4");
                myDictionary.Add(0x3c, "F3");
                myDictionary.Add(0x3b, "F2");
                myDictionary.Add(0x3a, "F1");
                myDictionary.Add(0x35, "半/全");
                myDictionary.Add(0x4b, "Pg_Up");
                myDictionary.Add(0x4a, "Home");
                myDictionary.Add(0x49, "Insert");
                myDictionary.Add(0x2a, "Back");
                myDictionary.Add(0x2d, "-");
                myDictionary.Add(0x27, "0");
                myDictionary.Add(0x26, "9");
                myDictionary.Add(0x25, "8");
                myDictionary.Add(0x24, "7");
                myDictionary.Add(0x23, "6");
                myDictionary.Add(0x22, "5");
                myDictionary.Add(0x21, "4");
                myDictionary.Add(0x20, "3");
                myDictionary.Add(0x1f, "2");
                myDictionary.Add(0x1e, "1");
                myDictionary.Add(0x30, "[");
                myDictionary.Add(0x2f, "@");
                myDictionary.Add(0x13, "P");
                myDictionary.Add(0x12, "O");
                myDictionary.Add(0x0c, "I");
                myDictionary.Add(0x18, "U");
                myDictionary.Add(0x1c, "Y");
                myDictionary.Add(0x17, "T");
                myDictionary.Add(0x15, "R");
                myDictionary.Add(0x08, "E");
                myDictionary.Add(0x1a, "W");
                myDictionary.Add(0x14, "Q");
                myDictionary.Add(0x2b, "Tab");
                myDictionary.Add(0x39, "Caps");
                if (lan == "English")
                {
                    myDictionary.Add(0xb0, "LCtrl");
                }
                else
                {
                    myDictionary.Add(0xb0, "左Ctrl");
                }
                if (lan == "English")
                {
                    myDictionary.Add(0xb1, "LShift");
                }
                else
                {
                    myDictionary.Add(0xb1, "左Shift");
                }
                myDictionary.Add(0x54, "Keypad /");
                myDictionary.Add(0x32, "]");
                myDictionary.Add(0x28, "Enter");
                myDictionary.Add(0x34, ":");
                myDictionary.Add(0x33, ";");
                myDictionary.Add(0x0f, "L");
                myDictionary.Add(0x0e, "K");
                myDictionary.Add(0x0d, "J");
                myDictionary.Add(0x0b, "H");
                myDictionary.Add(0x0a, "G");
                myDictionary.Add(0x09, "F");
                myDictionary.Add(0x07, "D");
                myDictionary.Add(0x16, "S");
                myDictionary.Add(0x04, "A");
                myDictionary.Add(0x1d, "Z");
                myDictionary.Add(0xb3, "Win");
                myDictionary.Add(0x60, "Keypad 8");
                myDictionary.Add(0x5f, "Keypad 7");
                myDictionary.Add(0x4e, "Pg_Dwn");
                myDictionary.Add(0x4d, "End");
                myDictionary.Add(0x4c, "Delete");
                if (lan == "English")
                {
                    myDictionary.Add(0xb5, "RShift");
                }
                else
                {
                    myDictionary.Add(0xb5, "右Shift");
                }
                myDictionary.Add(0x38, "/");
                myDictionary.Add(0x37, ">");
                myDictionary.Add(0x36, "<");
                myDictionary.Add(0x10, "M");
                myDictionary.Add(0x11, "N");
                myDictionary.Add(0x05, "B");
                myDictionary.Add(0x19, "V");
                myDictionary.Add(0x06, "C");
                myDictionary.Add(0x1b, "X");
                if (lan == "English")
                {
                    myDictionary.Add(0xb2, "LAlt");
                }
                else
                {
                    myDictionary.Add(0xb2, "左Alt");
                }
                if (lan == "English")
                {
                    myDictionary.Add(0xb6, "RAlt");
                }
                else
                {
                    myDictionary.Add(0xb6, "右Alt");
                }
                myDictionary.Add(0x55, "Keypad *");
                myDictionary.Add(0x61, "Keypad 9");
                myDictionary.Add(0x57, "Keypad +");
                myDictionary.Add(0x5e, "Keypad 6");
                myDictionary.Add(0x5d, "Keypad 5");
                myDictionary.Add(0x5c, "Keypad 4");
                myDictionary.Add(0x87, "＼");
                myDictionary.Add(0x50, "Left");
                if (lan == "English")
                {
                    myDictionary.Add(0xb4, "RCtrl");
                }
                else
                {
                    myDictionary.Add(0xb4, "右Ctrl");
                }
                myDictionary.Add(0x88, "ローマ字");
                myDictionary.Add(0x2c, "Space");
                myDictionary.Add(0x5b, "Keypad 3");
                myDictionary.Add(0x5a, "Keypad 2");
                myDictionary.Add(0x59, "Keypad 1");
                myDictionary.Add(0x52, "Up");
                myDictionary.Add(0x63, "Keypad .");
                myDictionary.Add(0x58, "Keypad Ent");
                myDictionary.Add(0x51, "Down");
                myDictionary.Add(0x4f, "Right");
                myDictionary.Add(0x62, "Keypad 0");
                myDictionary.Add(0x56, "Keypad -");
                myDictionary.Add(0x89, "¥");
                myDictionary.Add(0x29, "ESC");
                myDictionary.Add(0x8b, "無変換");
                myDictionary.Add(0x8a, "変換");
                myDictionary.Add(0x65, "App");
                myDictionary.Add(0x2e, "^");
            }
        }


        /// <summary>
        /// Returns the position of the first element of keycode_table equal to code, searching from
        /// index 0. With the first table loaded, CodeToIndex(0x38) returns 0. Because reserved
        /// slots hold 0, CodeToIndex(0) returns 1 with the first table and 0 with the second.
        /// </summary>
        public static Byte CodeToIndex(byte code)
        {
            // Array.FindIndex throws ArgumentNullException while keycode_table is null and returns
            // -1 when code is absent. In the default unchecked context that -1 becomes 255, which
            // lies outside 0 to 127 and so never equals a real position.
            return (Byte)Array.FindIndex<Byte>(keycode_table, var => var == code);
        }

    }

}
