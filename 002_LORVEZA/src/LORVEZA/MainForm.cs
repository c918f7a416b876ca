using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using AutoUpdateServer;
using Common;
using Common.Entity;
using FL600;
using LORVEZA.Mouse;
using LORVEZA.子界面;
using PSoC1_USB_Bootloader_Host;

namespace LORVEZA
{
    /// <summary>
    /// The main window: picks the data folders, loads the current profile, joins the mouse and
    /// opens the profiles, macros, lighting and messages windows (and the firmware update in
    /// update mode). At start it checks for news and posts the user information.
    /// </summary>
    public class MainForm : Form
    {
        public MyXML myXml = new MyXML();
        public Label labState = new Label();
        public Button btnConfig, btnMacro, btnLight, btnMessage, btnFirmware;
        public ProgressBarEx progressFirmware = new ProgressBarEx();

        public MainForm()
        {
            Text = "LORVEZA";
            ClientSize = new Size(320, 290);
            StartPosition = FormStartPosition.CenterScreen;
            labState.Bounds = new Rectangle(20, 15, 280, 24);
            Controls.Add(labState);
            btnConfig = AddButton("配置", 50, delegate { Open(new G91ConfigSetting()); });
            btnMacro = AddButton("宏", 90, delegate { Open(new G91MacroEdit(myXml.myMouseEntityList, myXml.myAdvencedSetting, myXml.MyLEDentity)); });
            btnLight = AddButton("灯光", 130, delegate { Open(NewLightWindow()); });
            btnMessage = AddButton("消息", 170, delegate { Open(new G91FrmMessageList()); });
            btnFirmware = AddButton("固件更新", 210, delegate { UpdateFirmware(); });
            btnFirmware.Enabled = false;
            progressFirmware.Bounds = new Rectangle(20, 252, 280, 20);
            Controls.Add(progressFirmware);
            ChooseFolders();
            myXml.GetLanguageList();
            myXml.ReadCurrentProfile(DeviceInfo.m_sCurConfigFile);
        }

        Button AddButton(string text, int y, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.Bounds = new Rectangle(20, y, 280, 32);
            button.Click += click;
            Controls.Add(button);
            return button;
        }

        /// <summary>
        /// The user's ApplicationData folders on a newer system (copied there from DataFile on
        /// first run), else the program's own; the current profile is the one DataBase.xml names.
        /// </summary>
        public void ChooseFolders()
        {
            if (myXml.IsHighSystemVersion())
            {
                string[,] folders = { { myXml.XMLFolderDir, myXml.UserXMLFolderDir }, { myXml.LanFolderDir, myXml.UserLanFolderDir },
                                      { myXml.UpdateFolderDir, myXml.UserUpdateFolderDir } };
                for (int i = 0; i < folders.GetLength(0); i++)
                    if (!Directory.Exists(folders[i, 1]))
                        myXml.CopyFolder(folders[i, 0], folders[i, 1]);
                DeviceInfo.m_sXmlFolderDir = myXml.UserXMLFolderDir;
                DeviceInfo.m_sDataBaseFileDir = myXml.UserDataBaseFileDir;
                DeviceInfo.m_sLanFolderDir = myXml.UserLanFolderDir;
                DeviceInfo.m_sUpdataFolderDir = myXml.UserUpdateFolderDir;
            }
            else
            {
                DeviceInfo.m_sXmlFolderDir = myXml.XMLFolderDir;
                DeviceInfo.m_sDataBaseFileDir = myXml.DataBaseFileDir;
                DeviceInfo.m_sLanFolderDir = myXml.LanFolderDir;
                DeviceInfo.m_sUpdataFolderDir = myXml.UpdateFolderDir;
            }
            DeviceInfo.m_sCurConfigFile = DeviceInfo.m_sXmlFolderDir + "\\" + myXml.ReadDataBase(DeviceInfo.m_sDataBaseFileDir);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            HIDCommonClass hid = DeviceInfo._findHidBll._myHid;
            hid.frmMainHandle = Handle;
            hid.Init_event += new HIDCommonClass.InitUI(ShowDeviceState);
            hid.GetSynchronization_Event += delegate(byte[] buff) { myXml.MyLEDentity = new LEDentity(buff); };
            hid.GetSynchronization_Key_Event += delegate(byte[] buff) { };
            hid.DPIStateSyn_Event += delegate(byte[] buff) { };
            hid.GetLED_event += delegate(int logo, int nine) { };
            hid.ExitfindMyDeviceMouse();
            Thread start = new Thread(CheckNewsAndPostUserInfo);
            start.IsBackground = true;
            start.Start();
        }

        void ShowDeviceState(HIDCommonClass.DeviceState state, bool isAppUp)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new HIDCommonClass.InitUI(ShowDeviceState), state, isAppUp);
                return;
            }
            labState.Text = state == HIDCommonClass.DeviceState.FindEnd ? "鼠标已连接"
                : state == HIDCommonClass.DeviceState.UpFW ? "固件更新模式" : "未找到鼠标";
            btnFirmware.Enabled = state == HIDCommonClass.DeviceState.UpFW;
            // At start and whenever the mouse comes back, its macro names and settings are read.
            if (state == HIDCommonClass.DeviceState.FindEnd) DeviceInfo._findHidBll._myHid.GetMacro();
        }

        G91LigitSetting NewLightWindow()
        {
            G91LigitSetting light = new G91LigitSetting(myXml.MyLEDentity, myXml.myAdvencedSetting);
            light.LEDSave_event += delegate(LEDentity led) { myXml.MyLEDentity = led; };
            return light;
        }

        /// <summary>Shows a window; a window that may change the profile makes it be read again.</summary>
        void Open(Form window)
        {
            window.ShowDialog(this);
            window.Dispose();
            myXml.ReadCurrentProfile(DeviceInfo.m_sCurConfigFile);
        }

        void CheckNewsAndPostUserInfo()
        {
            try
            {
                TaskEntity task = new Up().CheckNews();
                if (task.GetNews)
                    BeginInvoke(new MethodInvoker(delegate
                    {
                        G91TaskForm news = task.TaskType == "1" ? new G91TaskForm() : new G91TaskFormPic();
                        news.taskEntity = task;
                        news.Show();
                    }));
                new GetUserInfro().GetCustomInfro();
            }
            catch (Exception)
            {
            }
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x219)
                DeviceInfo._findHidBll._myHid.OnDeviceChange(m);
            base.WndProc(ref m);
        }

        /// <summary>Lets the user choose a .dld file and programs it into the device in update mode.</summary>
        void UpdateFirmware()
        {
            OpenFileDialog open = new OpenFileDialog();
            open.Filter = "(*.dld)|*.dld";
            if (open.ShowDialog() == DialogResult.OK)
                UpdateFirmware(open.FileName);
        }

        /// <summary>
        /// Programs the file on a worker thread: the bootloader over HID, the update device over
        /// CyUSB. The progress bar follows the records and the state line tells the outcome.
        /// </summary>
        public Thread UpdateFirmware(string file)
        {
            string path = UpdateDevicePath();
            CUSBBootloader loader = path != null && path.Contains("vid_04b4") ? (CUSBBootloader)new CUSB_CyUSB_Bootloader() : new CUSB_HID_Bootloader();
            Steps failedAt = Steps.PARSEDDLD;
            btnFirmware.Enabled = false;
            progressFirmware.Value = 0;
            loader.HexDataCheckSum = delegate(int count) { BeginInvoke(new MethodInvoker(delegate { progressFirmware.Maximum = Math.Max(1, count); })); };
            loader.UpdateUIDelegate = delegate(int step) { BeginInvoke(new MethodInvoker(delegate { progressFirmware.Value += step; })); };
            loader.OnStatusChange += delegate(Steps step, object[] result)
            {
                if ((bool)result[result.Length - 1]) failedAt = step == Steps.PROGRAM ? step : step + 1;
                else ShowFirmwareResult("固件更新失败: " + step);
                if (step == Steps.DISCONNECTFROMUSB && (bool)result[0]) ShowFirmwareResult("固件更新完成");
            };
            Thread worker = new Thread(delegate()
            {
                try
                {
                    loader.UpdateFirmware(file, path);
                }
                catch (Exception)
                {
                    ShowFirmwareResult("固件更新失败: " + failedAt);
                }
            });
            worker.IsBackground = true;
            worker.Start();
            return worker;
        }

        void ShowFirmwareResult(string text)
        {
            BeginInvoke(new MethodInvoker(delegate
            {
                labState.Text = text;
                btnFirmware.Enabled = true;
            }));
        }

        /// <summary>The HID path of the bootloader (1a81:2226) or the update device (04b4:e006).</summary>
        static string UpdateDevicePath()
        {
            Guid hidGuid = Guid.Empty;
            Hid.HidD_GetHidGuid(ref hidGuid);
            IntPtr set = DeviceManagement.SetupDiGetClassDevs(ref hidGuid, IntPtr.Zero, IntPtr.Zero, HID_API.DIGCF_PRESENT | HID_API.DIGCF_DEVICEINTERFACE);
            DeviceManagement.SP_DEVICE_INTERFACE_DATA data = new DeviceManagement.SP_DEVICE_INTERFACE_DATA();
            data.cbSize = Marshal.SizeOf(data);
            string found = null;
            for (int index = 0; found == null && DeviceManagement.SetupDiEnumDeviceInterfaces(set, IntPtr.Zero, ref hidGuid, index, ref data); index++)
            {
                int size = 0;
                DeviceManagement.SetupDiGetDeviceInterfaceDetail(set, ref data, IntPtr.Zero, 0, ref size, IntPtr.Zero);
                IntPtr detail = Marshal.AllocHGlobal(size);
                Marshal.WriteInt32(detail, IntPtr.Size == 4 ? 4 + Marshal.SystemDefaultCharSize : 8);
                if (DeviceManagement.SetupDiGetDeviceInterfaceDetail(set, ref data, detail, size, ref size, IntPtr.Zero))
                {
                    string path = Marshal.PtrToStringAuto(new IntPtr(detail.ToInt64() + 4));
                    if (path.Contains("vid_1a81&pid_2226") || path.Contains("vid_04b4&pid_e006")) found = path;
                }
                Marshal.FreeHGlobal(detail);
            }
            DeviceManagement.SetupDiDestroyDeviceInfoList(set);
            return found;
        }
    }
}
