/*
 * Application-wide static state: a FindHIDBLL instance created when the class is first used,
 * directory and file path strings, the current language list and name, a font name, and the
 * IsGetthePDILevel flag, which starts true.
 */
using System.Collections.Generic;
using MG400BLL;
namespace LORVEZA
{
    public class DeviceInfo
    {
        public static FindHIDBLL _findHidBll = new FindHIDBLL();
   
        public static string m_sCurConfigFile;
        public static string m_sDefaultConfigFileDir;
        public static string m_sXmlFolderDir;
        public static string m_sDataBaseFileDir;
        public static string m_sLanFolderDir = string.Empty;
        public static string m_sUpdataFolderDir;

        public static List<string> liCurrentLan = new List<string>();

        public static bool IsGetthePDILevel = true;

        public static string _fontname = string.Empty;
        public static string _CurrentLan = string.Empty;

    }
}
