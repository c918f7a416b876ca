/*
 * A skinned Windows Forms dialog manages the mouse's profile XML files in
 * DeviceInfo.m_sXmlFolderDir: it lists, creates, deletes, imports, exports and renames them, and
 * applies one to the device over HID. Applying starts in btnok_MouseClick, which loads the profile
 * into myxmlApp, clears the device's macros, sets system mouse parameters and calls GetPower.
 * GetPower and DownMacro then form a loop driven by the device: GetPower announces macro number
 * SendIndex, each Mousedown_event reply runs DownMacro to send the next chunk, and a finished
 * macro advances SendIndex and calls GetPower again. After the last macro, GetPower sends the
 * settings and button packets and marks the applied item as current. The fields SendIndex, offset,
 * myMacroList, rec_addr and item carry this state between the event callbacks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Common;
using System.IO;
using System.Threading;
using DSkin.Controls;
using System.Text.RegularExpressions;
using System.Drawing;
using LORVEZA.小界面;
using LORVEZA.Properties;
using System.ComponentModel;

namespace LORVEZA.Mouse
{
    public class G91ConfigSetting : CCWin.SkinMain
    {
        /// <summary>
        /// Full path of the profile being applied; it is stored into DeviceInfo.m_sCurConfigFile
        /// only once every packet has been sent.
        /// </summary>
        public string tempProfile;
        /// <summary>
        /// Index into myxmlApp.MacroCmdSave of the macro being downloaded; it is reset to 0 before
        /// each apply and raised by DownMacro when a macro's final chunk goes out.
        /// </summary>
        public int SendIndex = 0;
        /// <summary>
        /// The list item being applied, kept so that GetPower can mark it as current after the last
        /// packet.
        /// </summary>
        public ListBoxItem item;
        public string[] MacroCmd;
        /// <summary>
        /// Data bytes of the current macro, held as the strings from MacroCmd with the leading
        /// macro ID removed.
        /// </summary>
        public ArrayList myMacroList;
        public ArrayList MacroCmdSaveConfig = new ArrayList();
        public ArrayList TempMacroList = new ArrayList();
        public ListBoxItem myCheckItem;
        public G91Message MyShowMessage;
        public const int SPIF_TELLALL = 0x0003;
        public int ProfileNumber;
        public int NumberSum;
        /// <summary>
        /// Number of bytes of myMacroList already sent to the device; GetPower sets it to 0 and
        /// DownMacro advances it.
        /// </summary>
        public int offset;
        /// <summary>
        /// Address the device reports for the chunk it expects next; it is compared with the
        /// address DownMacro computes.
        /// </summary>
        public int rec_addr;
        public int MacroID;
        public int tempOffset;
        public int lastOffset;
        public MyXML myxmlApp = new MyXML();

        private ImageButtonEx btnApply;
        private ImageButtonEx btnIn;
        private ImageButtonEx btnNew;
        private ImageButtonEx btnDel;
        private ImageButtonEx btnOut;
        private PictureBoxEx btnClose;
        private G91ConfigListBox MyListBoxConfig;
        private DSkinScrollBar ConfigListBar;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 设置窗体
        /// </summary>
        public G91ConfigSetting()
        {
            InitializeComponent();
            lastOffset = 5;
        }

        /// <summary>
        /// 窗体加载，读取配置列表并注册宏下载事件
        /// </summary>
        void NewConfig_Load(object sender, EventArgs e)
        {
            // The list must be filled first so that the current profile can be found and selected.
            GetSort(); 
            // Device replies now drive DownMacro; G91ConfigSetting_FormClosing removes this
            // handler, so no chunk is sent after the form closes.
            DeviceInfo._findHidBll._myHid.Mousedown_event += new HIDCommonClass.MouseMacroDown(DownMacro);
        }



        #region 输出消息

        //输出消息
        public void StringOut(byte[] buff)
        {
            // Writes each byte as a decimal number followed by a space, so {1, 21} prints "1 21 ".
            string str = string.Empty;
            for (int i = 0; i < buff.Length; i++)
            {
                str += (buff[i] + " ");
            }
            System.Diagnostics.Debug.WriteLine(str);
        }

        #endregion

        #region 获取排序文件

        //获取排序文件
        public void GetSort()
        {
            // Rebuilds the list from the files on disk, so earlier items and their check marks are
            // lost.
            MyListBoxConfig.Items.Clear();
            int nrint = 1;
            // Name of the profile recorded in the database file, without its extension; an item
            // gets the check image only when its title matches this name exactly.
            string currentConfig = Path.GetFileNameWithoutExtension(myxmlApp.ReadDataBaseName(DeviceInfo.m_sDataBaseFileDir));
            DirectoryInfo diOutput = new DirectoryInfo(DeviceInfo.m_sXmlFolderDir);
            ArrayList allFileNames = myxmlApp.GetAll(diOutput);
            // The cast needs every entry returned by GetAll to be a string.
            string[] fileNames = (string[])allFileNames.ToArray(typeof(string));
            Array.Sort(fileNames, Factory.Comparer);
            foreach (var item in fileNames)
            {
                ListBoxItem myListBoxItem = new ListBoxItem();
                myListBoxItem.Title = item;
                // Num is a 1-based position in the sorted order, not the number inside the file
                // name.
                myListBoxItem.Num = nrint.ToString();
                if (item == currentConfig)
                {
                    myListBoxItem.CheckImage = true;
                }
                MyListBoxConfig.Items.Add(myListBoxItem);
                if (myListBoxItem.CheckImage)
                    MyListBoxConfig.SelectedItem = myListBoxItem;
                // After the loop this holds the last item in sorted order, whether or not it is
                // checked.
                myCheckItem = myListBoxItem;
                nrint++;
            }
            // nrint ends one past the last number given, so three files leave NumberSum at 4.
            NumberSum = nrint;
        }

        /// <summary>
        /// Orders names by length first and then by string.CompareTo, so "配置_2" comes before
        /// "配置_10" and numbered names keep their numeric order.
        /// </summary>
        private class Factory : IComparer<string>
        {
            private Factory()
            { }

            /// <summary>
            /// Each read returns a new comparer; the private constructor allows no other way to
            /// create one.
            /// </summary>
            public static IComparer<string> Comparer
            {
                get { return new Factory(); }
            }

            public int Compare(string x, string y)
            {
                return x.Length == y.Length ? x.CompareTo(y) : x.Length - y.Length;
            }
        }
        #endregion

        #region 客户端--新建

        private void btnNew_MouseClick(object sender, MouseEventArgs e)
        {
            // The list holds at most 50 profiles; the same limit is checked before import.
            if (this.MyListBoxConfig.Items.Count < 50)
            {
                NewProfileNo();
            }
            else
            {
                G91Message LedAppMessage = new G91Message("配置文件已满!", 1);
                LedAppMessage.ShowDialog();
            }
        }

        /// <summary>
        /// 在列表中找一个不冲突的编号
        /// </summary>
        private void NewProfileNo()
        {
            // Searches upward from 1, so the lowest free "配置_" number is reused once its file has
            // been deleted.
            ProfileNumber = DGFindNumber(1);
            CrearProfile();
        }

        /// <summary>
        /// 客户端--查询名称
        /// </summary>
        /// <param name="StartIndex"></param>
        /// <returns></returns>
        public int DGFindNumber(int StartIndex)
        {
            // Tries "配置_1" to "配置_50" in turn and compares each with every item title. With items
            // "配置_1" and "配置_3", index 1 is taken, index 2 is free, and the result is 2.
            int TempIndex = 0;
            bool inList = false;

            for (int index = StartIndex; index < 51; index++)
            {
                inList = false;

                //Find a value not in the list
                for (int i = 0; i < MyListBoxConfig.Items.Count; i++)
                {
                    string name = "配置_" + index;
                    if (((this.MyListBoxConfig.Items[i] as ListBoxItem)).Title == name)
                    {
                        inList = true;
                        StartIndex = index;
                        break;
                    }
                }

                if (inList == false)
                {
                    TempIndex = index;
                    break;
                }
            }

            if (inList == true)
                DGFindNumber(StartIndex);

            return TempIndex;
        }

        /// <summary>
        /// 客户端--新建
        /// </summary>
        public void CrearProfile()
        {
            // The item is added before the file is copied, so if Default.xml is missing it stays
            // in the list with no file behind it and is not selected.
            ListBoxItem myListBoxItem = new ListBoxItem();
            myListBoxItem.Title = "配置_" + ProfileNumber;
            MyListBoxConfig.Items.Add(myListBoxItem);
            string newfilePath = DeviceInfo.m_sXmlFolderDir + "\\" + myListBoxItem.Title + ".xml";
            string oldfilePath = Application.StartupPath + "\\\\DataFile\\XMLFile\\Default.xml";
            if (File.Exists(oldfilePath))
            {
                // File.Copy without overwrite throws if a file with this name already exists in
                // the folder.
                File.Copy(oldfilePath, newfilePath);
                MyListBoxConfig.SelectedItem = myListBoxItem;
                MyListBoxConfig.Invalidate();
            }
            AddBar();
        }

        /// <summary>
        /// 客户端--在保存按钮点击之前显示滚动条的值
        /// </summary>
        public void AddBar()
        {
            // The scroll bar is moved only once the list holds more than 18 items, so that the new
            // selection comes into view.
            if (MyListBoxConfig.Items.Count > 18)
            {
                ConfigListBar.Value = MyListBoxConfig.SelectedIndex;
            }
        }

        #endregion

        #region 鼠标 键盘配置文件--删除

        //鼠标 键盘配置文件--删除
        private void btnDel_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                MyXML myxmlApp = new MyXML();

                // The profile that is now in use (CheckImage set) cannot be deleted; the user is
                // told to switch profiles first.
                if (!(this.MyListBoxConfig.SelectedItem as ListBoxItem).CheckImage)
                {
                    string filePath = (MyListBoxConfig.SelectedItem as ListBoxItem).Title;
                    
                    G91Message LedAppMessage = new G91Message("是否删除选中配置?", 2);
                    

                    if (LedAppMessage.ShowDialog() == DialogResult.OK)
                    {
                        // The last remaining profile is never deleted, even after the user
                        // confirms.
                        if (!string.IsNullOrEmpty(filePath) && MyListBoxConfig.Items.Count > 1)
                        {
                            string filePath1 = DeviceInfo.m_sXmlFolderDir + "\\" + filePath + ".xml";

                            File.Delete(filePath1);
                            // Selection and scroll position move to the item above the one
                            // deleted. Any exception in this handler is swallowed, so a failed
                            // delete shows no message.
                            int TempIndex = MyListBoxConfig.SelectedIndex - 1;
                            this.MyListBoxConfig.Items.Remove(MyListBoxConfig.SelectedItem);
                            MyListBoxConfig.Invalidate();
                            MyListBoxConfig.SelectedIndex = TempIndex;
                            ConfigListBar.Value = TempIndex;
                        }
                    }
                }
                else
                {
                    G91Message LedAppMessage = new G91Message("配置正在使用中，请切换！", 1);
                    LedAppMessage.TopMost = true;
                    LedAppMessage.ShowDialog();
                    return;
                }
                MyListBoxConfig.Invalidate();
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region 客户端--导出

        //客户端--导出
        private void btnOut_Click(object sender, MouseEventArgs e)
        {
            // Export copies the selected profile's file to a path the user picks, overwriting any
            // file already there.
            string filepath = string.Empty, filename = string.Empty, oldfilename = string.Empty;
            if (MyListBoxConfig.SelectedItem == null)
                return;
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "(*.xml)|*.xml";
            sfd.FileName = (MyListBoxConfig.SelectedItem as ListBoxItem).Title + ".xml";
            sfd.RestoreDirectory = true;
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                string newfilepath = DeviceInfo.m_sXmlFolderDir + "//" + (MyListBoxConfig.SelectedItem as ListBoxItem).Title + ".xml";
                filepath = sfd.FileName;
                filename = Path.GetFileName(filepath);
                oldfilename = Path.GetFileNameWithoutExtension(filepath);
                // The export name is limited to a width of 20 as measured by NameWeight.
                if (NameWeight(oldfilename) <= 20)
                {
                    File.Copy(newfilepath, filepath, true);
                    MyShowMessage = new G91Message("导出成功!", 1);
                    MyShowMessage.TopMost = true;
                    MyShowMessage.ShowDialog();
                }
                else
                {
                    MyShowMessage = new G91Message("你输入的名称过长", 1);
                    MyShowMessage.ShowDialog();
                }

            }
        }
        #endregion

        #region 客户端--NameWeight

        //客户端--NameWeight
        public int NameWeight(string STR)
        {
            // Weighs a name for display width: ASCII letters and digits count 1, characters above
            // U+00FF count 2, and everything else counts 0. For example "配置_12" gives 2+2+0+1+1 =
            // 6.
            Regex regE = new Regex("^[^\x00-\xff]"); //匹配全角字符 
            Regex regEH = new Regex("^[a-zA-Z]");//匹配应为字符
            Regex regN = new Regex("^[0-9]"); //匹配数字
            int EH = 0, CH = 0;
            for (int i = 0; i < STR.Length; i++)
            {
                char ch = STR[i];
                if (regEH.IsMatch(ch.ToString()))
                {
                    EH++;
                }
                else if (regE.IsMatch(ch.ToString()))
                {
                    CH += 2;
                }
                else if (regN.IsMatch(ch.ToString()))
                {
                    EH++;
                }
            }
            return EH + CH;
        }
        #endregion

        #region btnOut_MouseClick

        //btnOut_MouseClick
        private void btnOut_MouseClick(object sender, MouseEventArgs e)
        {
            // Imports a chosen XML file under its own name if no listed profile has that title.
            // Unlike btnIn_MouseClick, it neither runs the "//Config" check nor applies the
            // 50-item limit.
            string filepath = string.Empty, filetitle = string.Empty, oldfilename = string.Empty, strpath = string.Empty;
            MyXML myxmlApp = new MyXML();
            List<string> profileName = new List<string>();
            for (int i = 0; i < MyListBoxConfig.Items.Count; i++)
            {
                profileName.Add((MyListBoxConfig.Items[i] as ListBoxItem).Title);
            }

            OpenFileDialog saveFileDialog1 = new OpenFileDialog();
            saveFileDialog1.Filter = "(*.xml)|*.xml";
            saveFileDialog1.RestoreDirectory = true;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                strpath = saveFileDialog1.FileName;
                oldfilename = Path.GetFileName(strpath);
                filetitle = Path.GetFileNameWithoutExtension(strpath);
                // Titles are compared exactly, so names that differ only in letter case count as
                // different profiles.
                if (!profileName.Exists(var => var == filetitle))
                {
                    string newfilepath2 = DeviceInfo.m_sXmlFolderDir + "//" + filetitle + ".xml";
                    File.Copy(strpath, newfilepath2, true);
                    ListBoxItem myListBoxItem = new ListBoxItem();
                    myListBoxItem.Title = filetitle;
                    this.MyListBoxConfig.Items.Add(myListBoxItem);
                }
            }
        }

        #endregion

        #region btnIn_MouseClick

        //btnIn_MouseClick
        private void btnIn_MouseClick(object sender, MouseEventArgs e)
        {
            // Import applies the same 50-profile limit as New.
            if (this.MyListBoxConfig.Items.Count < 50)
            {
                string file = string.Empty, path = string.Empty, name = string.Empty, strpath = string.Empty;
                List<string> profileName = new List<string>();
                for (int i = 0; i < MyListBoxConfig.Items.Count; i++)
                {
                    profileName.Add((MyListBoxConfig.Items[i] as ListBoxItem).Title);
                }
                OpenFileDialog saveFileDialog1 = new OpenFileDialog();
                saveFileDialog1.Filter = "(*.xml)|*.xml";
                saveFileDialog1.RestoreDirectory = true;
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    strpath = saveFileDialog1.FileName;
                    path = Path.GetFileName(strpath);
                    file = Path.GetFileNameWithoutExtension(strpath);
                    // Only a file that passes myxmlApp.isXMl with "//Config" is copied; any other
                    // file is ignored without a message.
                    if (myxmlApp.isXMl(strpath, "//Config"))
                    {
                        // A duplicate title gets a message instead, so an existing profile is
                        // never overwritten even though the copy below allows it.
                        if (!profileName.Exists(var => var == file))
                        {
                            string newfilepath2 = DeviceInfo.m_sXmlFolderDir + "//" + file + ".xml";
                            File.Copy(strpath, newfilepath2, true);
                            ListBoxItem myListBoxItem = new ListBoxItem();
                            myListBoxItem.Title = file;
                            this.MyListBoxConfig.Items.Add(myListBoxItem);
                        }
                        else
                        {
                            MyShowMessage = new G91Message("已有相同的配置文件！", 1);
                            MyShowMessage.ShowDialog();
                        }
                    }
                }
            }
            else
            {
                G91Message LedAppMessage = new G91Message("配置文件已满!", 1);
                LedAppMessage.ShowDialog();
            }

        }
        #endregion

        #region btnok_MouseClick

        //btnok_MouseClick
        private void btnok_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (MyListBoxConfig.SelectedItem != null)
                {
                    item = MyListBoxConfig.SelectedItem as ListBoxItem;
                    // Applying the profile that is already checked does nothing. The order
                    // matters: the profile must be read into myxmlApp before GetPower reads
                    // MacroCmdSave and the settings from it.
                    if (!item.CheckImage)
                    {
                        tempProfile = DeviceInfo.m_sXmlFolderDir + "//" + item.Title + ".xml";
                        myxmlApp.ReadCurrentProfile(tempProfile);
                        ClearMacro();
                        SetComputerData();
                        SendIndex = 0;
                        GetPower();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 发送宏消息
        /// </summary>
        public void GetPower()
        {
            // Each call either starts one macro download or, once SendIndex has passed every
            // macro, sends the settings. It is first called from btnok_MouseClick and then again
            // from DownMacro after each macro is finished.
            if (SendIndex < myxmlApp.MacroCmdSave.Count)
            {
                // An entry holds the macro ID as its first string and the data bytes after it.
                MacroCmd = (string[])myxmlApp.MacroCmdSave[SendIndex];

                MacroID = Convert.ToInt16(MacroCmd[0]);
                myMacroList = new ArrayList(MacroCmd);
                myMacroList.Remove(myMacroList[0]);

                byte[] buff = new byte[65];

                // The announced length is the data count plus 5, sent high byte first; 10 data
                // bytes give length 15, so buff[4] = 0 and buff[5] = 15.
                int length = myMacroList.Count + 5;
                offset = 0;
                buff[0] = (byte)offset;

                buff[1] = 1;
                buff[2] = 1;
                buff[3] = (byte)MacroID;
                buff[4] = (byte)(length >> 8);
                buff[5] = (byte)(length);
                // Clearing LastAccessMouse and isDelMacroID readies the HID object for the
                // DownMacro replies this header triggers.
                DeviceInfo._findHidBll._myHid.LastAccessMouse = 0;
                DeviceInfo._findHidBll._myHid.isDelMacroID = false;
                DeviceInfo._findHidBll._myHid.SendToDevice64(buff);
            }
            else
            {
                bool isExist = true;//代表配置文件存在
                // The color bytes follow the 21 fixed bytes, so a 65-byte buffer holds at most 44
                // of them.
                int index = 21;

                byte[] myBuffer = new byte[65];
                myBuffer[1] = 21;
                myBuffer[2] = 2;
                myBuffer[3] = 0xA5;//CPI的标识
                myBuffer[4] = (byte)(myxmlApp.myAdvencedSetting.DPIOne);
                myBuffer[5] = (byte)(myxmlApp.myAdvencedSetting.DPITwo);
                myBuffer[6] = (byte)(myxmlApp.myAdvencedSetting.DPIThree);
                myBuffer[7] = (byte)(myxmlApp.myAdvencedSetting.DPIFour);
                myBuffer[8] = (byte)(myxmlApp.myAdvencedSetting.DPIFive);
                myBuffer[9] = (byte)(myxmlApp.myAdvencedSetting.DPISix);
                myBuffer[10] = (byte)(myxmlApp.myAdvencedSetting.DPISeven);
                myBuffer[11] = (byte)(myxmlApp.myAdvencedSetting.CurrentDPILv);
                myBuffer[12] = (byte)(myxmlApp.myAdvencedSetting.ReportRate);
                myBuffer[13] = 0xA5;//灯光的标识
                myBuffer[14] = (byte)myxmlApp.MyLEDentity.ModeIndex;//当前灯光模式
                myBuffer[15] = (byte)myxmlApp.MyLEDentity.BreatherFrame;
                myBuffer[16] = (byte)myxmlApp.MyLEDentity.ColorCycleFrame;
                myBuffer[17] = (byte)myxmlApp.MyLEDentity.customerFrame;
                myBuffer[18] = (byte)myxmlApp.MyLEDentity.ColorIndex;
                myBuffer[19] = (byte)myxmlApp.MyLEDentity.LightBreather;
                myBuffer[20] = (byte)myxmlApp.MyLEDentity.CustomizeColorIndex;

                for (int i = 0; i < myxmlApp.MyLEDentity.ColorBuff.Length; i++)
                {
                    myBuffer[index] = myxmlApp.MyLEDentity.ColorBuff[i];
                    index++;
                }
                DeviceInfo._findHidBll._myHid.SendToDevice64(myBuffer);
                // The pause separates the settings packet from the button packet that follows.
                Thread.Sleep(100);

                //发送按键配置
                byte[] btBuffer = new byte[65];
                btBuffer[1] = 22;
                btBuffer[2] = 2;
                btBuffer[3] = 0xA5;
                btBuffer[4] = 36;

                // Each button takes 4 bytes starting at index 5, so the 65-byte buffer has room
                // for 15 entries.
                int buttonMap = 5;
                foreach (NewMouseEntity nm in myxmlApp.myMouseEntityList)
                {
                    btBuffer[buttonMap] = nm.USBID;
                    btBuffer[buttonMap + 1] = nm.byte1;
                    btBuffer[buttonMap + 2] = nm.byte2;
                    btBuffer[buttonMap + 3] = nm.byte3;
                    buttonMap = buttonMap + 4;
                }
                DeviceInfo._findHidBll._myHid.SendToDevice64(btBuffer);

                if (isExist)
                    DeviceInfo._findHidBll._myHid.GetMacro();

                MyShowMessage = new G91Message(MyXML.liCurrentLan[65], 1);
                MyShowMessage.ShowDialog();
                // Exactly one item, the one applied, keeps the check image afterwards.
                foreach (var box in this.MyListBoxConfig.Items)
                {
                    if ((box as ListBoxItem) == item)
                        (box as ListBoxItem).CheckImage = true;
                    else
                        (box as ListBoxItem).CheckImage = false;
                }
                DeviceInfo.m_sCurConfigFile = tempProfile;
                // Records the applied file name in the database file, which GetSort reads later to
                // find the current profile.
                myxmlApp.EditMenu(DeviceInfo.m_sDataBaseFileDir, item.Title+".xml", true);
                MyListBoxConfig.Invalidate();
            }
        }
        #endregion
        /// <summary>
        /// Runs on each device reply and sends the next chunk of at most 59 bytes of myMacroList:
        /// byte 2 is the ID, bytes 3 and 4 are the target address with the high byte first, byte 5
        /// is the count, and the data starts at byte 6. A 130-byte macro is sent as chunks of 59,
        /// 59 and 12, followed by a zero-length chunk that ends it.
        /// </summary>
        public void DownMacro(int ID)
        {
            try
            {
                // Once End is set, later replies are ignored until something outside this method
                // clears it.
                if (!DeviceInfo._findHidBll._myHid.End)
                {
                    if (DeviceInfo._findHidBll._myHid.isDelMacroID)
                        return;
                    int address;
                    byte[] buffer = new byte[65];
                    buffer[0] = 0;
                    buffer[1] = 2;
                    buffer[2] = Convert.ToByte(ID);
                    if (offset == 0)
                    {
                        rec_addr = DeviceInfo._findHidBll._myHid.DataAccessMouse;
                    }
                    else
                    {
                        rec_addr = DeviceInfo._findHidBll._myHid.LastAccessMouse;
                    }
                    // When offset reaches the end, the count becomes 0, and that empty chunk is
                    // how the device learns the macro is complete.
                    if ((offset + 59) > myMacroList.Count)
                    {
                        buffer[5] = (byte)(myMacroList.Count - offset);
                    }
                    else
                    {
                        buffer[5] = 59;
                    }
                    for (int i = 0; i < buffer[5]; i++)
                    {
                        // The (byte) cast keeps only the low 8 bits of each parsed value.
                        buffer[6 + i] = (byte)Convert.ToInt16(myMacroList[i + offset]);
                    }
                    address = DeviceInfo._findHidBll._myHid.DataAccessMouse + offset;
                    buffer[3] = (byte)(address >> 8);
                    buffer[4] = (byte)address;
                    // The first chunk is checked against the base address the device reported.
                    // Later chunks are checked against LastAccessMouse, so a chunk is sent only
                    // when the device's last access matches the expected address. Only a chunk
                    // that is sent moves offset on, so a reply at another address skips no data.
                    if (address == rec_addr)
                    {
                        DeviceInfo._findHidBll._myHid.SendToDevice64(buffer);
                        offset += buffer[5];
                        // After the empty chunk the macro is finished: SendIndex moves on and
                        // GetPower either announces the next macro or sends the settings.
                        if (buffer[5] == 0)
                        {
                            SendIndex++;

                            DeviceInfo._findHidBll._myHid.End = true;
                            Thread.Sleep(100);
                            GetPower();
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, such as a non-numeric macro byte, stops the download by setting
                // End.
                DeviceInfo._findHidBll._myHid.End = true;
            }

        }

        /// <summary>
        /// 系统硬鼠参数设置
        /// </summary>
        public void SetComputerData()
        {
            // WheelSpeed is passed both as the value and by reference, then sent again with 0 as
            // the third argument.
            FileIO.SystemParametersInfo(105, myxmlApp.myAdvencedSetting.WheelSpeed, ref myxmlApp.myAdvencedSetting.WheelSpeed, SPIF_TELLALL);
            FileIO.SystemParametersInfo(105, myxmlApp.myAdvencedSetting.WheelSpeed, 0, SPIF_TELLALL);
            // The value is DoubleClick * 70 + 200, so a setting of 3 gives 410.
            FileIO.SystemParametersInfo(0x0020, myxmlApp.myAdvencedSetting.DoubleClick * 70 + 200, 0, SPIF_TELLALL);
        }

        /// <summary>
        /// 获得宏名
        /// </summary>
        public void GetMacroName()
        {
            // The stored macro names are cleared before the device is asked for them again with
            // command 7/2.
            MacroNameList.myMouseMacroName.Clear();
            byte[] buffer = new byte[65];
            buffer[1] = 7;
            buffer[2] = 2;
            DeviceInfo._findHidBll._myHid.SendToDevice64(buffer);
        }

        /// <summary>
        /// 清除在下载过程中是正在配置
        /// </summary>
        public void ClearInfo()
        {
            byte[] buffer = new byte[65];
            buffer[1] = 8;
            buffer[2] = 1;

            DeviceInfo._findHidBll._myHid.SendToDevice64(buffer);
            // Command 8/1 is followed by a one-second pause before the caller goes on.
            Thread.Sleep(1000);
        }

        /// <summary>
        /// 清除宏
        /// </summary>
        public void ClearMacro()
        {
            // Command 8/2 clears the device's macros; the 500 ms pause comes before any new macro
            // header is sent.
            MacroNameList.myMouseMacroName.Clear();
            byte[] buffer = new byte[65];
            buffer[1] = 8;
            buffer[2] = 2;

            DeviceInfo._findHidBll._myHid.SendToDevice64(buffer);
            Thread.Sleep(500);
        }

        #region btnClose_MouseClick

        //btnClose_MouseClick
        private void btnClose_MouseClick(object sender, MouseEventArgs e)
        {
            this.Close();
        }
        #endregion

        #region NewConfig_MouseDown

        //NewConfig_MouseDown
        private void NewConfig_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // For a left-button press, ReleaseCapture and SendMessage pass the press on to the
                // form's own window handle.
                if (e.Button == MouseButtons.Left)
                {
                    if (this.Handle == IntPtr.Zero)
                        return;
                    CommonClass.ReleaseCapture();
                    CommonClass.SendMessage(this.Handle, 0x112, 0xF011, 0);
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region MyListBoxConfig_UpdateChanged

        //MyListBoxConfig_UpdateChanged
        private void MyListBoxConfig_UpdateChanged(object sender, EventArgs e)
        {
            // Runs after a title is edited in the list. OldProfilePath holds the previous name,
            // and the file on disk is renamed to the new title. If ModifyFileName fails, the title
            // goes back to the old name so that list and disk still match.
            ListBoxItem item = MyListBoxConfig.SelectedItem as ListBoxItem;
            // The profile that is in use is never renamed on disk.
            if (!item.CheckImage)
            {
                try
                {
                    string strAppPath = DeviceInfo.m_sXmlFolderDir + "\\" + MyListBoxConfig.OldProfilePath.ToString() + ".xml";
                    string temlPath = DeviceInfo.m_sXmlFolderDir + "\\" + item.Title + ".xml";
                    if (!myxmlApp.ModifyFileName(strAppPath, temlPath))
                    {
                        item.Title = MyListBoxConfig.OldProfilePath;
                    }
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region ConfigListBar_ValueChanged

        //ConfigListBar_ValueChanged
        private void ConfigListBar_ValueChanged(object sender, EventArgs e)
        {
            // The scroll value is used directly as the first visible item index.
            MyListBoxConfig.TopIndex = ConfigListBar.Value;
            MyListBoxConfig.Invalidate();
        }
        #endregion

        #region G91ConfigSetting_FormClosing

        //G91ConfigSetting_FormClosing
        private void G91ConfigSetting_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A new delegate for the same instance and method compares equal, so this removes the
            // handler added in NewConfig_Load.
            DeviceInfo._findHidBll._myHid.Mousedown_event -= new HIDCommonClass.MouseMacroDown(DownMacro);
        }
        #endregion

        /// <summary>
        /// Disposes the designer's component container before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and wires the controls. Note that btnOut runs btnOut_Click on MouseDown, btnApply
        /// runs btnok_MouseClick, and Load runs NewConfig_Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(G91ConfigSetting));
            this.MyListBoxConfig = new G91ConfigListBox();
            this.btnClose = new PictureBoxEx();
            this.btnDel = new ImageButtonEx();
            this.btnOut = new ImageButtonEx();
            this.btnIn = new ImageButtonEx();
            this.btnNew = new ImageButtonEx();
            this.btnApply = new ImageButtonEx();
            this.ConfigListBar = new DSkinScrollBar();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnIn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnApply)).BeginInit();
            this.SuspendLayout();
            // 
            // MyListBoxConfig
            // 
            this.MyListBoxConfig.BackColor = System.Drawing.Color.Transparent;
            this.MyListBoxConfig.BodyColor = System.Drawing.Color.Transparent;
            this.MyListBoxConfig.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.MyListBoxConfig.canDoubleClick = false;
            this.MyListBoxConfig.DescriptionColor = System.Drawing.Color.Black;
            this.MyListBoxConfig.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.MyListBoxConfig.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.MyListBoxConfig.ForeColor = System.Drawing.Color.White;
            this.MyListBoxConfig.FormattingEnabled = true;
            this.MyListBoxConfig.ItemHeight = 20;
            this.MyListBoxConfig.Location = new System.Drawing.Point(33, 56);
            this.MyListBoxConfig.Name = "MyListBoxConfig";
            this.MyListBoxConfig.SelectedColor = System.Drawing.Color.White;
            this.MyListBoxConfig.Size = new System.Drawing.Size(188, 370);
            this.MyListBoxConfig.TabIndex = 40;
            this.MyListBoxConfig.TitleColor = System.Drawing.Color.White;
            this.MyListBoxConfig.VerticalScrollbar = false;
            this.MyListBoxConfig.UpdateChanged += new System.EventHandler(this.MyListBoxConfig_UpdateChanged);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.DownImage = null;
            this.btnClose.HoverBackColor = System.Drawing.Color.Empty;
            this.btnClose.HoverImage = global::LORVEZA.Properties.Resources.bu05;
            this.btnClose.Image = global::LORVEZA.Properties.Resources.bu05_1;
            this.btnClose.IsSmall = false;
            this.btnClose.LeaveBackColor = System.Drawing.Color.Empty;
            this.btnClose.Location = new System.Drawing.Point(292, 28);
            this.btnClose.Name = "btnClose";
            this.btnClose.NormalImage = global::LORVEZA.Properties.Resources.bu05_1;
            this.btnClose.Size = new System.Drawing.Size(22, 23);
            this.btnClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnClose.TabIndex = 26;
            this.btnClose.TabStop = false;
            this.btnClose.ToolTipText = null;
            this.btnClose.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnClose_MouseClick);
            // 
            // btnDel
            // 
            this.btnDel.BackColor = System.Drawing.Color.Transparent;
            this.btnDel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDel.DownImage = null;
            this.btnDel.flag = 0;
            this.btnDel.ForeColor = System.Drawing.Color.White;
            this.btnDel.HoverImage = global::LORVEZA.Properties.Resources.pzwj02_07;
            this.btnDel.id = 1;
            this.btnDel.IsSmall = true;
            this.btnDel.Location = new System.Drawing.Point(233, 183);
            this.btnDel.Name = "btnDel";
            this.btnDel.NormalImage = global::LORVEZA.Properties.Resources.pzwj02_08;
            this.btnDel.Size = new System.Drawing.Size(78, 32);
            this.btnDel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnDel.TabIndex = 7;
            this.btnDel.TabStop = false;
            this.btnDel.ToolTipText = "删除";
            this.btnDel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnDel_MouseClick);
            // 
            // btnOut
            // 
            this.btnOut.BackColor = System.Drawing.Color.Transparent;
            this.btnOut.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOut.DownImage = null;
            this.btnOut.flag = 0;
            this.btnOut.ForeColor = System.Drawing.Color.White;
            this.btnOut.HoverImage = global::LORVEZA.Properties.Resources.pzwj02_05;
            this.btnOut.id = 1;
            this.btnOut.IsSmall = true;
            this.btnOut.Location = new System.Drawing.Point(233, 145);
            this.btnOut.Name = "btnOut";
            this.btnOut.NormalImage = global::LORVEZA.Properties.Resources.pzwj02_06;
            this.btnOut.Size = new System.Drawing.Size(78, 32);
            this.btnOut.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnOut.TabIndex = 6;
            this.btnOut.TabStop = false;
            this.btnOut.ToolTipText = "导出Profile";
            this.btnOut.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnOut_Click);
            // 
            // btnIn
            // 
            this.btnIn.BackColor = System.Drawing.Color.Transparent;
            this.btnIn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnIn.DownImage = null;
            this.btnIn.flag = 0;
            this.btnIn.ForeColor = System.Drawing.Color.White;
            this.btnIn.HoverImage = global::LORVEZA.Properties.Resources.pzwj02_03;
            this.btnIn.id = 1;
            this.btnIn.IsSmall = true;
            this.btnIn.Location = new System.Drawing.Point(233, 107);
            this.btnIn.Name = "btnIn";
            this.btnIn.NormalImage = global::LORVEZA.Properties.Resources.pzwj02_04;
            this.btnIn.Size = new System.Drawing.Size(78, 32);
            this.btnIn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnIn.TabIndex = 5;
            this.btnIn.TabStop = false;
            this.btnIn.ToolTipText = "导入Profile";
            this.btnIn.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnIn_MouseClick);
            // 
            // btnNew
            // 
            this.btnNew.BackColor = System.Drawing.Color.Transparent;
            this.btnNew.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnNew.DownImage = null;
            this.btnNew.flag = 0;
            this.btnNew.ForeColor = System.Drawing.Color.White;
            this.btnNew.HoverImage = global::LORVEZA.Properties.Resources.pzwj02_01;
            this.btnNew.id = 1;
            this.btnNew.IsSmall = true;
            this.btnNew.Location = new System.Drawing.Point(233, 69);
            this.btnNew.Name = "btnNew";
            this.btnNew.NormalImage = global::LORVEZA.Properties.Resources.pzwj02_02;
            this.btnNew.Size = new System.Drawing.Size(78, 32);
            this.btnNew.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnNew.TabIndex = 4;
            this.btnNew.TabStop = false;
            this.btnNew.ToolTipText = "新增Profile";
            this.btnNew.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnNew_MouseClick);
            // 
            // btnApply
            // 
            this.btnApply.BackColor = System.Drawing.Color.Transparent;
            this.btnApply.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnApply.DownImage = null;
            this.btnApply.flag = 0;
            this.btnApply.ForeColor = System.Drawing.Color.White;
            this.btnApply.HoverImage = global::LORVEZA.Properties.Resources.pzwj02_09;
            this.btnApply.id = 1;
            this.btnApply.IsSmall = true;
            this.btnApply.Location = new System.Drawing.Point(233, 238);
            this.btnApply.Name = "btnApply";
            this.btnApply.NormalImage = global::LORVEZA.Properties.Resources.pzwj02_10;
            this.btnApply.Size = new System.Drawing.Size(78, 32);
            this.btnApply.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnApply.TabIndex = 2;
            this.btnApply.TabStop = false;
            this.btnApply.ToolTipText = "应用";
            this.btnApply.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnok_MouseClick);
            // 
            // ConfigListBar
            // 
            this.ConfigListBar.ArrowHeight = 12;
            this.ConfigListBar.ArrowHoverColor = System.Drawing.Color.LimeGreen;
            this.ConfigListBar.ArrowNormalColor = System.Drawing.Color.DarkGreen;
            this.ConfigListBar.ArrowPressColor = System.Drawing.Color.LimeGreen;
            this.ConfigListBar.ArrowScrollBarGap = 3;
            this.ConfigListBar.BackColor = System.Drawing.Color.Transparent;
            this.ConfigListBar.LargeChange = 10;
            this.ConfigListBar.Location = new System.Drawing.Point(207, 56);
            this.ConfigListBar.Maximum = 100;
            this.ConfigListBar.Minimum = 0;
            this.ConfigListBar.Name = "ConfigListBar";
            this.ConfigListBar.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.ConfigListBar.ScrollBarHoverColor = System.Drawing.Color.LimeGreen;
            this.ConfigListBar.ScrollBarHoverImage = null;
            this.ConfigListBar.ScrollBarLenght = 20;
            this.ConfigListBar.ScrollBarNormalColor = System.Drawing.Color.DarkGreen;
            this.ConfigListBar.ScrollBarNormalImage = null;
            this.ConfigListBar.ScrollBarPadding = 1;
            this.ConfigListBar.ScrollBarPartitionWidth = new System.Windows.Forms.Padding(5);
            this.ConfigListBar.ScrollBarPressColor = System.Drawing.Color.LimeGreen;
            this.ConfigListBar.ScrollBarPressImage = null;
            this.ConfigListBar.ShowArrow = true;
            this.ConfigListBar.Size = new System.Drawing.Size(12, 370);
            this.ConfigListBar.SmallChange = 1;
            this.ConfigListBar.TabIndex = 41;
            this.ConfigListBar.Text = "dSkinScrollBar1";
            this.ConfigListBar.Value = 0;
            this.ConfigListBar.ValueChanged += new System.EventHandler(this.ConfigListBar_ValueChanged);
            // 
            // G91ConfigSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::LORVEZA.Properties.Resources.pzwj13;
            this.ClientSize = new System.Drawing.Size(322, 472);
            this.Controls.Add(this.ConfigListBar);
            this.Controls.Add(this.MyListBoxConfig);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnOut);
            this.Controls.Add(this.btnIn);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnApply);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "G91ConfigSetting";
            this.SkinBack = global::LORVEZA.Properties.Resources.pzwj14;
            this.SkinMobile = false;
            this.SkinShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = " ";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.G91ConfigSetting_FormClosing);
            this.Load += new System.EventHandler(this.NewConfig_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NewConfig_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnIn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnApply)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
