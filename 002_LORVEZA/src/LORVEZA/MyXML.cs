/*
 * Reads and writes the XML files behind a mouse settings UI. These are a database file that lists
 * profiles and names the active one, and profile files with a MySetUp section (KeyData key
 * bindings plus wheel, double-click, DPI and report-rate values), a MyLight lighting section, a
 * MyMacros section and an optional MyDrawing color list. Nearly every method loads the file at the
 * given path into a fresh XmlDocument, reads or changes nodes found by XPath, and saves back to
 * the same path, so no document stays open between calls. State that spans calls lives in the
 * public fields: ReadCurrentProfile fills the key list, advanced setting and LED entity,
 * ReadDataBase fills the two profile lists, and LoadNowDriverInfro fills driverInfroList, which
 * CheckNewSoftVersion then reads. The class also sends HTTP HEAD and POST requests for update and
 * news checks, reads the UI language from the registry, copies folders, names key codes and tests
 * the OS version.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Collections;
using System.IO;
using Common;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Management;
using Common.Entity;
using System.Net;
using System.Xml.XPath;
using System.Runtime.InteropServices;

namespace LORVEZA
{
    public class MyXML
    {
        /// <summary>
        /// Replaced by CheckNewSoftVersion with the values parsed from the server reply each time a
        /// reply is parsed. Until then it holds a default-constructed entity.
        /// </summary>
        public Common.Entity.DriverEntity ServerDriver = new Common.Entity.DriverEntity();
        /// <summary>
        /// LoadNowDriverInfro appends four entries in this order: request URL, driver name, driver
        /// version, IsHit flag. CheckNewSoftVersion reads index 0 as its URL and index 2 as the
        /// local version. The list is only appended to, so after a second LoadNowDriverInfro call
        /// indexes 0–3 still hold the first set.
        /// </summary>
        public List<string> driverInfroList = new List<string>();
        /// <summary>
        /// 用键值一维数组，存储配置文件 -所有鼠标 的键值
        /// </summary>
        public List<NewMouseEntity> myMouseEntityList = new List<NewMouseEntity>();
        /// <summary>
        /// 用键值一维数组，存储配置文件 -高级设置 的键值
        /// </summary>
        public AdvencedSetting myAdvencedSetting = new AdvencedSetting();
        /// <summary>
        /// 用键值一维数组，存储配置文件 -LED特效 的键值
        /// </summary>
        public LEDentity MyLEDentity = new LEDentity();

        /// <summary>
        /// Filled together with liConfigApp by ReadDataBase. Entry i of both lists comes from the
        /// same ConfigFile element, so the two lists stay index-aligned.
        /// </summary>
        public List<string> liConfigName = new List<string>();
        public List<string> liConfigApp = new List<string>();
        /// <summary>
        /// 当前语言
        /// </summary>
        public static List<string> liCurrentLan = new List<string>();

        /// <summary>
        /// Set by GetLanguageList to the registry language, or to DefaultLanName when the registry
        /// yields an empty string.
        /// </summary>
        public string CurrentLan = string.Empty;
        public string DefaultLanName = "Chinese";
        public List<string> XmlLanList = new List<string>();
        /// <summary>
        /// Static, so every instance shares it. GetLanguageList sets it to 10 for "Chinese" and 9
        /// for "English"; any other language keeps the last value set.
        /// </summary>
        public static float fontsize = 9f;
        /// <summary>
        /// Static and paired with fontsize. It stays empty until GetLanguageList meets "Chinese" or
        /// "English".
        /// </summary>
        public static string fontname = string.Empty;
        /// <summary>
        /// ReadCurrentProfile fills this list with one string array per element nested in MyMacros.
        /// Each array holds that element's space-separated tokens.
        /// </summary>
        public ArrayList MacroCmdSave = new ArrayList();

        #region 文件夹路径
        /// <summary>
        /// 配置文档路径XML
        /// </summary>
        public String DataBaseFileDir = Application.StartupPath + "\\DataFile\\XMLFile\\DataBase.xml";
        //用户文件夹
        public String UserDataBaseFileDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\G91ProDriver\\XMLFile\\DataBase.xml";
        //配置文档路径文件夹
        public String XMLFolderDir = Application.StartupPath + "\\DataFile\\XMLFile";
        //用户文件夹
        public String UserXMLFolderDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\G91ProDriver\\XMLFile";
        //语言文档路径文件夹
        public String LanFolderDir = Application.StartupPath + "\\DataFile\\LanguageFile";
        //用户
        public String UserLanFolderDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\G91ProDriver\\LanguageFile";
        //更新信息
        public String UpdateFolderDir = Application.StartupPath + "\\DataFile\\UpdateFile";
        //用户
        public String UserUpdateFolderDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\G91ProDriver\\UpdateFile";

        //帮助文件
        public String HelpFileFolderDir = Application.StartupPath + "\\DataFile\\HelpFile";
        //用户文件夹
        public String UserHelpFileFolderDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\G91ProDriver\\HelpFile";
        #endregion

        #region 检查网络

        /// <summary>
        /// Description is declared as a plain int passed by value, so the connection flags the
        /// function reports never reach managed code. IsConnectInternet uses only the boolean
        /// result.
        /// </summary>
        [DllImport("wininet.dll")]
        private static extern bool InternetGetConnectedState(int Description, int ReservedValue);

        /// <summary>
        /// 判断系统版本号
        /// </summary>
        /// <returns>true:高版系统，false:低版本系统</returns>
        public bool StIsHighSystemVersion()
        {
            // Compares the major part of Environment.OSVersion with 6. For example, 5.1 gives
            // false, while 6.1 and 10.0 give true. The logic is the same as IsHighSystemVersion.
            OperatingSystem osInfo = System.Environment.OSVersion;
            if (osInfo.Version.Major < 6)
                return false;
            else
                return true;
        } 
        #endregion
        /// <summary>
        /// 剪切文件，等于改名
        /// </summary>
        /// <param name="SrcPath"></param>
        /// <param name="DesPath"></param>
        /// <returns></returns>
        public bool ModifyFileName(String SrcPath, String DesPath)
        {
            // Any exception from File.Move is turned into false. For example, File.Move throws
            // IOException when DesPath already exists, and that case returns false here, the same
            // as a missing source.
            try
            {
                // With no source file the method returns false before trying the move, so the
                // caller cannot tell this case apart from a failed move.
                if (System.IO.File.Exists(SrcPath))
                {
                    // File.Move renames when both paths share a folder and moves the file
                    // otherwise. The source path no longer exists afterwards.
                    System.IO.File.Move(SrcPath, DesPath);
                    return true;
                }
                else
                    return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

       

        /// <summary>
        /// 修改菜单栏的XML
        /// </summary>
        /// <param name="DataBaseFileDir"></param>
        /// <param name="DataBaseDetail"></param>
        /// <param name="iseditcurrent"></param>
        public void EditMenu(String DataBaseFileDir, String DataBaseDetail, Boolean iseditcurrent)
        {
            // Load throws when the file is missing or is not well-formed XML. Nothing catches it
            // here, so the exception reaches the caller.
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(DataBaseFileDir);
            // With iseditcurrent false no node changes, but the file is still saved at the end and
            // so rewritten through XmlDocument.
            if (iseditcurrent)
            {
                /*选择根节点*/
                XmlNode xmlRoot = xmlDoc.SelectSingleNode("//MyDataBase");
                if (xmlRoot != null)
                {
                    // CurrentConfigFile and the first ConfigFile's ConfigFileName both receive
                    // DataBaseDetail, which keeps the active name equal to that listed name. If
                    // either child is missing, the InnerText assignment throws
                    // NullReferenceException and the file is not saved.
                    xmlRoot.SelectSingleNode("CurrentConfigFile").InnerText = DataBaseDetail;
                    // SelectSingleNode returns only the first ConfigFile under the root. When
                    // several exist, only the first is renamed.
                    XmlNode Profilexmlxmlnode = xmlRoot.SelectSingleNode("ConfigFile");
                    Profilexmlxmlnode.SelectSingleNode("ConfigFileName").InnerText = DataBaseDetail;
                }
            }
            // The save sits outside the if, so the database is written back whether or not
            // anything changed.
            xmlDoc.Save(DataBaseFileDir);
        }


        #region 更新数据库
        /// <summary>
        /// 判断系统版本号
        /// </summary>
        /// <returns>true:高版系统，false:低版本系统：xp</returns>
        public bool IsHighSystemVersion()
        {
            // CheckNewSoftVersion, LoadNowDriverInfro and CheckNews use this result to pick their
            // file locations. true selects the per-user AppData path, false selects the
            // application base directory.
            OperatingSystem osInfo = System.Environment.OSVersion;
            if (osInfo.Version.Major < 6)
                return false;
            else
                return true;

        }


        /// <summary>
        /// 判断XML文件是否存在
        /// </summary>
        /// <param name="FileDir"></param>
        /// <returns></returns>
        public bool isExistXMLFile(String FileDir)
        {

            // File.Exists returns false for a missing file and also for a null or empty path or
            // one the process may not read, so false does not prove the file is absent.
            if (File.Exists(FileDir))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 配置数据库
        /// </summary>
        /// <param name="DataBaseFileDir"></param>
        /// <param name="defaultconfigname"></param>
        /// <param name="isFile"></param>
        /// <returns></returns>
        public bool CreateDataBaseXML(String DataBaseFileDir, String defaultconfigname, bool isFile)
        {
            // With isFile true the method returns true at once and never touches the disk.
            // Otherwise it writes a skeleton only when no file exists and returns false in both
            // cases.
            XmlDocument xmlDoc = new XmlDocument();

            if (!isFile)
            {
                if (!File.Exists(DataBaseFileDir))
                {
                    // File.Create makes an empty file and Close releases the handle so Save can
                    // open it again. The folder must already exist, or File.Create throws
                    // DirectoryNotFoundException.
                    File.Create(DataBaseFileDir).Close();

                    // The document written has a declaration, then a MyDataBase root holding
                    // CurrentConfigFile and one ConfigFile with ConfigFileName and ConfigAppName.
                    // ReadDataBase and EditMenu read exactly these element names.
                    xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "utf-8", ""));
                    /*根节点*/
                    XmlNode xmlRoot = xmlDoc.CreateNode(XmlNodeType.Element, "MyDataBase", "");
                    /*当前key节点*/
                    XmlElement xmlCurrentConfig = xmlDoc.CreateElement("CurrentConfigFile");
                    /*当前key节点的子节点*/
                    XmlNode ConfigFileNode = xmlDoc.CreateElement("ConfigFile");
                    XmlElement xmlConfigAppName = xmlDoc.CreateElement("ConfigAppName");
                    XmlElement xmlConfigFileName = xmlDoc.CreateElement("ConfigFileName");
                    // Both elements get defaultconfigname, so the active profile and the one
                    // listed profile start out identical. The app name gets the fixed text "默认".
                    xmlCurrentConfig.InnerText = defaultconfigname;
                    xmlConfigFileName.InnerText = defaultconfigname;
                    xmlConfigAppName.InnerText = "默认";
                    // ConfigFileName is appended before ConfigAppName. The readers here select
                    // children by name, so this order does not affect them.
                    ConfigFileNode.AppendChild(xmlConfigFileName);
                    ConfigFileNode.AppendChild(xmlConfigAppName);
                    xmlRoot.AppendChild(xmlCurrentConfig);
                    xmlRoot.AppendChild(ConfigFileNode);
                    xmlDoc.AppendChild(xmlRoot);
                    xmlDoc.Save(DataBaseFileDir);
                }
                // Returns false both after creating the file and when the file already existed, so
                // a caller cannot tell from the result whether anything was written.
                return false;
            }
            else
                return true;

        }



        /// <summary>
        ///  判断配置XML文件是否存在
        /// </summary>
        /// <param name="ConfigFileDir"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool CreateConfigXML(String ConfigFileDir, string name)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // Returns whether a file exists at ConfigFileDir, via isExistXMLFile. Nothing is
            // created or loaded.
            if (!isExistXMLFile(ConfigFileDir))
            {
                return false;
            }
            else
                return true;
        }



        /// <summary>
        /// 读取数据库中的配置名称
        /// </summary>
        /// <returns></returns>
        public string ReadDataBaseName(string DataBaseFileDir)
        {
            // Starts from the CurrentConfigFile text, then overwrites it with each ConfigFile's
            // ConfigFileName in document order. With entries A then B the result is B. With no
            // ConfigFile elements it stays the CurrentConfigFile text, and with no MyDataBase root
            // it is an empty string.
            string CurrentActiveConfig = string.Empty;
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(DataBaseFileDir);
            /*选择根节点*/
            XmlNode xmlRoot = xmlDoc.SelectSingleNode("//MyDataBase");
            // "//ConfigFile" searches the whole document, not only the children of MyDataBase.
            XmlNodeList xmlNodeList = xmlDoc.SelectNodes("//ConfigFile");
            if (xmlRoot != null)
            {
                // A MyDataBase root without CurrentConfigFile makes this throw
                // NullReferenceException to the caller.
                CurrentActiveConfig = xmlRoot.SelectSingleNode("CurrentConfigFile").InnerText;
                foreach (XmlNode xmlNode in xmlNodeList)
                {
                    CurrentActiveConfig = xmlNode.SelectSingleNode("ConfigFileName").InnerText;

                }

            }
            return CurrentActiveConfig;
        }

        /// <summary>
        /// 读取数据库并且刷新配置列表
        /// </summary>
        /// <param name="DataBaseFileDir"></param>
        /// <returns></returns>
        public string ReadDataBase(string DataBaseFileDir)
        {
            string CurrentActiveConfig = string.Empty;
            // Both lists are cleared first so repeated calls do not pile up entries. If a later
            // step throws, the lists stay empty or only partly filled.
            liConfigName.Clear();
            liConfigApp.Clear();
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(DataBaseFileDir);
            /*选择根节点*/
            XmlNode xmlRoot = xmlDoc.SelectSingleNode("//MyDataBase");
            XmlNodeList xmlNodeList = xmlDoc.SelectNodes("//ConfigFile");
            if (xmlRoot != null)
            {
                // The return value is the CurrentConfigFile text, which may differ from every name
                // collected in liConfigName.
                CurrentActiveConfig = xmlRoot.SelectSingleNode("CurrentConfigFile").InnerText;
                foreach (XmlNode xmlNode in xmlNodeList)
                {
                    // Each ConfigFile adds one entry to each list, which keeps them aligned by
                    // index. A ConfigFile lacking ConfigFileName or ConfigAppName throws
                    // NullReferenceException midway, so both lists then hold only the entries
                    // before it.
                    liConfigName.Add(xmlNode.SelectSingleNode("ConfigFileName").InnerText);
                    liConfigApp.Add(xmlNode.SelectSingleNode("ConfigAppName").InnerText);

                }

            }
            // The document is saved back although nothing in it changed. This still requires write
            // access to the database file.
            xmlDoc.Save(DataBaseFileDir);
            return CurrentActiveConfig;
        }

        /// <summary>
        /// 初始化高级设置、键值数据,建立成数组准备添加到XML文件
        /// </summary>
        /// <param name="MyAdvenced"></param>
        /// <returns></returns>
        public ArrayList InitConfigArray(AdvencedSetting MyAdvenced)
        {
            // Joins the seven DPI values with single spaces, for example "400 800 1600 3200 6400
            // 8000 12000". ReadCurrentProfile splits on spaces and reads positions 0 to 6, so the
            // count and the separator must match.
            string DPIData = MyAdvenced.DPIOne + " " + MyAdvenced.DPITwo + " " +
                MyAdvenced.DPIThree + " " + MyAdvenced.DPIFour + " " + MyAdvenced.DPIFive + " " + MyAdvenced.DPISix + " " + MyAdvenced.DPISeven;
            // The positions are fixed: 0 wheel speed, 1 double click, 2 DPI string, 3 current DPI
            // level, 4 report rate, 5 logo light, 6 LED light. WriteConfigDetail reads positions
            // 0–4 by index, so reordering these adds changes what lands in each element.
            ArrayList ConfigDetail = new ArrayList();
            ConfigDetail.Add(MyAdvenced.WheelSpeed);
            ConfigDetail.Add(MyAdvenced.DoubleClick);
            ConfigDetail.Add(DPIData);
            ConfigDetail.Add(MyAdvenced.CurrentDPILv);
            ConfigDetail.Add(MyAdvenced.ReportRate);
            ConfigDetail.Add(MyAdvenced.LightLogo);
            ConfigDetail.Add(MyAdvenced.LightLEDZB);
            return ConfigDetail;
        }

        /// <summary>
        /// 写入配置
        /// </summary>
        /// <param name="ConfigFileDir"></param>
        /// <param name="ConfigDetail"></param>
        /// <param name="MyMouseList"></param>
        /// <param name="Ledentity"></param>
        public void WriteConfigDetail(String ConfigFileDir, ArrayList ConfigDetail, List<Common.NewMouseEntity> MyMouseList, Common.LEDentity Ledentity)
        {
            // Builds a complete profile from scratch rather than editing one. Any existing file at
            // ConfigFileDir is replaced.
            XmlDocument xmlDoc = new XmlDocument();
            // File.Create truncates an existing file to zero bytes at once. If anything below
            // throws before the final Save, the profile is left empty on disk.
            File.Create(ConfigFileDir).Close();
            xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "utf-8", ""));
            /*根节点*/
            XmlElement xmlRoot = xmlDoc.CreateElement("Config");
            /*XML设置的节点*/
            XmlElement SetUpXML = xmlDoc.CreateElement("MySetUp");
            /*XML设置的子节点*/
            XmlElement WheelLinesXML = xmlDoc.CreateElement("WheelLines");
            XmlElement DoubleClkSpeedXML = xmlDoc.CreateElement("DoubleClkSpeed");
            XmlElement DPIDataXML = xmlDoc.CreateElement("DPIData");
            XmlElement DPILevelXML = xmlDoc.CreateElement("DPILevel");
            XmlElement RPLevelXML = xmlDoc.CreateElement("RPLevel");
            XmlNode MyMacrosXML = xmlDoc.CreateElement("MyMacros");
           
            // ConfigDetail must hold at least five entries in InitConfigArray's order. A shorter
            // list makes the ArrayList indexer throw ArgumentOutOfRangeException, and positions 5
            // and 6 are not written here.
            WheelLinesXML.InnerText = ConfigDetail[0].ToString();
            DoubleClkSpeedXML.InnerText = ConfigDetail[1].ToString();
            DPIDataXML.InnerText = ConfigDetail[2].ToString();
            DPILevelXML.InnerText = ConfigDetail[3].ToString();
            RPLevelXML.InnerText = ConfigDetail[4].ToString();
            // The DriverType attribute takes DeviceInfo._findHidBll._myHid.FWver as it stands when
            // the file is written, so it reflects the device state at save time.
            SetUpXML.SetAttribute("DriverType", DeviceInfo._findHidBll._myHid.FWver.ToString());
            // 写入键值
            foreach (Common.NewMouseEntity Co in MyMouseList)
            {
                // Writes one KeyData element per entity, in list order. ReadCurrentProfile treats
                // any MySetUp child that carries a MouseIndex attribute as a key, so that
                // attribute is what marks these elements as keys.
                XmlElement KeyDataXML = xmlDoc.CreateElement("KeyData");
                KeyDataXML.SetAttribute("MouseKeyName", Co.USBText.ToString());
                KeyDataXML.SetAttribute("MouseIndex", Co.MouseIndex.ToString());
                KeyDataXML.SetAttribute("UsingID", Co.USBID.ToString());
                KeyDataXML.SetAttribute("UsingDataOne", Co.byte1.ToString());
                KeyDataXML.SetAttribute("UsingDataTwo", Co.byte2.ToString());
                KeyDataXML.SetAttribute("UsingDataThree", Co.byte3.ToString());
                KeyDataXML.SetAttribute("UsingDataFour", Co.byte4.ToString());
                KeyDataXML.SetAttribute("App", "");
                KeyDataXML.InnerText = Co.USBName;
                SetUpXML.AppendChild(KeyDataXML);
            }
            // Joins the ColorBuff values with spaces and trims the trailing space at the end, so
            // {255, 0, 128} becomes "255 0 128". An empty ColorBuff gives empty text.
            string s = string.Empty;
            for (int i = 0; i < Ledentity.ColorBuff.Length; i++)
            {
                s += Ledentity.ColorBuff[i] + " ";
            }
            // The MyLight attributes written here are the same set that ModifyLED, ModifyConfig
            // and ReadCurrentProfile look up by name. Renaming one means renaming it in all of
            // them.
            XmlElement LightEntity = xmlDoc.CreateElement("MyLight");
            LightEntity.SetAttribute("MyLightMode", Ledentity.Mode.ToString());
            LightEntity.SetAttribute("MyLightIndex", Ledentity.ModeIndex.ToString());
            LightEntity.SetAttribute("ColorIndex", Ledentity.ColorIndex.ToString());
            LightEntity.SetAttribute("MyLightBreather", Ledentity.LightBreather.ToString());
            LightEntity.SetAttribute("BreatherFrame", Ledentity.BreatherFrame.ToString());
            LightEntity.SetAttribute("ColorCycleFrame", Ledentity.ColorCycleFrame.ToString());
            LightEntity.SetAttribute("customerFrame", Ledentity.ColorCycleFrame.ToString());
            LightEntity.SetAttribute("CustomizeColorIndex", Ledentity.CustomizeColorIndex.ToString());

            LightEntity.InnerText = s.Trim();

            // 写入节点
            try
            {
                // The KeyData elements were appended in the loop above, so they come before these
                // five setting elements. ModifyConfig pairs child i of MySetUp with list entry i,
                // which lines up only while the keys come first.
                SetUpXML.AppendChild(WheelLinesXML);
                SetUpXML.AppendChild(DoubleClkSpeedXML);
                SetUpXML.AppendChild(DPIDataXML);
                SetUpXML.AppendChild(DPILevelXML);
                SetUpXML.AppendChild(RPLevelXML);

                // The root gets three children in order: MySetUp, an empty MyMacros for
                // UpdateProfileMacro to fill later, and MyLight.
                xmlRoot.AppendChild(SetUpXML);
                xmlRoot.AppendChild(MyMacrosXML);
                xmlRoot.AppendChild(LightEntity);
                // If an append above throws, the exception is swallowed and the save below still
                // runs, writing whatever part of the tree was attached.
                xmlDoc.AppendChild(xmlRoot);
            }
            catch (Exception)
            {
            }
            // 保存
            xmlDoc.Save(ConfigFileDir);
        }

        /// <summary>
        /// 修改LED灯光
        /// </summary>
        /// <param name="ConfigFileDir"></param>
        /// <param name="Ledentity"></param>
        public void ModifyLED(String ConfigFileDir, LEDentity Ledentity)
        {
            // Loads the profile and updates only the first MyLight element in the document.
            // Without one, nothing is changed and the file is not saved.
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(ConfigFileDir);
            XmlNode myLight = xmlDoc.SelectSingleNode("//MyLight");
            string s = string.Empty;
            if (myLight != null)
            {
                // The colors are joined the same way as in WriteConfigDetail, so
                // ReadCurrentProfile can parse them back.
                for (int i = 0; i < Ledentity.ColorBuff.Length; i++)
                {
                    s += Ledentity.ColorBuff[i] + " ";
                }
                // 修改节点
                for (int i = 0; i < myLight.ChildNodes.Count; i++)
                {
                    // MyLightMode is the only attribute checked. Each of the others is assumed
                    // present, and a missing one throws NullReferenceException before the save.
                    if (myLight.Attributes["MyLightMode"] != null)
                    {
                        myLight.Attributes["MyLightMode"].Value = Ledentity.Mode.ToString();
                        myLight.Attributes["MyLightIndex"].Value = Ledentity.ModeIndex.ToString();
                        myLight.Attributes["ColorIndex"].Value = Ledentity.ColorIndex.ToString();
                        myLight.Attributes["MyLightBreather"].Value = Ledentity.LightBreather.ToString();
                        myLight.Attributes["BreatherFrame"].Value = Ledentity.BreatherFrame.ToString();
                        myLight.Attributes["ColorCycleFrame"].Value = Ledentity.ColorCycleFrame.ToString();
                        myLight.Attributes["customerFrame"].Value = Ledentity.ColorCycleFrame.ToString();
                        myLight.Attributes["CustomizeColorIndex"].Value = Ledentity.CustomizeColorIndex.ToString();
                        myLight.InnerText = s.Trim();
                    }
                }
                // Saved only when a MyLight element was found.
                xmlDoc.Save(ConfigFileDir);
            }
        }

        /// <summary>
        /// 修改当前MySetUp的XML节点
        /// </summary>
        /// <param name="ConfigFileDir"></param>
        /// <param name="myMouseList"></param>
        /// <param name="myAdvenced"></param>
        /// <param name="Ledentity"></param>
        public void ModifyConfig(String ConfigFileDir,List<Common.NewMouseEntity> myMouseList,Common.AdvencedSetting myAdvenced,Common.LEDentity Ledentity)
        {
            // Rewrites the advanced values, the key bindings and the lighting of an existing
            // profile in a single save. Load errors happen before the try and reach the caller.
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(ConfigFileDir);
            // 选择LXML的根节点
            XmlNode mySetUp = xmlDoc.SelectSingleNode("//MySetUp");
            // Both nodes are looked up before anything changes, so adding a MyLight below does not
            // affect the MySetUp lookup.
            XmlNode myLEDLight = xmlDoc.SelectSingleNode("//MyLight");
            try
            {
                // A profile with no MySetUp skips the settings and keys, but its lighting is still
                // written.
                if (mySetUp != null)
                {
                    // Builds the same seven-value, space-separated DPI string as InitConfigArray.
                    string DPIData = myAdvenced.DPIOne + " " + myAdvenced.DPITwo + " " +
                                myAdvenced.DPIThree + " " + myAdvenced.DPIFour + " " + myAdvenced.DPIFive + " " + myAdvenced.DPISix + " " + myAdvenced.DPISeven;
                    // Each of these five children must exist under MySetUp. A missing one throws
                    // NullReferenceException, which the catch swallows, so nothing at all is
                    // saved.
                    mySetUp.SelectSingleNode("DPIData").InnerText = DPIData;
                    mySetUp.SelectSingleNode("DPILevel").InnerText = myAdvenced.CurrentDPILv.ToString();
                    mySetUp.SelectSingleNode("RPLevel").InnerText = myAdvenced.ReportRate.ToString();
                    mySetUp.SelectSingleNode("WheelLines").InnerText = myAdvenced.WheelSpeed.ToString();
                    mySetUp.SelectSingleNode("DoubleClkSpeed").InnerText = myAdvenced.DoubleClick.ToString();
                    
                    // Child i of MySetUp is paired with myMouseList[i], and a key is rewritten
                    // only when its MouseIndex attribute equals that entity's MouseIndex. If the
                    // list is shorter than the number of key children, the indexer throws, the
                    // catch swallows it, and every edit so far is lost because Save is never
                    // reached.
                    for (int i = 0; i < mySetUp.ChildNodes.Count; i++)
                    {
                        // Setting elements such as WheelLines carry no MouseIndex attribute, so
                        // the index check skips them.
                        if (mySetUp.ChildNodes[i].Attributes["MouseIndex"] != null)
                        {
                            if (mySetUp.ChildNodes[i].Attributes["MouseIndex"].Value == myMouseList[i].MouseIndex.ToString())
                            {
                                mySetUp.ChildNodes[i].Attributes["UsingID"].Value = myMouseList[i].USBID.ToString();
                                mySetUp.ChildNodes[i].Attributes["UsingDataOne"].Value = myMouseList[i].byte1.ToString();
                                mySetUp.ChildNodes[i].Attributes["UsingDataTwo"].Value = myMouseList[i].byte2.ToString();
                                mySetUp.ChildNodes[i].Attributes["UsingDataThree"].Value = myMouseList[i].byte3.ToString();
                                mySetUp.ChildNodes[i].Attributes["UsingDataFour"].Value = myMouseList[i].byte4.ToString();
                                mySetUp.ChildNodes[i].Attributes["MouseKeyName"].Value = myMouseList[i].USBText.ToString();
                                // Setting InnerText replaces the element's content with the
                                // USBName text, which ReadCurrentProfile reads back as USBName.
                                mySetUp.ChildNodes[i].InnerText = myMouseList[i].USBName;
                            }
                        }
                    }
                }
                // A profile without MyLight gets one; an existing one is updated in place.
                if (myLEDLight == null)
                {
                    // Joins the colors the same way as WriteConfigDetail so the new element parses
                    // back identically.
                    string s = string.Empty;
                    for (int i = 0; i < Ledentity.ColorBuff.Length; i++)
                    {
                        s += Ledentity.ColorBuff[i] + " ";
                    }
                    // Builds a MyLight with the same attribute set WriteConfigDetail writes, so
                    // every later ModifyLED or ModifyConfig finds all the attributes it updates.
                    XmlElement LightEntity = xmlDoc.CreateElement("MyLight");
                    LightEntity.SetAttribute("MyLightMode", Ledentity.Mode.ToString());
                    LightEntity.SetAttribute("MyLightIndex", Ledentity.ModeIndex.ToString());
                    LightEntity.SetAttribute("ColorIndex", Ledentity.ColorIndex.ToString());
                    LightEntity.SetAttribute("MyLightBreather", Ledentity.LightBreather.ToString());
                    LightEntity.SetAttribute("BreatherFrame", Ledentity.BreatherFrame.ToString());
                    LightEntity.SetAttribute("ColorCycleFrame", Ledentity.ColorCycleFrame.ToString());
                    LightEntity.SetAttribute("customerFrame", Ledentity.ColorCycleFrame.ToString());
                    LightEntity.SetAttribute("CustomizeColorIndex", Ledentity.CustomizeColorIndex.ToString());

                    LightEntity.InnerText = s.Trim();
                    // The new element goes under the document element, which is the Config root in
                    // files from WriteConfigDetail.
                    xmlDoc.DocumentElement.AppendChild(LightEntity);
                }
                else
                {
                    string s = string.Empty;
                    for (int i = 0; i < Ledentity.ColorBuff.Length; i++)
                    {
                        s += Ledentity.ColorBuff[i] + " ";
                    }
                    // 修改节点
                    for (int i = 0; i < myLEDLight.ChildNodes.Count; i++)
                    {
                        // Only MyLightMode is checked. Any other missing attribute throws
                        // NullReferenceException, the catch swallows it, and nothing is saved.
                        if (myLEDLight.Attributes["MyLightMode"] != null)
                        {
                            myLEDLight.Attributes["MyLightMode"].Value = Ledentity.Mode.ToString();
                            myLEDLight.Attributes["MyLightIndex"].Value = Ledentity.ModeIndex.ToString();
                            myLEDLight.Attributes["MyLightBreather"].Value = Ledentity.LightBreather.ToString();
                            myLEDLight.Attributes["BreatherFrame"].Value = Ledentity.BreatherFrame.ToString();
                            myLEDLight.Attributes["ColorCycleFrame"].Value = Ledentity.ColorCycleFrame.ToString();
                            myLEDLight.Attributes["customerFrame"].Value = Ledentity.ColorCycleFrame.ToString();
                            myLEDLight.Attributes["CustomizeColorIndex"].Value = Ledentity.CustomizeColorIndex.ToString();
                            myLEDLight.Attributes["ColorIndex"].Value = Ledentity.ColorIndex.ToString();
                            myLEDLight.InnerText = s.Trim();
                        }
                    }
                }
                // Saved once both parts are in the document.
                xmlDoc.Save(ConfigFileDir);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 修改当前MySetUp的LED
        /// </summary>
        /// <param name="ConfigFileDir"></param>
        /// <param name="myAdvenced"></param>
        public void ModifyLight(String ConfigFileDir, Common.AdvencedSetting myAdvenced) 
        {
            // Load exceptions are not caught here and reach the caller.
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(ConfigFileDir);
            XmlNode mySetUp = xmlDoc.SelectSingleNode("//MySetUp");
            if (mySetUp != null)
            {
                // The profile must already hold LightLogo and LightZB under MySetUp. When either
                // is absent the InnerText assignment throws NullReferenceException to the caller,
                // and nothing is saved.
                mySetUp.SelectSingleNode("LightLogo").InnerText = myAdvenced.LightLogo.ToString();
                mySetUp.SelectSingleNode("LightZB").InnerText = myAdvenced.LightLEDZB.ToString();
                xmlDoc.Save(ConfigFileDir);
            }
        }

        /// <summary>
        /// 编辑XML配置的速率
        /// </summary>
        /// <param name="ConfigFileDir"></param>
        public void ModifyReport(String ConfigFileDir, Common.AdvencedSetting myAdvenced)
        {
            // Updates only the report rate, wheel lines and double-click speed. DPI values, keys
            // and lighting stay as they are.
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(ConfigFileDir);
            // 选择LXML的根节点
            XmlNode mySetUp = xmlDoc.SelectSingleNode("//MySetUp");
            if (mySetUp != null)
            {
                // RPLevel, WheelLines and DoubleClkSpeed must all exist under MySetUp, or
                // NullReferenceException reaches the caller before the save.
                mySetUp.SelectSingleNode("RPLevel").InnerText = myAdvenced.ReportRate.ToString();
                mySetUp.SelectSingleNode("WheelLines").InnerText = myAdvenced.WheelSpeed.ToString();
                mySetUp.SelectSingleNode("DoubleClkSpeed").InnerText = myAdvenced.DoubleClick.ToString();                
                xmlDoc.Save(ConfigFileDir);
            }
        }

        /// <summary>
        /// 判断路径是否能打开XML
        /// </summary>
        /// <param name="Path"></param>
        /// <param name="type">根节点名称</param>
        /// <returns>是否存在该节点</returns>
        public bool isXMl(String Path,String type)
        {
            // Any load or parse failure, a missing file included, turns into false rather than an
            // exception.
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(Path);
                // type is evaluated as XPath from the document node. A plain name such as "Config"
                // therefore matches only a root element with that name.
                XmlNode xmlRoot = xmlDoc.SelectSingleNode(type);
                if (xmlRoot != null)
                {
                    // A path starting with "//" is evaluated from the document root whatever the
                    // context node, so this finds a MySetUp anywhere in the file. The result is
                    // true only when both the root and a MySetUp exist.
                    XmlNode mySetUp = xmlRoot.SelectSingleNode("//MySetUp");
                    if (mySetUp != null)
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 更新宏编程
        /// </summary>
        /// <param name="Path"></param>
        /// <param name="MacroCmdSave"></param>
        /// <param name="MacroID"></param>
        public void UpdateProfileMacro(String Path, ArrayList MacroCmdSave, int MacroID)
        {
            // Replaces the stored command list for one macro ID under MyMacros. For example,
            // MacroCmdSave {1, 20, 3} with ID 2 becomes a MacroRoot with MacroID "2" holding a
            // Macro whose text is "1 20 3".
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(Path);
            XmlNode profileNode = xmlDoc.SelectSingleNode("//MyMacros");
            // A profile without MyMacros gets no macro, but the file is still saved at the end.
            if (profileNode != null)
            {
                if (profileNode.ChildNodes.Count > 0)
                {
                    foreach (XmlNode node in profileNode)
                    {
                        // Every MyMacros child must be an element with a MacroID attribute. A
                        // child without one throws NullReferenceException here.
                        if (node.Attributes["MacroID"].Value == MacroID.ToString())
                        {
                            profileNode.RemoveChild(node);
                        }
                    }
                    // The new MacroRoot is appended after the remaining children, so a replaced
                    // macro moves to the end of MyMacros.
                    XmlElement MacroRootXML = xmlDoc.CreateElement("MacroRoot");
                    MacroRootXML.SetAttribute("MacroID", MacroID.ToString());
                    XmlElement MacroXML = xmlDoc.CreateElement("Macro");                         
                    MacroXML.InnerText = JoinByte(MacroCmdSave);
                    MacroRootXML.AppendChild(MacroXML);
                    profileNode.AppendChild(MacroRootXML);
                }
                else
                {
                    // The empty-list branch builds the same MacroRoot shape without any removal
                    // step.
                    XmlElement MacroRootXML = xmlDoc.CreateElement("MacroRoot");
                    MacroRootXML.SetAttribute("MacroID", MacroID.ToString());
                    XmlElement MacroXML = xmlDoc.CreateElement("Macro");
                    MacroXML.InnerText = JoinByte(MacroCmdSave);
                    MacroRootXML.AppendChild(MacroXML);
                    profileNode.AppendChild(MacroRootXML);
                }
            }
            // Saved whether or not MyMacros existed.
            xmlDoc.Save(Path);
        }
       
        /// <summary>
        /// 保存高级配置XML
        /// </summary>
        /// <param name="ConfigFileDir"></param>
        /// <param name="ConfigDetail"></param>
        public void AdvancedConfigSave(String ConfigFileDir, ArrayList ConfigDetail)
        {
            // Writes into a file whose root is MouseDataFile, the layout SaveAllMouseData
            // produces. Load runs first, so a missing file throws before the File.Exists check is
            // reached.
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(ConfigFileDir);
            if (File.Exists(ConfigFileDir))
            {
                /*选择根节点*/
                XmlNode xmlRoot = xmlDoc.SelectSingleNode("MouseDataFile");
                // Returns without saving when the root element is not MouseDataFile.
                if (xmlRoot == null)
                    return;
                // Here position 0 goes to RP, 1 to Scroll and 2 to DoubleClick, which is not
                // InitConfigArray's order. Scroll and DoubleClick must already exist under the
                // root, or NullReferenceException reaches the caller.
                xmlRoot.SelectSingleNode("RP").InnerText = ConfigDetail[0].ToString();
                xmlRoot.SelectSingleNode("Scroll").InnerText = ConfigDetail[1].ToString();
                xmlRoot.SelectSingleNode("DoubleClick").InnerText = ConfigDetail[2].ToString();                
                xmlDoc.Save(ConfigFileDir);
            }
        }
             


        /// <summary>
        /// 读取XML文件键盘索引
        /// </summary>
        /// <param name="XMLFilePath"></param>
        /// <returns></returns>
        public ArrayList ReadKeyBoardIndex(string XMLFilePath)
        {
            // Returns the text of each child of the first KeyBoardIndex element, in document
            // order. A file without that element throws NullReferenceException when the loop reads
            // ChildNodes.
            XmlDocument xmlDoc = new XmlDocument();
            // 获取XML文件
            xmlDoc.Load(XMLFilePath);
            ArrayList IndexList = new ArrayList();
            // 选择LXML的根节点
            XmlNode xmlRoot = xmlDoc.SelectSingleNode("//KeyBoardIndex");

            // 返回所有LXML节点
            foreach (XmlNode xmlData in xmlRoot.ChildNodes)
            {
                string strData = xmlData.InnerText;
                // 存储节点到数组里
                IndexList.Add(strData);
            }
            return IndexList;
        }

        #endregion




        public List<string> GetLanguageList()
        {

            // liCurrentLan is static, so clearing it empties the list for every instance and for
            // any code still holding the returned reference.
            liCurrentLan.Clear();
            //变量CurrentLan 当前语言
            string XmlPath = string.Empty;
            string XmlFinish = string.Empty;
            // GetLanguage returns the registry value, or "Chinese" when none is found. An empty
            // registry value is replaced by DefaultLanName below.
            CurrentLan = GetLanguage();
                // The file name is the language name plus ".xml", so "English" becomes
                // "English.xml".
                XmlFinish = CurrentLan + ".xml";
                if (CurrentLan == "")
                {
                    CurrentLan = DefaultLanName;
                    XmlFinish = CurrentLan + ".xml";
                }
            // Only these two names change the static font fields. Any other language keeps the
            // font set by the last matching call, or the 9f and empty defaults.
            switch (CurrentLan)
            {
                case "Chinese":
                    fontsize = 10f;
                    fontname = "微软雅黑";
                    break;
                case "English":
                    fontsize = 9f;
                    fontname = "Meiryo UI";
                    break;
            }
                    // A non-empty DeviceInfo.m_sLanFolderDir overrides LanFolderDir as the folder
                    // for the language file.
                    if (DeviceInfo.m_sLanFolderDir.Length > 0)
                        XmlPath = DeviceInfo.m_sLanFolderDir + "\\" + XmlFinish;
                    else
                        XmlPath = LanFolderDir + "\\" + XmlFinish;

                    XmlDocument xmlDoc = new XmlDocument();
                    // A missing language file makes Load throw, and nothing catches it.
                    xmlDoc.Load(XmlPath);
                    //选择根节点
                    XmlNode xmlRoot = xmlDoc.SelectSingleNode("//" + CurrentLan);

                    //读取节点
                    foreach (XmlNode xmlData in xmlRoot.ChildNodes)
                    {
                        // Entries follow the document order of the children, so their position in
                        // liCurrentLan comes straight from the file's layout.
                        liCurrentLan.Add(xmlData.InnerText);
                    }
            return liCurrentLan;
        }

        /// <summary>
        /// 从注册表获取当前语言
        /// </summary>
        public string GetLanguage()
        {
           
            try
            {
                // Looks under HKEY_LOCAL_MACHINE first, then under HKEY_CURRENT_USER when that key
                // is absent.
                RegistryKey MyReg = null;
                string settingValue = null;
                // OpenSubKey with writable true asks for write access. Under HKEY_LOCAL_MACHINE a
                // process without that right gets an exception, and the catch then tries
                // HKEY_CURRENT_USER instead.
                MyReg = Registry.LocalMachine.OpenSubKey("Software\\G91Pro\\G91Pro Driver\\Settings", true);
                if (MyReg == null)
                {
                    MyReg = Registry.CurrentUser.OpenSubKey("Software\\G91Pro\\G91Pro Driver\\Settings", true);
                }
                if (MyReg == null)
                {
                    // With neither key present the default is "Chinese", not DefaultLanName.
                    return "Chinese";
                }
                else
                {
                    // The value is read twice, once to test it and once to convert it with
                    // ToString, so non-string registry values come back in their ToString form.
                    if (MyReg.GetValue("LANGUAGE") != null)
                    {
                        settingValue = MyReg.GetValue("LANGUAGE").ToString();
                        MyReg.Close();
                        return settingValue;
                    }
                    else
                    {
                        MyReg.Close();
                        return "Chinese";
                    }
                }
            }
            catch (Exception)
            {
                // Repeats the HKEY_CURRENT_USER lookup after a failure on HKEY_LOCAL_MACHINE. An
                // exception here, for example when write access is denied again, is not caught and
                // reaches the caller.
                RegistryKey MyReg = Registry.CurrentUser.OpenSubKey("Software\\G91Pro\\G91Pro Driver\\Settings", true);
                // Without the key under HKCU either, the default language is used.
                if (MyReg == null)
                {
                    return "Chinese";
                }
                // Same result rules as the main path: the LANGUAGE value when present, "Chinese"
                // otherwise.
                if (MyReg.GetValue("LANGUAGE") != null)
                {
                    string settingValue = MyReg.GetValue("LANGUAGE").ToString();
                    MyReg.Close();
                    return settingValue;
                }
                else
                {
                    MyReg.Close();
                    return "Chinese";
                }
            }
        }

        public void CopyFolder(String sPath, String dPath)
        {

            // Directory.CreateDirectory also creates any missing parent folders of dPath.
            if (!Directory.Exists(dPath))
            {
                Directory.CreateDirectory(dPath);//目标目录不存在则创建

            }
            DirectoryInfo sDir = new DirectoryInfo(sPath);
            // sPath must exist, or GetFiles throws DirectoryNotFoundException.
            FileInfo[] fileArray = sDir.GetFiles();
            foreach (FileInfo file in fileArray)
            {
                // The overwrite flag true replaces files of the same name in the target. Files
                // that exist only in the target are left in place.
                file.CopyTo(dPath + "\\" + file.Name, true);
            }


            DirectoryInfo[] directoryArray = sDir.GetDirectories();

            foreach (DirectoryInfo ourDirectory in directoryArray)
            {
                // Recurses depth-first, copying each subfolder into a folder of the same name
                // under dPath.
                this.CopyFolder(ourDirectory.FullName, dPath + "//" + ourDirectory.Name);
            }
        }

        /// <summary>
        /// 保存宏数据
        /// </summary>
        /// <param name="Path"></param>
        /// <param name="macroData"></param>
        /// <param name="macroName"></param>
        public void WriteMacroXML(String Path, String macroData, String macroName, String macroID, String macroType)
        {

            // Writes a standalone macro file whose root is Macro, holding MacroName, MacroData,
            // MacroID and MacroType. No XML declaration is added, and Save replaces any existing
            // file.
            XmlDocument xmlDoc = new XmlDocument();
            /*XML设置的节点*/
            XmlElement MacroXML = xmlDoc.CreateElement("Macro");
            /*XML设置的子节点*/
            XmlElement macroNameXML = xmlDoc.CreateElement("MacroName");
            XmlElement macroDataXML = xmlDoc.CreateElement("MacroData");
            XmlElement macroIDXML = xmlDoc.CreateElement("MacroID");
            XmlElement macroTypeXML = xmlDoc.CreateElement("MacroType");
            macroNameXML.InnerText = macroName;
            macroDataXML.InnerText = macroData;
            macroIDXML.InnerText = macroID;
            macroTypeXML.InnerText = macroType;
            MacroXML.AppendChild(macroNameXML);
            MacroXML.AppendChild(macroDataXML);
            MacroXML.AppendChild(macroIDXML);
            MacroXML.AppendChild(macroTypeXML);
            // 写入节点
            xmlDoc.AppendChild(MacroXML);
            // 保存
            xmlDoc.Save(Path);
        }

        /// <summary>
        /// 读出宏数据
        /// </summary>
        /// <param name="Path"></param>
        /// <returns></returns>
        public ArrayList ReadMacroXML(String Path)
        {
            // Returns name, data, ID and type in that order. The list is empty when the root
            // element is not Macro.
            ArrayList macroAll = new ArrayList();
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(Path);
            // 选择根节点
            XmlNode macroNode = xmlDoc.SelectSingleNode("Macro");
            if (macroNode != null)
            {
                // Each of the four children must exist, or NullReferenceException reaches the
                // caller.
                String macroName = macroNode.SelectSingleNode("MacroName").InnerText;
                String macroData = macroNode.SelectSingleNode("MacroData").InnerText;
                String macroID = macroNode.SelectSingleNode("MacroID").InnerText;
                String macroType = macroNode.SelectSingleNode("MacroType").InnerText;
                macroAll.Add(macroName);
                macroAll.Add(macroData);
                macroAll.Add(macroID);
                macroAll.Add(macroType);
                // Splitting on single spaces means "1  2", with two spaces, gives three entries,
                // the middle one empty.
                string[] temp = macroData.Split(' ');
                // The shared MacroNameList.myMouseMacroData is replaced, not extended, by the
                // tokens of this macro.
                MacroNameList.myMouseMacroData.Clear();
                MacroNameList.myMouseMacroData.AddRange(temp);
            }
            return macroAll;
        }

        /// <summary>
        /// string里面的元素，数值前后加一个空格，合成字符串
        /// </summary>
        /// <param name="arr"></param>
        /// <returns></returns>
        public String JoinByte(ArrayList arr)
        {
            // 转化为字符串
            string strMacro = string.Empty;
            // Each element's ToString is followed by a space and the end is trimmed, so {12, 0,
            // 255} gives "12 0 255" and an empty list gives "". Trim also strips whitespace at the
            // start of the first element and the end of the last.
            for (int i = 0; i < arr.Count; i++)
            {
                strMacro += arr[i] + " ";
            }
            return strMacro.Trim();
        }


        /// <summary>
        /// 读取配置项
        /// </summary>
        /// <param name="Profile"></param>
        public void ReadCurrentProfile(String Profile)
        {
            // Load errors reach the caller before any field is reset.
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(Profile);
            // 选择LXML的根节点
            XmlNode mySetUp = xmlDoc.SelectSingleNode("//MySetUp");
            XmlNode myLED = xmlDoc.SelectSingleNode("//MyLight");
            XmlNode myMacro = xmlDoc.SelectSingleNode("//MyMacros");

            // A new list and a new setting object replace the old ones, so references taken
            // earlier keep the old data. MyLEDentity is not replaced: only the fields read below
            // change, and the rest keep their previous values.
            myMouseEntityList = new List<NewMouseEntity>();
            myAdvencedSetting = new AdvencedSetting();


            if (mySetUp != null)
            {
                // Children are handled in document order. Those with a MouseIndex attribute become
                // key entities, the others are matched by element name, and unknown names are
                // ignored.
                for (int i = 0; i < mySetUp.ChildNodes.Count; i++)
                {
                    NewMouseEntity Co = new NewMouseEntity();
                    if (mySetUp.ChildNodes[i].Attributes["MouseIndex"] != null)
                    {                        
                        // Convert.ToByte throws OverflowException for values outside 0–255 and
                        // FormatException for non-numeric text. Either stops the read partway,
                        // after the fields above were already reset.
                        Co.MouseIndex = Convert.ToByte(mySetUp.ChildNodes[i].Attributes["MouseIndex"].Value);
                        Co.USBText = mySetUp.ChildNodes[i].Attributes["MouseKeyName"].Value;
                        Co.USBID = Convert.ToByte(mySetUp.ChildNodes[i].Attributes["UsingID"].Value);
                        Co.byte1 = Convert.ToByte(mySetUp.ChildNodes[i].Attributes["UsingDataOne"].Value);
                        Co.byte2 = Convert.ToByte(mySetUp.ChildNodes[i].Attributes["UsingDataTwo"].Value);
                        Co.byte3 = Convert.ToByte(mySetUp.ChildNodes[i].Attributes["UsingDataThree"].Value);
                        Co.byte4 = Convert.ToByte(mySetUp.ChildNodes[i].Attributes["UsingDataFour"].Value);
                        // The entity list follows document order, the same order ModifyConfig
                        // relies on when it pairs children with list entries.
                        Co.USBName = mySetUp.ChildNodes[i].InnerText;
                        myMouseEntityList.Add(Co);
                    }
                    else
                    {
                        switch (mySetUp.ChildNodes[i].Name)
                        {                            
                            case "WheelLines":
                                // Convert.ToInt32 throws on empty or non-numeric text, so each of
                                // these elements must hold an integer.
                                myAdvencedSetting.WheelSpeed = Convert.ToInt32(mySetUp.ChildNodes[i].InnerText);
                                break;
                            case "DoubleClkSpeed":
                                myAdvencedSetting.DoubleClick = Convert.ToInt32(mySetUp.ChildNodes[i].InnerText);                            
                                break;
                            case "DPILevel":
                                myAdvencedSetting.CurrentDPILv = Convert.ToInt32(mySetUp.ChildNodes[i].InnerText);
                                break;
                            case "RPLevel":                            
                                myAdvencedSetting.ReportRate = Convert.ToInt32(mySetUp.ChildNodes[i].InnerText);
                                break;
                            case "DPIData":
                                // Needs at least seven space-separated integers. "400 800" throws
                                // IndexOutOfRangeException when index 2 is read, and values past
                                // the seventh are ignored.
                                string[] DPIdata = mySetUp.ChildNodes[i].InnerText.Split(' ');
                                myAdvencedSetting.DPIOne = Convert.ToInt32(DPIdata[0]);
                                myAdvencedSetting.DPITwo = Convert.ToInt32(DPIdata[1]);
                                myAdvencedSetting.DPIThree = Convert.ToInt32(DPIdata[2]);
                                myAdvencedSetting.DPIFour = Convert.ToInt32(DPIdata[3]);
                                myAdvencedSetting.DPIFive = Convert.ToInt32(DPIdata[4]);
                                myAdvencedSetting.DPISix = Convert.ToInt32(DPIdata[5]);
                                myAdvencedSetting.DPISeven = Convert.ToInt32(DPIdata[6]);
                                break;
                        }
                    }
                }
            }
            if (myLED != null)
            {
                // The LED fields are read only when MyLightMode exists. All the other attributes
                // read below must exist too.
                if (myLED.Attributes["MyLightMode"] != null)
                {
                    // Only these five labels set Mode. Any other text leaves the Mode already in
                    // MyLEDentity.
                    switch (myLED.Attributes["MyLightMode"].Value)
                    {
                        case "关闭":
                            MyLEDentity.Mode = Common.LEDentity.LightMode.关闭;
                            break;
                        case "常亮":
                            MyLEDentity.Mode = Common.LEDentity.LightMode.常亮;
                            break;
                        case "呼吸":
                            MyLEDentity.Mode = Common.LEDentity.LightMode.呼吸;
                            break;
                        case "七彩循环":
                            MyLEDentity.Mode = Common.LEDentity.LightMode.七彩循环;
                            break;
                        case "用户自定义":
                            MyLEDentity.Mode = Common.LEDentity.LightMode.用户自定义;
                            break;
                    }
                    // Each numeric attribute goes through Convert.ToInt32, so empty or non-numeric
                    // text throws FormatException.
                    MyLEDentity.ModeIndex = Convert.ToInt32(myLED.Attributes["MyLightIndex"].Value);
                    MyLEDentity.ColorIndex = Convert.ToInt32(myLED.Attributes["ColorIndex"].Value);
                    MyLEDentity.LightBreather = Convert.ToInt32(myLED.Attributes["MyLightBreather"].Value);
                    MyLEDentity.BreatherFrame = Convert.ToInt32(myLED.Attributes["BreatherFrame"].Value);
                    MyLEDentity.ColorCycleFrame = Convert.ToInt32(myLED.Attributes["ColorCycleFrame"].Value);
                    MyLEDentity.customerFrame = Convert.ToInt32(myLED.Attributes["ColorCycleFrame"].Value);
                    MyLEDentity.CustomizeColorIndex = Convert.ToInt32(myLED.Attributes["CustomizeColorIndex"].Value);
                    // Text "255 0 128" gives {255, 0, 128}. Empty text splits into one empty
                    // string, on which byte.Parse throws FormatException, and a value above 255
                    // throws OverflowException.
                    string[] tempStr = myLED.InnerText.Split(' ');
                    MyLEDentity.ColorBuff = Array.ConvertAll<string, byte>(tempStr, s => byte.Parse(s));
                }
            }
            if (myMacro != null)
            {
                // Cleared before refilling, so a profile with an empty MyMacros leaves
                // MacroCmdSave empty.
                MacroCmdSave.Clear();
                // Iterating an XmlNode enumerates its child nodes. Each MacroRoot's children,
                // normally one Macro element, add one string array each, so "1 20 3" adds {"1",
                // "20", "3"}. The MacroID attribute is not stored, only the document order.
                foreach(XmlNode node in myMacro)
                {
                    foreach(XmlNode macroNode in node)
                    {
                        String[] str = macroNode.InnerText.Split(' ');
                        MacroCmdSave.Add(str);
                    }
                }
                           
            }
        }



        public bool IsMacro(String Profile,int MacroID)
        {
            // Returns true when no child of MyMacros has the given MacroID, meaning the ID is
            // free.
            bool isFree = true;
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(Profile);
            // 选择LXML的根节点
            XmlNode myMacro = xmlDoc.SelectSingleNode("//MyMacros");
            // A profile without MyMacros leaves myMacro null, and the foreach then throws
            // NullReferenceException.
            foreach (XmlNode node in myMacro)
            {
                // Text and comment nodes have null Attributes and are skipped. An element child
                // without a MacroID attribute still throws NullReferenceException on the
                // comparison.
                if (node.Attributes != null)
                {
                    if (node.Attributes["MacroID"].Value == MacroID.ToString())
                    {
                        isFree = false;
                    }                   
                }
            }
            return isFree;
        }

        public ArrayList GetAll(DirectoryInfo dir)
        {
            ArrayList items = new ArrayList();
            // Lists only the top-level files of dir, in the order GetFiles returns them.
            FileInfo[] files = dir.GetFiles();

            foreach (FileInfo file in files)
            {
                // Contains is case-sensitive, so "DataBase.xml" and "DefaultProfile.xml" are
                // skipped but "database.xml" is listed.
                if (file.Name.Contains("DataBase") || file.Name.Contains("Default"))
                    continue;
                // Keeps only the name without extension, so "Game.xml" becomes "Game".
                items.Add(System.IO.Path.GetFileNameWithoutExtension(file.Name));
            }
            DirectoryInfo[] dirArray = dir.GetDirectories();
            foreach (DirectoryInfo ourDir in dirArray)
            {
                this.GetAll(ourDir);
            }
            return items;
        }

        public bool CheckUrlIsExists(string url)
        {
            // Locking on this instance makes concurrent calls on the same object wait for one
            // another, including during the network wait.
            lock (this)
            {
                Uri uri = null;
                try
                {
                    // Text that the Uri constructor rejects, such as a relative path, makes the
                    // method return false without any request.
                    uri = new Uri(url);
                }
                catch
                {
                    return false;
                }
                bool Exists = false;

                HttpWebRequest Req = HttpWebRequest.Create(uri) as HttpWebRequest;
                // A HEAD request asks only for status and headers, with a 5 second timeout.
                Req.Method = "HEAD";
                Req.Timeout = 5000;
                //得到回应
                try
                {
                    WebResponse response = Req.GetResponse();
                    HttpWebResponse MyResp = (HttpWebResponse)response;
                    // Only status 200 counts as existing on this path. Another success code, such
                    // as 204, leaves the result false.
                    if (MyResp.StatusCode == HttpStatusCode.OK)
                    {
                        Exists = true;
                    }
                    // Closing frees the connection for the next request to this host.
                    MyResp.Close();
                }
                catch (WebException ex)
                {
                    // With an HTTP response attached, every status except 404 counts as existing,
                    // so a 403 or a 500 returns true.
                    if (ex.Response != null)
                    {
                        try
                        {
                            Exists = ((ex.Response as HttpWebResponse).StatusCode != HttpStatusCode.NotFound);
                        }
                        catch
                        {
                            // When the response is not an HttpWebResponse, the "as" cast gives
                            // null and the property access throws. The result then falls back to
                            // whether the exception status reads Success.
                            Exists = (ex.Status == WebExceptionStatus.Success);
                        }
                    }
                    else
                    {
                        // With no response at all, as after a timeout, a DNS failure or a refused
                        // connection, the result is false.
                        Exists = false;
                    }
                }
                return Exists;
            }
        }

        public string OpenReadWithHttp(String URL, string strPostdata, string strEncoding)
        {
            try
            {
                //声明一个HttpWebRequest请求
                System.Text.Encoding encode = System.Text.Encoding.UTF8;
                HttpWebRequest _httpWebRequest = (HttpWebRequest)HttpWebRequest.Create(URL);
                // Waits up to 30 seconds for the response.
                _httpWebRequest.Timeout = 30000;
                _httpWebRequest.Method = "post";
                // strPostdata is sent as given. Nothing here escapes it for form encoding.
                _httpWebRequest.ContentType = "application/x-www-form-urlencoded";
                // ContentLength is the byte count, not the character count: "中" is three bytes in
                // UTF-8.
                byte[] data = encode.GetBytes(strPostdata);
                _httpWebRequest.ContentLength = data.Length;
                Stream stream = _httpWebRequest.GetRequestStream();
                stream.Write(data, 0, data.Length);
                stream.Close();
                HttpWebResponse httpWebResponse = (HttpWebResponse)_httpWebRequest.GetResponse();
                // A strEncoding name that Encoding.GetEncoding does not know throws, and the catch
                // below then returns "".
                using (StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream(), System.Text.Encoding.GetEncoding(strEncoding)))
                {

                    return streamReader.ReadToEnd();
                }
            }
            catch
            {
                // Every failure, including a timeout or an error status, becomes an empty string.
                // CheckNewSoftVersion and CheckNews treat "" as no answer.
                return "";
            }
        }

        public bool CheckNewSoftVersion(string _driverInfro)
        {
            // driverInfroList must already be filled by LoadNowDriverInfro. With an empty list,
            // index 0 throws ArgumentOutOfRangeException.
            if (CheckUrlIsExists(driverInfroList[0]))
            {
                // The body posted is _driverInfro, sent as is by OpenReadWithHttp.
                string getURL = OpenReadWithHttp(driverInfroList[0], _driverInfro, "utf-8");
                if (string.IsNullOrEmpty(getURL))
                    return false;
                else
                {
                    XmlDocument xmldoc = new XmlDocument();
                    // A null XmlResolver stops the parser from fetching external resources, such
                    // as a referenced DTD, while it reads the server reply.
                    xmldoc.XmlResolver = null;
                    xmldoc.LoadXml(getURL);
                    // The reply's elements sit in a default namespace, so XPath can match them
                    // only through a prefix, here "v", bound to that namespace.
                    XmlNamespaceManager nsmgr = new XmlNamespaceManager(new XmlDocument().NameTable);
                    nsmgr.AddNamespace("v", "http://schemas.datacontract.org/2004/07/CommonEntity");

                    ServerDriver = new Common.Entity.DriverEntity();
                    // Each of these elements must be in the reply. A missing one throws
                    // NullReferenceException, and a non-integer driver_id makes int.Parse throw
                    // FormatException.
                    ServerDriver.driver_id = int.Parse(xmldoc.SelectSingleNode("//v:driver_id", nsmgr).InnerText);
                    ServerDriver.driver_name = xmldoc.SelectSingleNode("//v:driver_name", nsmgr).InnerText;
                    ServerDriver.driver_version = xmldoc.SelectSingleNode("//v:driver_version", nsmgr).InnerText;
                    ServerDriver.down_Url = xmldoc.SelectSingleNode("//v:down_Url", nsmgr).InnerText;
                    ServerDriver.creat_Time = xmldoc.SelectSingleNode("//v:creat_Time", nsmgr).InnerText;
                    ServerDriver.driver_Memo = xmldoc.SelectSingleNode("//v:driver_Memo", nsmgr).InnerText;

                    // 将新的driver加入到数据库里面
                    xmldoc.DocumentElement.RemoveAttribute("xmlns:i");
                    string xmlns = xmldoc.InnerXml.Replace("xmlns", "xmlns1");
                    xmldoc.LoadXml(xmlns);

                    // Drops the renamed attribute so the root carries no leftover declaration.
                    xmldoc.DocumentElement.RemoveAttribute("xmlns1");

                    XmlDocument xmlDriver = new XmlDocument();
                    string str;
                    // The local update file sits under AppData on NT 6 or later and under the
                    // application folder on older systems.
                    if (IsHighSystemVersion())
                    {
                        str = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\G90Driver\\UpdateFile\\UpdateInfro.xml";          
                       
                    }
                    else
                        str = AppDomain.CurrentDomain.BaseDirectory + "DataFile\\UpdateFile\\UpdateInfro.xml";
                    // The local file must exist and contain ArrayOfDriverEntity, or the exception
                    // reaches the caller.
                    xmlDriver.Load(str);
                    XmlNode root = xmlDriver.SelectSingleNode("//ArrayOfDriverEntity");
                    // On an element, RemoveAll drops its attributes as well as its children,
                    // leaving an empty ArrayOfDriverEntity to refill.
                    root.RemoveAll();
                    
                    // Each child of the server's list is deep-copied into the local document
                    // through ImportNode. Nodes from another document cannot be appended without
                    // that step.
                    foreach (XmlNode drivers in xmldoc.SelectSingleNode("//ArrayOfDriverEntity", nsmgr))
                    {
                        XmlNode newNode = xmlDriver.ImportNode(drivers, true);//导入节点,创建一个新的Node，并复制给定的Node

                        root.AppendChild(newNode);
                    }
                    // The local list is saved before the version test, so it is refreshed whether
                    // or not the server version is newer.
                    xmlDriver.Save(str);

                    // System.Version compares parts as numbers: server "1.0.10" against local
                    // "1.0.9" gives 1 and returns true, while equal versions return false. A
                    // malformed string such as "1.a" throws.
                    Version serverVersion = new Version(ServerDriver.driver_version);
                    if (serverVersion.CompareTo(new Version(driverInfroList[2])) > 0)//如果version1比version2小就会返回-1,大于0,等于0
                    {
                        return true;
                    }
                    else
                        return false;
                }
            }
            else
                return false;
        }


        public string LoadNowDriverInfro()
        {
            XmlDocument xmlDriver = new XmlDocument();
            string str;
            // Chooses the same file location as CheckNewSoftVersion, so both read and write the
            // same UpdateInfro.xml.
            if (IsHighSystemVersion())
                {
                str = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\G90Driver\\UpdateFile\\UpdateInfro.xml";
            }
            else
                str = AppDomain.CurrentDomain.BaseDirectory + "DataFile\\UpdateFile\\UpdateInfro.xml";
            if (!File.Exists(str))
            {
                // A missing file returns "" and leaves driverInfroList unchanged.
                return "";
            }
            else
            {
                xmlDriver.Load(str);
                XmlNode root = null;
                // Appends the URL attribute of the first HttpURLAddress as entry 0. Entries 1–3
                // come from the attributes of DriverLocalInfro, and a missing element or attribute
                // throws NullReferenceException.
                driverInfroList.Add(xmlDriver.SelectSingleNode("//HttpURLAddress").Attributes["URL"].Value);
                root = xmlDriver.SelectSingleNode("//DriverLocalInfro");
                driverInfroList.Add(root.Attributes["DriverName"].Value);
                driverInfroList.Add(root.Attributes["DriverVersion"].Value);
                driverInfroList.Add(root.Attributes["IsHit"].Value);
                // Returns the whole file as markup after the four values have been appended.
                return xmlDriver.InnerXml;
            }
           
           

        }



        public bool CheckNews(System.Windows.Forms.Control obj)
        {
            Common.Entity.TaskEntity serverTask;
            string str_taskinfro;
            string nowpath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\G91ProDriver\\XMLFile";
            string dif_imgPath = string.Empty;
            string str;
            // On NT 6 or later both TaskNews.xml and the image folder live under the per-user
            // AppData XML folder. Otherwise they are under the application folder.
            if (IsHighSystemVersion())
            {
                str = nowpath + "\\TaskNews.xml";
                dif_imgPath = nowpath + "\\image\\";
            }
            else
            {
                str = AppDomain.CurrentDomain.BaseDirectory + "DataFile\\XMLFile\\TaskNews.xml";
                dif_imgPath = AppDomain.CurrentDomain.BaseDirectory + "image\\";
            }

            string taskid = string.Empty;
            XmlDocument taskDoc = new XmlDocument();
            // TaskNews.xml must exist locally, or Load throws to the caller.
            taskDoc.Load(str);
            XmlNode root = taskDoc.SelectSingleNode("//NewsTaskList");

            // taskid ends up as the TaskID of the last child of NewsTaskList. With no children it
            // stays empty, and int.Parse on it later throws FormatException.
            foreach (XmlNode task in root.ChildNodes)
            {
                taskid = task.Attributes["TaskID"].Value;
            }
                // The server URL is the URL attribute of the first HttpURLAddress in TaskNews.xml.
                string url = taskDoc.SelectSingleNode("//HttpURLAddress").Attributes["URL"].Value;
                if (!CheckUrlIsExists(url))
                {
                    return false;
                }
                else
                {
                    str_taskinfro = OpenReadWithHttp(url, "getNewTask,G91ProDriver", "utf-8");
                    // The reply must begin exactly with "<TaskEntity". A reply that starts with an
                    // XML declaration or whitespace is treated as no news and returns false.
                    if (string.IsNullOrEmpty(str_taskinfro) || !str_taskinfro.StartsWith("<TaskEntity"))
                        return false;
                    else
                    {
                        taskDoc = new XmlDocument();
                        // A null XmlResolver keeps the parser from fetching external resources
                        // while it reads the server reply.
                        taskDoc.XmlResolver = null;
                        taskDoc.LoadXml(str_taskinfro);
                        XmlNamespaceManager nsmgr = new XmlNamespaceManager(new XmlDocument().NameTable);
                        nsmgr.AddNamespace("v", "http://schemas.datacontract.org/2004/07/CommonEntity");

                        serverTask = new Common.Entity.TaskEntity();
                        serverTask.TaskID = int.Parse(taskDoc.SelectSingleNode("//v:TaskID", nsmgr).InnerText);
                        serverTask.title = taskDoc.SelectSingleNode("//v:title", nsmgr).InnerText;
                        serverTask.content = taskDoc.SelectSingleNode("//v:content", nsmgr).InnerText;
                        serverTask.linkUrl = taskDoc.SelectSingleNode("//v:linkUrl", nsmgr).InnerText;
                        serverTask.Base64Img = taskDoc.SelectSingleNode("//v:Base64Img", nsmgr).InnerText;
                        if (!string.IsNullOrEmpty(serverTask.Base64Img))
                        {
                            // Invalid Base64 makes Convert.FromBase64String throw FormatException
                            // to the caller.
                            byte[] imageBytes = Convert.FromBase64String(serverTask.Base64Img);
                            // Image.FromStream needs its stream to stay open for as long as the
                            // image is used, so the MemoryStream is kept alive with the image, not
                            // disposed here.
                            MemoryStream imageStream = new MemoryStream(imageBytes);
                            serverTask.img = Image.FromStream(imageStream);
                        }
                        serverTask.TaskType = taskDoc.SelectSingleNode("//v:TaskType", nsmgr).InnerText;
                        serverTask.creatTime = taskDoc.SelectSingleNode("//v:creatTime", nsmgr).InnerText;
                        serverTask.MactchDriver = taskDoc.SelectSingleNode("//v:MactchDriver", nsmgr).InnerText;
                        // A task is stored only when its ID differs from the stored one and
                        // MactchDriver is "全部" or the same driver name used in the request body.
                        if (int.Parse(taskid) != serverTask.TaskID && (serverTask.MactchDriver == "全部" || serverTask.MactchDriver == "G91ProDriver"))
                        {
                            // 将新的消息加入到数据库里面
                            taskDoc = new XmlDocument();

                            taskDoc.Load(str);
                            root = taskDoc.SelectSingleNode("//NewsTaskList");

                            // Every child of NewsTaskList gets the new ID, so the next call
                            // compares against this task and does not store it twice.
                            foreach (XmlNode task in root.ChildNodes)
                            {
                                task.Attributes["TaskID"].Value = serverTask.TaskID.ToString();
                            }
                            // Builds one NewsHistory record whose children hold the ID, type,
                            // title, receive time, content, link and image path.
                            XmlElement rootnew = taskDoc.CreateElement("NewsHistory");
                            XmlElement xmlData2 = taskDoc.CreateElement("MessageID");
                            xmlData2.InnerText = serverTask.TaskID.ToString();
                            rootnew.AppendChild(xmlData2);

                            xmlData2 = taskDoc.CreateElement("MessageType");
                            xmlData2.InnerText = serverTask.TaskType;
                            rootnew.AppendChild(xmlData2);

                            xmlData2 = taskDoc.CreateElement("MessageTitle");
                            xmlData2.InnerText = serverTask.title;
                            rootnew.AppendChild(xmlData2);

                            xmlData2 = taskDoc.CreateElement("ReceviceTime");
                            // DateTime.Now.ToString() uses the current culture's format, so the
                            // stored time text differs between machines with different regional
                            // settings.
                            xmlData2.InnerText = System.DateTime.Now.ToString();
                            rootnew.AppendChild(xmlData2);

                            xmlData2 = taskDoc.CreateElement("MessageContent");
                            xmlData2.InnerText = serverTask.content;
                            rootnew.AppendChild(xmlData2);

                            xmlData2 = taskDoc.CreateElement("MessageUrl");
                            xmlData2.InnerText = serverTask.linkUrl;
                            rootnew.AppendChild(xmlData2);


                            // Despite its name, this element holds the path of the saved image
                            // file, or stays empty when the task has no image.
                            xmlData2 = taskDoc.CreateElement("MessageBase64Img");
                            if (serverTask.img != null)
                            {
                                // CreateDirectory makes the image folder on first use.
                                if (!Directory.Exists(dif_imgPath))
                                    Directory.CreateDirectory(dif_imgPath);
                                // The file name is the current tick count plus ".png", giving each
                                // saved image its own name unless two saves fall in the same tick.
                                string imageFile = dif_imgPath + System.DateTime.Now.Ticks + ".png";

                                serverTask.img.Save(imageFile);
                                xmlData2.InnerText = imageFile;
                            }
                            rootnew.AppendChild(xmlData2);

                            // NewsHistoryList must exist in TaskNews.xml, or the append throws
                            // NullReferenceException before the save.
                            root = taskDoc.SelectSingleNode("//NewsHistoryList");
                            root.AppendChild(rootnew);

                            taskDoc.Save(str);
                            obj.Invoke(new MethodInvoker(delegate()
                            {
                                if (serverTask.TaskType == "1")
                                {

                                }
                                else
                                {
                                }
                            }));
                        }
                        // Returns true whenever a valid task reply was parsed, whether or not it
                        // was new and stored.
                        return true;
                    }
                }
        }

        public string BuildXml(CustomEntity entity)
        {
            StringBuilder sb = new StringBuilder();
            // The output is a string, not a file. The declaration and a Root element wrap one
            // element per property.
            sb.Append("<?xml version=\"1.0\" encoding=\"utf-8\" ?>\r\n");
            sb.Append("<Root>\r\n");
            try
            {
                // Collects public and non-public instance properties of CustomEntity.
                // GetProperties returns them in no guaranteed order, so the element order in the
                // output cannot be relied on.
                System.Reflection.PropertyInfo[] pis = typeof(CustomEntity).GetProperties(System.Reflection.BindingFlags.Instance
                  | System.Reflection.BindingFlags.Public
                  | System.Reflection.BindingFlags.NonPublic
                  | System.Reflection.BindingFlags.GetProperty);

                foreach (System.Reflection.PropertyInfo pi in pis)
                {
                    // Reads each property's value by reflection on the given entity. If any getter
                    // throws, the catch ends the loop, and only the elements written before it
                    // appear inside Root.
                    object val = typeof(CustomEntity).InvokeMember(pi.Name,
                      System.Reflection.BindingFlags.Instance
                      | System.Reflection.BindingFlags.Public
                      | System.Reflection.BindingFlags.NonPublic
                      | System.Reflection.BindingFlags.GetProperty,
                      null, entity, null);

                    // Each element is named after its property, such as <Title>value</Title> for a
                    // property Title.
                    sb.Append("<" + pi.Name + ">");
                    // Convert.ToString returns an empty string for null, so a null property
                    // becomes an empty element. The value is escaped so markup characters cannot
                    // break the document.
                    sb.Append(FixXml(ConvertToString(val)));
                    sb.Append("</" + pi.Name + ">\r\n");
                }
            }
            catch (Exception)
            {
            }

            sb.Append("</Root>\r\n");
            return sb.ToString();
        }

        /// <summary>
        /// For example, "a&lt;b &amp; c" becomes "a&amp;lt;b &amp;amp; c".
        /// </summary>
        private static string FixXml(string s)
        {
            // "&" must be replaced first. Otherwise the "&" inside the later "&gt;" and other
            // entities would be escaped again, giving "&amp;gt;".
            return s.Replace("&", "&amp;").Replace(">", "&gt;").Replace("<", "&lt;").Replace("\"", "&quot;").Replace("'", "&apos;");
        }

        private static string ConvertToString(object val)
        {
            if (val is System.DateTime)
            {
                // Uses a fixed pattern with milliseconds. The ":" in a custom format is the
                // culture's time separator, so the text can still vary by culture.
                return ((DateTime)val).ToString("yyyy-MM-dd HH:mm:ss.fff");
            }
            else if (val is System.Enum)
            {
                // Format "d" writes the enum's numeric value, so a member whose value is 2 becomes
                // "2" rather than its name.
                return Enum.Format(val.GetType(), val, "d");
            }
            else if (val is Boolean)
            {
                // Booleans are written as "1" and "0" instead of "True" and "False".
                if ((Boolean)val == true)
                    return "1";
                else
                    return "0";
            }
            else
            {
                // Other values use Convert.ToString with the current culture, so a double such as
                // 1.5 may be written as "1,5" on some systems.
                return Convert.ToString(val);
            }
        }

        public int GetSystem()
        {
            // Looks only at the version reported by Environment.OSVersion.
            OperatingSystem osInfo = System.Environment.OSVersion;
            // Major 6 or more with minor above 1 gives 3. For example, 6.2 gives 3, 6.1 gives 1,
            // and 6.0 or 10.0 (minor 0) gives 0.
            if (osInfo.Version.Major >= 6 && osInfo.Version.Minor > 1)
                return 3;
            else 
            {
                if (osInfo.Version.Major >= 6 && osInfo.Version.Minor == 1)
                    return 1;
                else
                    return 0;
            }
        }


        public string getLocalMac()
        {
            String mac = null;
            // Queries WMI for every network adapter configuration.
            ManagementObjectSearcher query = new ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection queryCollection = query.Get();
            foreach (ManagementObject mo in queryCollection)
            {
                // Takes the first adapter whose IPEnabled property reads True, in the order WMI
                // returns them. With no such adapter the method returns null.
                if (mo["IPEnabled"].ToString() == "True")
                {
                    mac = mo["MacAddress"].ToString();
                    break;
                }
            }
            return mac;
        }

        /// <summary>
        /// Builds a new MouseDataFile document and overwrites path. The children come in this
        /// order: DeciveType, one Macro per list entry, then RelationData, MacroNo, DPIData, DPILV
        /// and RP.
        /// </summary>
        public static void SaveAllMouseData(string path, ArrayList _MouserelationList, List<ArrayList> _MacroDataList, ArrayList arr)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "utf-8", ""));
            /*根节点*/
            XmlNode xmlRoot = xmlDoc.CreateNode(XmlNodeType.Element, "MouseDataFile", "");
            /*当前节点*/
            XmlElement RelationData = xmlDoc.CreateElement("RelationData");
            XmlElement MacroData = xmlDoc.CreateElement("MacroNo");
            XmlElement DPIData = xmlDoc.CreateElement("DPIData");
            XmlElement DPILV = xmlDoc.CreateElement("DPILV");
            XmlElement RP = xmlDoc.CreateElement("RP");
            XmlElement DeciveType = xmlDoc.CreateElement("DeciveType");
            // Written as the fixed text "Mouse". ReadMouseConfigure hands it back to its caller
            // through the Decive parameter.
            DeciveType.InnerText = "Mouse";
            xmlDoc.AppendChild(xmlRoot);
            xmlRoot.AppendChild(DeciveType);
            string strMacroNo = string.Empty;
            //宏数据
            #region 保存宏
            for (int i = 0; i < _MacroDataList.Count; i++)
            {
                string Data = string.Empty;
                /*XML设置的节点*/
                XmlElement MacroXml = xmlDoc.CreateElement("Macro");
                /*--XML设置的子节点--*/
                XmlElement xmlid = xmlDoc.CreateElement("ID");
                // The variable names do not match the element names: xmlsize creates "Type" from
                // entry 1, and xmlName creates "Size" from entry 2. Each macro list is therefore
                // ID, Type, Size, then data values.
                XmlElement xmlsize = xmlDoc.CreateElement("Type");
                XmlElement xmlmacrodata = xmlDoc.CreateElement("Data");
                XmlElement xmlName = xmlDoc.CreateElement("Size");

                xmlid.InnerText = _MacroDataList[i][0].ToString();
                xmlsize.InnerText = _MacroDataList[i][1].ToString();
                xmlName.InnerText = _MacroDataList[i][2].ToString();

                // The data values from index 3 on are joined with spaces and no trailing space.
                // {5, 1, 3, 10, 20, 30} gives ID 5, Type 1, Size 3 and Data "10 20 30", while a
                // list of only three entries gives empty Data.
                for (int j = 3; j < _MacroDataList[i].Count; j++)
                {
                    if (j + 1 == _MacroDataList[i].Count)
                    {
                        Data += _MacroDataList[i][j].ToString();
                    }
                    else
                    {
                        Data += _MacroDataList[i][j].ToString() + " ";
                    }
                }

                xmlmacrodata.InnerText = Data;
                MacroXml.AppendChild(xmlid);
                MacroXml.AppendChild(xmlsize);
                MacroXml.AppendChild(xmlName);
                MacroXml.AppendChild(xmlmacrodata);
                xmlRoot.AppendChild(MacroXml);

            }
            #endregion

            // arr must hold at least five entries, in the order RelationData, MacroNo, DPIData,
            // DPILV, RP. A shorter list throws ArgumentOutOfRangeException before the save.
            RelationData.InnerText = arr[0].ToString();
            MacroData.InnerText = arr[1].ToString();
            DPIData.InnerText = arr[2].ToString();
            DPILV.InnerText = arr[3].ToString();
            RP.InnerText = arr[4].ToString();

            // 将节点添加到文件中            
            xmlRoot.AppendChild(RelationData);
            xmlRoot.AppendChild(MacroData);
            xmlRoot.AppendChild(DPIData);
            xmlRoot.AppendChild(DPILV);
            xmlRoot.AppendChild(RP);
            // Save replaces any existing file at path. Nothing is written if an earlier step
            // threw.
            xmlDoc.Save(path);
        }

        /// <summary>
        /// 读取XML配置文件
        /// </summary>
        /// <param name="filepath"></param>
        public static void ReadMouseConfigure(string filepath, ref ArrayList _MouserelationList, ref List<ArrayList> _MacroDataList, ref string Decive)
        {
            // Appends to the lists passed in without clearing them, so the caller must pass
            // existing lists, and repeated reads add duplicates.
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(filepath);
            // Without a MouseDataFile element the method returns with every ref argument
            // unchanged.
            XmlNode xmlRoot = xmlDoc.SelectSingleNode("//MouseDataFile");
            if (xmlRoot != null)
            {
                foreach (XmlNode data in xmlRoot.ChildNodes)
                {
                    #region 设备类型
                    // Children are matched by LocalName, so a namespace prefix on an element would
                    // not stop the match.
                    if (data.LocalName == "DeciveType")
                    {
                        Decive = data.InnerText;
                    }
                    #endregion
                    #region 保存宏
                    if (data.LocalName == "Macro")
                    {
                        // InnerXml returns escaped markup, so text holding "&" comes back as
                        // "&amp;".
                        string MacroID = data.SelectSingleNode("ID").InnerXml;
                        string MacroType = data.SelectSingleNode("Type").InnerXml;
                        string MacroData = data.SelectSingleNode("Data").InnerXml;
                        string MacroSize = data.SelectSingleNode("Size").InnerXml;
                        // The list is rebuilt in the layout SaveAllMouseData takes: ID, Type,
                        // Size, then data tokens, all as strings.
                        ArrayList tempMacro = new ArrayList();
                        tempMacro.Add(MacroID);
                        tempMacro.Add(MacroType);
                        tempMacro.Add(MacroSize);
                        // Empty Data splits into one empty string, so a macro saved with no data
                        // comes back with four entries instead of three.
                        string[] tmp = MacroData.Split(' ');
                        for (int j = 0; j < tmp.Length; j++)
                        {
                            tempMacro.Add(tmp[j]);
                        }
                        _MacroDataList.Add(tempMacro);
                    }
                    #endregion
                    #region 关联数据
                    if (data.LocalName == "RelationData")
                    {
                        // RelationData is split on commas, unlike the space-separated fields, so
                        // "1,2,3" adds three entries.
                        string[] temp = data.InnerText.Split(',');
                        for (int j = 0; j < temp.Length; j++)
                        {
                            _MouserelationList.Add(temp[j]);
                        }
                    }
                    #endregion

                }

            }
        }

        #region 编程操作


        /// <summary>
        /// 根据ID删除
        /// </summary>
        /// <param name="ID"></param>
        public void DelMacro(String APPConfigPath, int ID)
        {
            // Removes the MyMacros children whose MacroID equals ID. The file is saved even when
            // MyMacros is absent.
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(APPConfigPath);
            XmlNode profileNode = xmlDoc.SelectSingleNode("//MyMacros");
            if (profileNode != null)
            {
                foreach (XmlNode node in profileNode)
                {
                    // Text and comment children have null Attributes and are skipped. An element
                    // child without MacroID throws NullReferenceException.
                    if (node.Attributes != null)
                    {
                        if (node.Attributes["MacroID"].Value == ID.ToString())
                        {
                            profileNode.RemoveChild(node);
                        }
                    }
                }
            }
            xmlDoc.Save(APPConfigPath);
        }

        public void DelMacroAll(String APPConfigPath)
        {
            // Load errors reach the caller.
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(APPConfigPath);
            XmlNode profileNode = xmlDoc.SelectSingleNode("//MyMacros");
            if (profileNode != null)
            {
                // RemoveAll clears both the children and any attributes of MyMacros. The empty
                // element stays, so UpdateProfileMacro can still find it and add macros.
                profileNode.RemoveAll();
            }
            xmlDoc.Save(APPConfigPath);
        }

        #endregion

        #region 属于工具的操作
        public static bool IsConnectInternet()
        {
            int Description = 0;
            // Passes the int by value, so the flags the API reports are lost and only the boolean
            // connection state is returned.
            return InternetGetConnectedState(Description, 0);
        }

         /// <summary>
        /// Keycode转换成Key
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public String ValueToKey(int KeyValue)
        {
            String temp = String.Empty;
            // The explicit cases give short names for some codes. Any other code falls through to
            // the name from the Keys enum.
            switch (KeyValue)
            {
                #region 按键字符
                case 44://PrtSc
                    {
                        temp = "Print";
                        break;
                    }
                // Gives "Lwin" here and "Rwin" for 92. Codes 227 and 231 further down map to the
                // same two names.
                case 91://LWIN Windows 键
                    {
                        temp = "Lwin";
                        break;
                    }
                case 92://RWIN Windows 键
                    {
                        temp = "Rwin";
                        break;
                    }
                case 160://LShift
                    {
                        temp = "LShift";
                        break;
                    }
                case 161://RShift
                    {
                        temp = "RShift";
                        break;
                    }
                case 162://LCrtl
                    {
                        temp = "LCtrl";
                        break;
                    }
                case 163://RCrtl
                    {
                        temp = "RCtrl";
                        break;
                    }
                case 164://LAlt
                    {
                        temp = "LAlt";
                        break;
                    }
                case 165:
                    {
                        temp = "RAlt";
                        break;
                    }
                #region 键盘操作
                // Codes 224 to 231 map to the same modifier names as 160 to 165 and 91 and 92, so
                // several codes share one name.
                case 227://Windows 键
                    {
                        temp = "Lwin";
                        break;
                    }
                case 231://Windows 键
                    {
                        temp = "Rwin";
                        break;
                    }
                // Both 110 and 46 give "Del", so the returned text alone does not tell these two
                // codes apart.
                case 110://Decimal 键 .
                    {
                        temp = "Del";
                        break;
                    }
                case 191://Divide 键 /
                    {
                        temp = "/";
                        break;
                    }
                case 190://OemPeriod
                    {
                        temp = ">";
                        break;
                    }
                case 188://OemComma
                    {
                        temp = "<";
                        break;
                    }
                case 220://OemBack 键 \
                    {
                        temp = "\\";
                        break;
                    }
                case 221://OemClose
                    {
                        temp = "]";
                        break;
                    }
                case 219://OemOpenBrackets
                    {
                        temp = "[";
                        break;
                    }
                case 187://Oemplus
                    {
                        temp = "=";
                        break;
                    }
                case 189://OemMinus
                    {
                        temp = "-";
                        break;
                    }
                case 46://Del 键
                    {
                        temp = "Del";
                        break;
                    }
                case 222://单引号 OemQuotes
                    {
                        temp = "'";
                        break;
                    }

                case 186://OemSemicolon
                    {
                        temp = ";";
                        break;
                    }
                case 106://KeyPad Multiply
                    {
                        temp = "Keypad *";
                        break;
                    }
                case 111://KeyPad Divide
                    {
                        temp = "Keypad /";
                        break;
                    }

                case 20://大写锁定键 Caps Lock 键
                    {
                        temp = "Caps";
                        break;
                    }
                case 225://Shift左 键
                    {
                        temp = "LShift";
                        break;
                    }
                case 224://Ctrl左 键
                    {
                        temp = "LCtrl";
                        break;
                    }
                case 226://Alt左 键
                    {
                        temp = "LAlt";
                        break;
                    }
                case 192://OemTilde  ‘
                    {
                        temp = "`";
                        break;
                    }
                case 229://Shift右 键
                    {
                        temp = "RShift";
                        break;
                    }
                case 230://Alt右 键
                    {
                        temp = "RAlt";
                        break;
                    }
                case 228://Ctrl右 键
                    {
                        temp = "RCtrl";
                        break;
                    }
                // Without these cases, 48 to 57 would come out as the Keys names "D0" to "D9".
                // Here they give the bare digits.
                case 48://主要键盘上方 数字0
                    {
                        temp = "0";
                        break;
                    }
                case 49:
                    {
                        temp = "1";
                        break;
                    }
                case 50:
                    {
                        temp = "2";
                        break;
                    }
                case 51:
                    {
                        temp = "3";
                        break;
                    }
                case 52:
                    {
                        temp = "4";
                        break;
                    }
                case 53:
                    {
                        temp = "5";
                        break;
                    }
                case 54:
                    {
                        temp = "6";
                        break;
                    }
                case 55:
                    {
                        temp = "7";
                        break;
                    }
                case 56:
                    {
                        temp = "8";
                        break;
                    }
                case 57:
                    {
                        temp = "9";
                        break;
                    }
                // Without these cases, 96 to 105 would come out as "NumPad0" to "NumPad9" from the
                // Keys enum.
                case 96://小键盘 0
                    {
                        temp = "Keypad 0";
                        break;
                    }
                case 97://小键盘 1
                    {
                        temp = "Keypad 1";
                        break;
                    }
                case 98://小键盘 2
                    {
                        temp = "Keypad 2";
                        break;
                    }
                case 99://小键盘 3
                    {
                        temp = "Keypad 3";
                        break;
                    }
                case 100://小键盘 4
                    {
                        temp = "Keypad 4";
                        break;
                    }
                case 101://小键盘 5
                    {
                        temp = "Keypad 5";
                        break;
                    }
                case 102://小键盘 6
                    {
                        temp = "Keypad 6";
                        break;
                    }
                case 103://小键盘 7
                    {
                        temp = "Keypad 7";
                        break;
                    }
                case 104://小键盘 8
                    {
                        temp = "Keypad 8";
                        break;
                    }
                case 105://小键盘 9
                    {
                        temp = "Keypad 9";
                        break;
                    }
                case 107://小键盘 +
                    {
                        temp = "Keypad +";
                        break;
                    }
                case 109://小键盘 -
                    {
                        temp = "Keypad -";
                        break;
                    }
                default:
                    {
                        // Other codes use the Keys enum name, so 65 gives "A". Keys carries the
                        // Flags attribute, so a value with no single member may render as a
                        // combination of names or as the number.
                        temp = ((Keys)KeyValue).ToString();
                        break;
                    }
                #endregion
                #endregion
            }
            return temp;
        }


        /// <summary>
        /// 存储XML配置信息
        /// </summary>
        /// <param name="ConfigFileDir"></param>
        /// <param name="Co"></param>
        /// <param name="Name"></param>
        /// <param name="index"></param>
        public void UpdateCurrentProfileKey(String ConfigFileDir, Common.NewMouseEntity Co, string Name, string index)
        {
            // Load errors reach the caller. Only MySetUp is changed here.
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(ConfigFileDir);
            // 选择LXML的根节点
            XmlNode mySetUp = xmlDoc.SelectSingleNode("//MySetUp");
            XmlNode myLEDLight = xmlDoc.SelectSingleNode("//MyLight");
            XmlElement ConfigXml = xmlDoc.CreateElement("Config");
           
            // Without MySetUp the method neither changes nor saves the file.
            if (mySetUp != null)
            {
                for (int i = 0; i < mySetUp.ChildNodes.Count; i++)
                {
                    // Keys are matched on their MouseKeyName text, not on MouseIndex. Setting
                    // elements have no such attribute and are skipped.
                    if (mySetUp.ChildNodes[i].Attributes["MouseKeyName"] != null)
                    {
                        // Every key whose MouseKeyName equals index is updated, and MouseKeyName
                        // is then overwritten with Co.USBText. A later call for the same key must
                        // pass the new text.
                        if (mySetUp.ChildNodes[i].Attributes["MouseKeyName"].Value == index.ToString())
                        {
                            mySetUp.ChildNodes[i].Attributes["UsingID"].Value = Co.USBID.ToString();
                            mySetUp.ChildNodes[i].Attributes["UsingDataOne"].Value = Co.byte1.ToString();
                            mySetUp.ChildNodes[i].Attributes["UsingDataTwo"].Value = Co.byte2.ToString();
                            mySetUp.ChildNodes[i].Attributes["UsingDataThree"].Value = Co.byte3.ToString();
                            mySetUp.ChildNodes[i].Attributes["UsingDataFour"].Value = Co.byte4.ToString();
                            mySetUp.ChildNodes[i].Attributes["MouseKeyName"].Value = Co.USBText.ToString();
                            // The element text receives the Name argument, which
                            // ReadCurrentProfile reads back as USBName.
                            mySetUp.ChildNodes[i].InnerText = Name;
                        }
                    }
                }                
                xmlDoc.Save(ConfigFileDir);
            }
        }
        #endregion

        #region RGB color manager
        /// <summary>
        /// Stores one RGB color per picture box, keyed by the box's Name.
        /// </summary>
        public void UpdateColor(string ConfigFileDir,List<ROGColorPicBox> boxList)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(ConfigFileDir);
            // 选择LXML的根节点
            XmlNode myDrawing = xmlDoc.SelectSingleNode("//MyDrawing");
            // On first use a MyDrawing element is built with one Color element per box. Each holds
            // the box name as text and R, G and B attributes from 0 to 255.
            if (myDrawing == null)
            {               
                XmlElement ConfigXml = xmlDoc.CreateElement("MyDrawing");
                foreach (ROGColorPicBox co in boxList)
                {
                    XmlElement xmlname = xmlDoc.CreateElement("Color");
                    xmlname.InnerText = co.Name;
                    xmlname.SetAttribute("R", co.UserColor.R.ToString());
                    xmlname.SetAttribute("G", co.UserColor.G.ToString());
                    xmlname.SetAttribute("B", co.UserColor.B.ToString());
                    ConfigXml.AppendChild(xmlname);
                }
                // MyDrawing is added under the document's root element.
                xmlDoc.DocumentElement.AppendChild(ConfigXml);
            }
            else
            {
                // When MyDrawing exists, only Color elements whose text matches a box name get new
                // values. A box without a matching element is not added on this path.
                foreach (XmlNode data in myDrawing)
                {
                    foreach (ROGColorPicBox co in boxList)
                    {
                        if (data.InnerText == co.Name)
                        {
                            // A matched element must already carry R, G and B attributes, or
                            // NullReferenceException reaches the caller before the save.
                            data.Attributes["R"].Value = co.UserColor.R.ToString();
                            data.Attributes["G"].Value = co.UserColor.G.ToString();
                            data.Attributes["B"].Value =  co.UserColor.B.ToString();
                        }
                    }
                }
            }            
            
            // Saved in both branches.
            xmlDoc.Save(ConfigFileDir);
        }

        public void GetDefaultColorList(string ConfigFileDir, ref List<ROGColorPicBox> boxList)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(ConfigFileDir);
            // Without MyDrawing every box keeps its current UserColor.
            XmlNode myDrawing = xmlDoc.SelectSingleNode("//MyDrawing");
            if (myDrawing != null)
            {
                foreach (XmlNode data in myDrawing)
                {
                    // Children without an R attribute, such as text or comment nodes, are skipped.
                    if (data.Attributes["R"] != null)
                    {
                        foreach (ROGColorPicBox button in boxList)
                        {
                            // Every box whose Name equals the element text gets the color, so
                            // duplicate names share one stored color.
                            if (button.Name == data.InnerText)
                            {                                
                                // Convert.ToInt16 accepts values up to 32767, but Color.FromArgb
                                // throws ArgumentException for any part above 255 or below 0.
                                int R = Convert.ToInt16(data.Attributes["R"].Value);
                                int G = Convert.ToInt16(data.Attributes["G"].Value);
                                int B = Convert.ToInt16(data.Attributes["B"].Value);
                                // FromArgb with three values sets alpha to 255. The boxes in the
                                // list are changed in place, and the list itself is never
                                // replaced.
                                button.UserColor = Color.FromArgb(R, G, B);
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
