/*
 * Finds one HID interface of a mouse by vendor ID, product ID and the interface tag "mi_02". It
 * opens a read handle and a write handle on that interface and runs a background thread. The
 * thread reads 65-byte input reports and turns them into events, posted window messages and field
 * updates. ExitfindMyDeviceMouse is the entry point: it stops any running reader, sets the ID
 * values, calls FindTheHidMouse and reports the resulting DeviceState through Init_event.
 * FindTheHidMouse enumerates present HID interfaces with SetupAPI and keeps every path, which it
 * also scans for a firmware-update or bootloader device. Requests go out through SendToDevice64
 * and their answers arrive later on the reader thread, keyed by the command byte; endthreadMouse
 * is the shared flag that keeps that loop running or stops it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32.SafeHandles;

namespace Common
{
	/// <summary>
	/// Holds all state for one device connection. The handles, paths and flags below are read and
	/// written by both the caller's thread and the reader thread with no locking, so a new search
	/// first stops the reader through endthreadMouse.
	/// </summary>
	public class HIDCommonClass
	{

        public string DriverUpURL;//线刷地址
        /// <summary>
        /// Set from the device attributes' VersionNumber when the reader starts, and reset to 0
        /// when a search sees an update-mode or bootloader device.
        /// </summary>
        public int FWver = 0;
        public bool isLoadComm;//假如在DLL中开启generateeventsegment=0的线程出现同时检测软件不会反应的问题，这里添加一个bool值来区分
        public bool isMouseUpdate = false;  //刷机模式  识别标志
        /// <summary>
        /// Set to true by the reader when a 0x03 report with a nonzero byte 2 makes it request all
        /// macro names again; nothing in this class sets it back.
        /// </summary>
        public bool isDelMacroID = false;
        /// <summary>
        /// The reader thread. ExitfindMyDeviceMouse joins it before searching, so a second reader
        /// is not started on new handles while the old one still runs.
        /// </summary>
        public System.Threading.Thread myMouseThread;
        //VID & PID
        public int MouseVID;
        /// <summary>
        /// MouseVID and this ID select the normal-mode interface; ExitfindMyDeviceMouse sets them
        /// before each search, and FindTheHidMouse also matches paths against this field's hex
        /// text.
        /// </summary>
        public int MousePID;

        //Key pas
        public bool isKeyboardManage;
        //HID criticial parameters
        public bool myDeviceDetected;
        /// <summary>
        /// True once the search has found the interface and chosen its write path; FindTheHidMouse
        /// clears it on entry and OnDeviceChange clears it on removal.
        /// </summary>
        public bool myDeviceDetectedMouse;
        /// <summary>
        /// Only read in this class, by RegisteDeviceNotification, as the first path it registers.
        /// </summary>
        public string myDevicePathName;
        /// <summary>
        /// Path of the matching interface, used for the read handle, for notification registration
        /// and for matching removal messages.
        /// </summary>
        public string myDevicePathMouseName;
        private SafeFileHandle hidHandleMouse;
        /// <summary>
        /// Path for the write handle, chosen by the path scans in FindTheHidMouse from paths that
        /// hold the product ID text and "mi_02".
        /// </summary>
        private string myDevicePathOutputMouse;

        /// <summary>
        /// Usage text taken from the capabilities of the last successful search.
        /// </summary>
        private string hidUsage = "";

        //hid read handle
        private SafeFileHandle readHandleMouse = null;
        /// <summary>
        /// Opened without FILE_FLAG_OVERLAPPED, so each WriteFile in SendToDevice64 returns only
        /// when the write is done; readHandleMouse is the overlapped handle used by the reader
        /// loop.
        /// </summary>
        private SafeFileHandle writeHandleMouse = null;
        private IntPtr deviceNotificationHandle = IntPtr.Zero;
        /// <summary>
        /// Window that gets device notifications and the WM_MYCOSTOM messages posted by the reader
        /// thread; both are used during a search, so it should be set before the first one.
        /// </summary>
        private IntPtr frm_MainHandle;
        private IntPtr myFormMouse;
        //current hardware parameters
        public IntPtr frmMainHandle
        {
            get { return this.frm_MainHandle; }
            set { this.frm_MainHandle = value; }
        }
        public IntPtr frmMouseHandle
        {
            get { return this.myFormMouse; }
            set { this.myFormMouse = value; }
        }

        //Public Event
        public int DPIvalueX = 0;
        /// <summary>
        /// Raw X and Y bytes from the last 0x09/0x02 report, written on the reader thread before
        /// message 1009 is posted.
        /// </summary>
        public int DPIvalueY = 0;
        public MouseType mouseType;

        #region 事件
        /// <summary>
        /// The events below are raised on the reader thread, or on the thread that calls
        /// ExitfindMyDeviceMouse or OnDeviceChange; none are marshaled to a UI thread here.
        /// </summary>
        public delegate void MacroDown();
        public event MacroDown down_event;

        /// <summary>
        /// Gets the macro ID byte from 0x01 and 0x02 reports.
        /// </summary>
        public delegate void MouseMacroDown(int MacroID);
        public event MouseMacroDown Mousedown_event;

        public delegate void MouseMacroNameRead();
        public event MouseMacroNameRead MouseReadMacro_event;

        public delegate void InitUI(DeviceState type, bool IsAppUp);
        public event InitUI Init_event;

        /// <summary>
        /// Gets the whole raw 0x15 report, which answers the request sent by
        /// GetSynchronizationBuff.
        /// </summary>
        public delegate void GetSynchronization(byte[] Buff);
        public event GetSynchronization GetSynchronization_Event;

        public delegate void GetSynchronization_Key(byte[] Buff);
        public event GetSynchronization_Key GetSynchronization_Key_Event;

        public delegate void FindDPI(byte[] Buff);
        public event FindDPI GETdpi_event;

        public delegate void FWUpdate();
        public event FindDPI FWUpdate_event;

        /// <summary>
        /// Raised for a 0x0d report with byte 2 equal to 0; LOGO_Status gets byte 5 and Nine_Status
        /// gets byte 4, and it is invoked without a null check.
        /// </summary>
        public delegate void GetLight(int LOGO_Status, int Nine_Status);
        public event GetLight GetLED_event;

        /// <summary>
        /// Gets the 16-bit offset carried by 0x01 and 0x02 reports.
        /// </summary>
        public delegate void MacroCofigUpdate(int Offset);
        public event MacroCofigUpdate MacroCofigUpdate_event;

        /// <summary>
        /// Gets the collected macro bytes and the macro ID when a 0x07/0x01 report with a count of
        /// 0 ends a transfer.
        /// </summary>
        public delegate void MacroDataSave(ArrayList myData, int MacroID);
        public event MacroDataSave MacroDataSave_Event;

        /// <summary>
        /// Gets the raw 0x0B report.
        /// </summary>
        public delegate void DPIStateSyn(byte[] Buff);
        public event DPIStateSyn DPIStateSyn_Event;

        /// <summary>
        /// InitDeviceEvent picks one of these from endthreadMouse and isMouseUpdate.
        /// </summary>
        public enum DeviceState
        {
            NoFind = 0,  //硬件不存在
            FindEnd = 1,  //找不到硬件 或者 无法建立读写通道
            UpFW = 2  //刷机模式

        }
        #endregion

        public bool isHaveDevice = false;//用于告知检测进程 是否存在正常的硬件
        #region Implements
        //HID.DLL 对于特定的设备
        //关闭特定设备的读取线程
        public bool endthreadMouse = true;

        /// <summary>
        /// Its RegisterForDeviceNotifications and DeviceNameMatch connect this class to the
        /// window's WM_DEVICECHANGE handling.
        /// </summary>
        public DeviceManagement MyDeviceManagement = new DeviceManagement();
        public Hid MyHid = new Hid();

        /// <summary>
        /// Read only by GetVendorAndProductIDCompare, which casts each element to intvp.
        /// </summary>
        public ArrayList IntVidPid = new ArrayList();//（短save） 
        /// <summary>
        /// Every interface path enumerated by the last search; the write-path scan and the
        /// update-mode scans read it after enumeration ends.
        /// </summary>
        private List<string> devicePathNameList = new List<string>();

        /// <summary>
        /// Normal-mode IDs that the update-mode scan looks for in the path list; they are set in
        /// ExitfindMyDeviceMouse.
        /// </summary>
        public int VID, PID;
        /// <summary>
        /// Passed unchanged as the second argument of Init_event.
        /// </summary>
        public bool IsAppFWUpdate = false;

        public byte[] GlobalDataBuffer = new byte[65];//用于备份现有数据
        public ArrayList RelationDataList = new ArrayList();

        public int MousRPdata = 1;
        public bool IsDPIaction = false;
        public int KeyBoardMode = 0;
        public int MouseMode = 0;
        /// <summary>
        /// Big-endian 16-bit value from bytes 2 and 3 of a 0x05 report.
        /// </summary>
        public int MouseFLASHSize = 0;
        /// <summary>
        /// Bootloader IDs; a path that holds both of their hex texts also puts the class into
        /// update mode.
        /// </summary>
        public int BootloaderVID;
        public int BootloaderPID;
        /// <summary>
        /// Last state reported by InitDeviceEvent; it keeps its old value when no case there
        /// matches.
        /// </summary>
        public DeviceState MyDeviceState;

        /// <summary>
        /// Guards the one-time re-registration for WParam 537 in OnDeviceChange.
        /// </summary>
        private bool isCount = false;
        /// <summary>
        /// DataAccessMouse and LastAccessMouse hold the 16-bit offsets from the latest 0x01 and
        /// 0x02 reports.
        /// </summary>
        public int DataAccessMouse = 0;
        public int LastAccessMouse = 0;
        /// <summary>
        /// While true, 0x02 reports do not raise Mousedown_event; every 0x01 report sets it back to
        /// false.
        /// </summary>
        public bool End = false;
        /// <summary>
        /// Exit FindTheMyKeyboard
        /// </summary>
        public bool ExitfindMyDeviceMouse()
        {

            // Restarts the connection: stops any reader, searches again and reports the outcome
            // through Init_event. Returns the search result, or false if anything throws,
            // including Init_event having no subscriber.
            devicePathNameList.Clear();
            try
            {
                bool found = false;
                // Setting this first makes a running reader leave its loop after its current wait
                // of at most 200 ms, so the Join below can return.
                endthreadMouse = true;
                //mouse
                VID = Convert.ToInt32("0x04b4", 16);
                PID = Convert.ToInt32("0xe006", 16);
                BootloaderVID = Convert.ToInt32("0x1A81", 16);
                BootloaderPID = Convert.ToInt32("0x2226", 16);

                if (myMouseThread != null)
                {
                    // Waits for the old reader to finish its last pass, so its handles are no
                    // longer in use when the search closes and reopens them.
                    if (myMouseThread.ThreadState != System.Threading.ThreadState.Stopped)
                    {
                        System.Threading.Thread.Sleep(200);
                        myMouseThread.Join();
                    }

                }

                // endthreadMouse was set to true above, so this branch runs on every call that
                // gets this far.
                if (endthreadMouse)
                {
                    devicePathNameList.Clear();
                    MouseVID = Convert.ToInt32("0x1a81", 16);
                    MousePID = Convert.ToInt32("0x222B", 16);
                    found = FindTheHidMouse(MouseVID, MousePID, 1);
                    
                    // Called whether or not a device was found, so listeners get the state after
                    // every search.
                    InitDeviceEvent();
                }
                return found;
               
            }
            catch (Exception)
            {
            }

            return false;

        }

        /// <summary>
        /// 读取鼠标的宏名
        /// </summary>
        public void GetMacro()
        {
            // Names arrive later as 0x07/0x02 reports on the reader thread. The list is also
            // cleared inside SendToDevice64, because bytes 1 and 2 here are 7 and 2.
            MacroNameList.myMouseMacroName.Clear();
            byte[] buff = new byte[65];
            // Byte 0 stays 0 as the report ID; byte 1 is the command and byte 2 the subcommand.
            buff[1] = 7;
            buff[2] = 2;
            SendToDevice64(buff);
        }

        public void InitDeviceEvent()
        {
            // Example: after a device is found and the reader starts, endthreadMouse is false and
            // isMouseUpdate is false, giving FindEnd; with no device and no update paths,
            // endthreadMouse stays true, giving NoFind. With endthreadMouse false and
            // isMouseUpdate true no case matches and the previous state is sent again.
            if (endthreadMouse && isMouseUpdate == true)
                MyDeviceState = DeviceState.UpFW;
            if (endthreadMouse && isMouseUpdate == false)
                MyDeviceState = DeviceState.NoFind;
            if (!endthreadMouse && isMouseUpdate == false)
                MyDeviceState = DeviceState.FindEnd;
            // Invoked without a null check, so a subscriber must be attached before any search.
            Init_event(this.MyDeviceState, this.IsAppFWUpdate);
        }

        //鼠标 HID向上声明 刷机与正常模式判断
        public bool FindTheHidMouse(Int32 myVendorID, Int32 myProductID, Int32 flag)
        {
            // Each search starts with the update flag cleared and an empty path list; only the
            // path scans at the end set update mode again.
            isMouseUpdate = false;
            devicePathNameList.Clear();
            string devicePathName;
            Guid hidGuid = Guid.Empty;
            Int32 memberIndex = 0;
            bool deviceSuccess = false;
            bool success = false;
            bool searching = true;
            Int32 requiredSize = 0;
            IntPtr ptrDevInfoDataList = IntPtr.Zero;
            DeviceManagement.SP_DEVICE_INTERFACE_DATA deviceInfoData = new DeviceManagement.SP_DEVICE_INTERFACE_DATA();
            IntPtr detailDataBuffer = IntPtr.Zero;
            try
            {
                myDeviceDetectedMouse = false;
                Hid.HidD_GetHidGuid(ref hidGuid);                    //取得这个HID设备的GUID to Host

                // The returned device information set must be destroyed, which the finally block
                // does even when an exception is thrown.
                ptrDevInfoDataList = DeviceManagement.SetupDiGetClassDevs(ref hidGuid, IntPtr.Zero, IntPtr.Zero, 18); //DIGCF_PRESENT | DIGCF_DEVICEINTERFACE
                //函数 SetupDiGetClassDevs 返回一个包含指定设备信息的 HDEVINFO 句柄
                memberIndex = 0;
                //搜索信息
                deviceInfoData.cbSize = Marshal.SizeOf(deviceInfoData);
                //设定数据结构尺寸(PC上为28字节)
                do
                {

                    //枚举设备接口的函数 SetupDiEnumDeviceInterfaces  被反复调用以设备信息数据的集合
                    success = DeviceManagement.SetupDiEnumDeviceInterfaces(ptrDevInfoDataList, IntPtr.Zero, ref hidGuid, memberIndex, ref deviceInfoData);
                    //每当函数成功返回后，枚举设备接口的函数 SetupDiEnumDeviceInterfaces SP_DEVICE_INTERFACE_DATA结构填充
                    if (!success)
                    {
                        // Enumeration is over, because there are no more interfaces or the call
                        // failed; success is false, so the do-while ends after this pass.
                        success = false;
                        // The full path list is scanned for the write path only if a matching
                        // interface was found earlier in the enumeration.
                        if (!searching)
                        {
                            #region 刷机模式 判断
                            try
                            {
                                foreach (string path in devicePathNameList)
                                {
                                    // Example: MousePID 0x222B gives "222b", matched
                                    // case-sensitively. A path that also holds the product ID text
                                    // and "mi_02" becomes the write path and marks the device
                                    // found; the last such path in the list wins.
                                    if (path.IndexOf(Convert.ToString(MousePID, 16)) > -1)
                                    {
                                        string productID = Convert.ToString(myProductID, 16);

                                        if (path.IndexOf("mi_02") > -1 && path.IndexOf(productID) > -1)
                                        {

                                            myDeviceDetectedMouse = true;
                                            myDevicePathOutputMouse = path;
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                            #endregion

                        }
                    }
                    else
                    {
                        //获得指定设备接口详细信息的函数 SetupDiGetDeviceInterfaceDetail第一遍 被调用以取回设备接口的详细信息，但 DeviceInterfaceDetailData 参数是 IntPtr.Zero (null),第一次调用的目的只是返回 requiredSize (所需尺寸)
                        success = DeviceManagement.SetupDiGetDeviceInterfaceDetail(ptrDevInfoDataList, ref deviceInfoData, IntPtr.Zero, 0, ref requiredSize, IntPtr.Zero);
                        // 分配内存
                        if (detailDataBuffer != IntPtr.Zero)
                            Marshal.FreeHGlobal(detailDataBuffer);
                        // Sized from the first call's requiredSize; the previous pass's buffer was
                        // freed just above, so only one buffer is held at a time.
                        detailDataBuffer = Marshal.AllocHGlobal(requiredSize);
                        // 把detailDataBuffer 结构大小放进缓冲区
                        Marshal.WriteInt32(detailDataBuffer, (IntPtr.Size == 4) ? (4 + Marshal.SystemDefaultCharSize) : 8);
                        //第二遍调用SetupDiGetDeviceInterfaceDetail返回设备路径的String类型名 
                        success = DeviceManagement.SetupDiGetDeviceInterfaceDetail(ptrDevInfoDataList, ref deviceInfoData, detailDataBuffer, requiredSize, ref requiredSize, IntPtr.Zero);
                        // cbSize was written as 8 on 64-bit and as 4 plus the character size on
                        // 32-bit, matching the native SP_DEVICE_INTERFACE_DETAIL_DATA layout; the
                        // path text starts 4 bytes in, after that DWORD.
                        IntPtr pDevicePathName = new IntPtr(detailDataBuffer.ToInt64() + 4);
                        devicePathName = Marshal.PtrToStringAuto(pDevicePathName);//取回设备路径的String类型名
                        // Every enumerated path is kept, matched or not, for the scans that run
                        // after enumeration.
                        devicePathNameList.Add(devicePathName);
                        // Until a match is found, each interface is opened and its attributes
                        // compared; after that, later passes only rescan the path list.
                        if (searching)
                        {
                            // This probe handle is only for reading attributes. It is opened with
                            // shared read and write so other programs holding the device are not
                            // blocked. For the matching device it stays open as hidHandleMouse and
                            // is used below for capabilities and buffer counts. The one kept by an
                            // earlier search is closed first.
                            if (hidHandleMouse != null) hidHandleMouse.Close();
                            hidHandleMouse = FileIO.CreateFile(devicePathName, FileIO.GENERIC_READ, FileIO.FILE_SHARE_READ | FileIO.FILE_SHARE_WRITE, IntPtr.Zero, FileIO.OPEN_EXISTING, FileIO.FILE_FLAG_OVERLAPPED, 0);
                            if (!hidHandleMouse.IsInvalid)
                            {
                                // Size must be set before HidD_GetAttributes fills in the
                                // structure.
                                MyHid.DeviceAttributes.Size = Marshal.SizeOf(MyHid.DeviceAttributes);
                                deviceSuccess = Hid.HidD_GetAttributes(hidHandleMouse, ref MyHid.DeviceAttributes);
                                //确定 VendorID、ProductID 和 VersionNumber
                                if (deviceSuccess)
                                {
                                    //find the devices VID,PID
                                    if (MyHid.DeviceAttributes.VendorID == myVendorID && MyHid.DeviceAttributes.ProductID == myProductID && devicePathName.IndexOf("mi_02") > -1)
                                    {
                                        // Only interface "mi_02" of the device with both IDs is
                                        // accepted, and its probe handle is left open.
                                        myDevicePathMouseName = devicePathName;
                                        // From here on the loop stops probing, and the next
                                        // enumeration failure triggers the final path scan.
                                        searching = false;
                                    }
                                    else
                                    {
                                        // Interfaces that do not match, or whose attributes cannot
                                        // be read, have their probe handle closed at once.
                                        myDeviceDetectedMouse = false;
                                        hidHandleMouse.Close();
                                    }
                                }
                                else
                                {
                                    myDeviceDetectedMouse = false;
                                    hidHandleMouse.Close();
                                }
                            }
                        }
                        else
                        {
                            #region   此操作用于创建byte[72]的写通道
                            try
                            {
                                foreach (string path in devicePathNameList)
                                {

                                    // Looks for the vendor text such as "1a81" and for "00" plus
                                    // the product text, such as "00222b", next to "mi_02"; each
                                    // matching path overwrites the previous choice.
                                    if (path.IndexOf(Convert.ToString(myVendorID, 16)) > -1)
                                    {
                                        string productID = "00" + Convert.ToString(myProductID, 16);
                                        if (path.IndexOf("mi_02") > -1 && path.IndexOf(productID) > -1)
                                        {
                                            myDevicePathOutputMouse = path;
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                            #endregion
                        }

                    }
                    // The do-while runs until the device is marked found or success is false. On a
                    // pass that enumerates an interface, success holds the second detail call's
                    // result, so a failed detail call also ends enumeration.
                    memberIndex = memberIndex + 1;

                } while (!(myDeviceDetectedMouse || success == false));
            }
            catch (Exception)
            {
            }
            finally
            {
                if (detailDataBuffer != IntPtr.Zero)
                {
                    //判断 detailDataBuffer 不是空指针
                    Marshal.FreeHGlobal(detailDataBuffer);
                    //释放与 detailDataBuffer 关联的内存
                }
                if (ptrDevInfoDataList != IntPtr.Zero)
                {
                    //判断 ptrDevInfoDataList  不是空指针
                    DeviceManagement.SetupDiDestroyDeviceInfoList(ptrDevInfoDataList);//删除一个设备信息集合并释放所有的内存
                }
            }
            try
            {
                // Only a found device gets notifications, capabilities and handles; otherwise the
                // method goes straight to the update-mode scan.
                if (myDeviceDetectedMouse)
                {
                    #region   允许应用程序接收有关设备插拔事件的通知
                    //允许应用程序接受有关指定设备接口的设备插拔事件消息
                    try
                    {
                        // deviceSuccess now holds the registration result, so a failed
                        // registration skips opening the handles even though the device was found.
                        deviceSuccess = MyDeviceManagement.RegisterForDeviceNotifications(myDevicePathMouseName, frm_MainHandle, hidGuid, ref deviceNotificationHandle);
                    }
                    catch (Exception)
                    {
                    }
                    #endregion
                    // Read from the probe handle that the search loop left open for the match.
                    MyHid.Capabilities = MyHid.GetDeviceCapabilities(hidHandleMouse);
                    //获得设备特性信息
                    if (deviceSuccess)
                    {
                        hidUsage = MyHid.GetHidUsage(MyHid.Capabilities);
                        GetMouseInputReportBufferSize();
                        // The flag stays true until the read handle proves usable, so the reader
                        // does not start on a failed open.
                        endthreadMouse = true;

                        // The handles of an earlier search are closed first; its reader thread
                        // has ended by now.
                        if (readHandleMouse != null) readHandleMouse.Close();
                        if (writeHandleMouse != null) writeHandleMouse.Close();
                        //创建读句柄
                        readHandleMouse = FileIO.CreateFile(myDevicePathMouseName, FileIO.GENERIC_READ, FileIO.FILE_SHARE_READ | FileIO.FILE_SHARE_WRITE, IntPtr.Zero, FileIO.OPEN_EXISTING, FileIO.FILE_FLAG_OVERLAPPED, 0);

                        //用于写操作的后台创建读写句柄
                        writeHandleMouse = FileIO.CreateFile(myDevicePathOutputMouse, FileIO.GENERIC_WRITE | FileIO.GENERIC_READ, FileIO.FILE_SHARE_READ | FileIO.FILE_SHARE_WRITE, IntPtr.Zero, FileIO.OPEN_EXISTING, 0, 0);
                        // The reader sizes its buffers from InputReportByteLength and the
                        // dispatcher reads fixed offsets up to 36, so only 65-byte reports are
                        // accepted. On a mismatch the method returns false with the new handles
                        // open and no reader started.
                        if (MyHid.Capabilities.InputReportByteLength != 65) return false;

                        if (readHandleMouse.IsInvalid)
                        {
                            //读通道无法建立
                            endthreadMouse = true;
                        }
                        else
                        {
                            FWver = MyHid.DeviceAttributes.VersionNumber;
                            // Drops reports queued before the reader starts, so its first read
                            // gets a new one.
                            MyHid.FlushQueue(readHandleMouse);
                            //清空读的HID队列
                            endthreadMouse = false;
                            // The flag is already false, so the reader's first loop check passes.
                            System.Threading.Thread.Sleep(50);

                            System.Threading.ParameterizedThreadStart pts = new System.Threading.ParameterizedThreadStart(MyThreadMouseMethod);
                            myMouseThread = new System.Threading.Thread(pts);
                            // The thread gets null as its argument; IsBackground is set right
                            // after Start, so the thread does not keep the process alive on exit.
                            myMouseThread.Start(null);
                            myMouseThread.IsBackground = true;
                        }

                    }
                }
                else
                {
                    //显示是否有特殊鼠标（不存在）
                }
                // This checks myDeviceDetected, a separate field from myDeviceDetectedMouse; while
                // it is false the path list is searched for update-mode devices.
                if (myDeviceDetected == false)
                {
                    //更新时为off
                    if (isMouseUpdate == false)
                    {
                        foreach (string path in devicePathNameList)
                        {
                            // Example: PID 0xE006 and VID 0x04B4 give "e006" and "4b4", and any
                            // path that holds both marks update mode.
                            if (path.IndexOf(Convert.ToString(PID, 16)) > -1)
                            {
                                if (path.IndexOf(Convert.ToString(VID, 16)) > -1)
                                {
                                    isMouseUpdate = true;//刷机
                                }
                            }
                        }
                    }
                    // The bootloader pair is checked only if the first pair was not found; a match
                    // of either pair is enough.
                    if (isMouseUpdate == false)
                    {
                        foreach (string path in devicePathNameList)
                        {
                            if (path.IndexOf(Convert.ToString(BootloaderPID, 16)) > -1)
                            {
                                if (path.IndexOf(Convert.ToString(BootloaderVID, 16)) > -1)
                                {
                                    isMouseUpdate = true;//刷机
                                }
                            }
                        }
                    }
                }
                else
                {
                    // With myDeviceDetected true the path list is cleared instead of scanned.
                    devicePathNameList.Clear();
                }

                // A device in update mode reports no firmware version.
                if (isMouseUpdate == true)
                    FWver = 0;

                // Reports whether the interface was found, which can be true even when
                // registration failed or the reader did not start.
                return myDeviceDetectedMouse;

            }
            catch (Exception)
            {
                return myDeviceDetectedMouse;
            }
        }

        //
        // Summary:
        //     Checks for a specific vendor ID and product ID in the IntVidPid array.
        //
        // Parameters:
        //   myVendorID:
        //     The vendor ID.
        //
        //   myProductID:
        //     The product ID.
        //
        // Returns:
        //     true if the vendor ID and product ID are in the array and false if not.
        private bool GetVendorAndProductIDCompare(int myVendorID, int myProductID)
        {
            try
            {
                // The foreach casts each element to intvp, so an element of another type throws
                // InvalidCastException, which the catch turns into false.
                foreach (intvp s in IntVidPid)
                {
                    // Returns true at the first entry whose vid and pid both equal the arguments;
                    // an empty list gives false.
                    if (s.vid == myVendorID && s.pid == myProductID)
                    {
                        myVendorID = s.vid;
                        myProductID = s.pid;

                        return true;
                    }
                }

                return false;
            }
            catch (Exception)
            {
                //失败，可能是类型不匹配（应该匹配ArrayList之外的类型），或者找不到
                return false;

            }
        }
        //
        // Summary:
        //     Gets the sizes of the device's input, output, and feature reports.
        private void GetMouseInputReportBufferSize()
        {
            // The count from the probe handle is read into this local only, and any exception from
            // the call is swallowed.
            int numberOfInputBuffers = 0;

            try
            {
                //Attempt to set the number of input buffers to the number specified in Hidpi.h.
                //Applications can increase performance by handling more than one report at a time. Set NumberOfInputBuffers to a larger number to allocate more input report buffers.
                MyHid.GetNumberOfInputBuffers(hidHandleMouse, ref numberOfInputBuffers);
            }
            catch (Exception)
            {
                //Does nothing.
            }
        }
        /// <summary>
        /// 启动线程读HID，告知IO完成。
        /// </summary>
        private void MyThreadMouseMethod(object FormHandle)
        {
            // Reader thread loop. Each pass starts one overlapped ReadFile and waits for its
            // event. On completion it dispatches on inputBuffer[1], the command byte; byte 0 is
            // the report ID. An exception while a report is handed on drops that report only; any
            // other exception in the loop leaves through the outer catch and ends this thread
            // until the next successful search starts a new one.
            IntPtr hEvent = IntPtr.Zero;
            // Describes the one read that is reused on every pass; it is copied once into
            // unmanaged memory at pInt, so the pointer handed to ReadFile stays valid while a read
            // is pending.
            NativeOverlapped HidOverlapped = new NativeOverlapped();
            IntPtr lpInBuffer = IntPtr.Zero;
            IntPtr pInt = IntPtr.Zero;
            int BytesRead = 0;
            int result = 0;
            Boolean success;
            byte[] inputBuffer = null;
            byte[] lastInputBuffer = null;
            int v = 0;
            DateTime s = DateTime.Now;
            try
            {
                // 65 bytes, since FindTheHidMouse starts the reader only when
                // InputReportByteLength is 65.
                inputBuffer = new byte[MyHid.Capabilities.InputReportByteLength];
                lastInputBuffer = new byte[MyHid.Capabilities.InputReportByteLength];
                Hid.HidD_GetNumInputBuffers(readHandleMouse, ref v);
                //创建事件，当IO完成的时候可用来通知  
                hEvent = FileIO.CreateEvent(IntPtr.Zero, false, false, "");

                HidOverlapped.OffsetLow = 0;
                HidOverlapped.OffsetHigh = 0;
                // The event was created auto-reset and non-signaled, so each completed read
                // signals it once.
                HidOverlapped.EventHandle = hEvent;
                // Native buffer that ReadFile fills; after completion its bytes are copied into
                // inputBuffer.
                lpInBuffer = Marshal.AllocHGlobal((inputBuffer.Length));
                pInt = Marshal.AllocHGlobal(Marshal.SizeOf(HidOverlapped));
                Marshal.StructureToPtr(HidOverlapped, pInt, false);

                // Checked once per pass, so setting endthreadMouse to true stops the loop after
                // the current wait.
                while (endthreadMouse == false)
                {

                    if (readHandleMouse != null || !readHandleMouse.IsInvalid)
                    {

                        // On an overlapped handle this usually returns at once with the read
                        // pending; completion is detected by the wait below.
                        success = FileIO.ReadFile(readHandleMouse, lpInBuffer, inputBuffer.Length, ref BytesRead, pInt);
                        int err = 0;
                        if (!success)
                        {
                            //获取调用线程更新系统差错码的最后一个函数
                            err = Hid.GetLastError();
                            err = Marshal.GetLastWin32Error();
                        }
                        // Waits at most 200 ms for a report.
                        result = FileIO.WaitForSingleObject(hEvent, 200);//等待重叠操作完成
                        switch (result)
                        {
                            case FileIO.WAIT_OBJECT_0:
                                //获取最后的硬件读
                                FileIO.GetOverlappedResult(readHandleMouse, pInt, ref BytesRead, false);
                                //清除
                                Array.Clear(inputBuffer, 0, inputBuffer.Length); //清空BUFF

                                //从非托管内存块中复制数据到托管字节数组中
                                Marshal.Copy(lpInBuffer, inputBuffer, 0, BytesRead);

                                try
                                {
                                    // Byte 1 is the command and bytes from 2 on are its payload;
                                    // commands not listed, 0x08 and 0x0e are ignored.
                                    switch (inputBuffer[1])
                                    {
                                        case 0x01:
                                            End = false;
                                            // Big-endian offset: bytes 4 and 5 holding 0x01 and
                                            // 0x2C give 300.
                                            DataAccessMouse = (inputBuffer[4] << 8) + inputBuffer[5];
                                            if (Mousedown_event != null)
                                                Mousedown_event(inputBuffer[3]);
                                            if (MacroCofigUpdate_event != null)
                                                MacroCofigUpdate_event(DataAccessMouse);
                                            break;
                                        case 0x02:
                                            // Same layout one byte earlier: macro ID in byte 2,
                                            // offset in bytes 3 and 4.
                                            LastAccessMouse = (inputBuffer[3] << 8) + inputBuffer[4];
                                            if (Mousedown_event != null && !End)
                                                Mousedown_event(inputBuffer[2]);
                                            if (MacroCofigUpdate_event != null)
                                                MacroCofigUpdate_event(LastAccessMouse);
                                            break;
                                        case 0x03:
                                            // A nonzero byte 2 makes the class reload all macro
                                            // names.
                                            if (inputBuffer[2] != 0)
                                            {
                                                MacroNameList.myMouseMacroName.Clear();
                                                isDelMacroID = true;
                                                byte[] buff = new byte[65];
                                                buff[0] = 0x00;
                                                buff[1] = 0x07;
                                                buff[2] = 0x02;
                                                // This overload does not clear the name list, which
                                                // is why it was cleared above; tag 1 selects the
                                                // write handle.
                                                SendToDevice64(buff, false, 1);
                                            }

                                            break;
                                        case 0x05:
                                            #region
                                            // Example: bytes 2 and 3 holding 0x01 and 0x00 give
                                            // 256.
                                            MouseFLASHSize = (inputBuffer[2]) << 8;
                                            MouseFLASHSize |= inputBuffer[3];
                                            #endregion
                                            break;
                                        case 0x07:
                                            switch (inputBuffer[2])
                                            {
                                                case 0x01:
                                                    // Byte 4 is the number of data bytes that follow
                                                    // from byte 5; in a 65-byte report at most 60 fit. A
                                                    // count of 0 ends the transfer.
                                                    if (inputBuffer[4] != 0)
                                                    {
                                                        int count = inputBuffer[4];
                                                        for (int i = 0; i < count; i++)
                                                        {
                                                            // Bytes are appended to the shared list report after
                                                            // report until the ending report arrives.
                                                            MacroNameList.myMouseMacroData.Add(inputBuffer[i + 5]);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // The ending report raises both events, passing the
                                                        // collected list and the macro ID from byte 3.
                                                        if (MouseReadMacro_event != null)
                                                            MouseReadMacro_event();

                                                        if (MacroDataSave_Event != null)
                                                            MacroDataSave_Event(MacroNameList.myMouseMacroData, inputBuffer[3]);
                                                    }
                                                    break;
                                                case 0x02:

                                                    //  析取宏的名字 和 ID
                                                    if (inputBuffer[3] != 0)
                                                    {
                                                        // A name record holds 30 name bytes from byte 5 (15
                                                        // UTF-16 big-endian chars). The size is big-endian
                                                        // in bytes 35 and 36. The ID is in byte 3 and the
                                                        // power type in byte 4. The zero padding after byte
                                                        // 30 is dropped by ByteToString.
                                                        byte[] key = new byte[65];
                                                        Array.Copy(inputBuffer, 5, key, 0, 30);
                                                        MacroNameStruct nameRecord = new MacroNameStruct();
                                                        nameRecord.Size = (inputBuffer[35] << 8);
                                                        nameRecord.Size |= inputBuffer[36];

                                                        nameRecord.MacroID = inputBuffer[3];
                                                        nameRecord.PowerType = inputBuffer[4];
                                                        nameRecord.Name = ByteToString(key);
                                                        MacroNameList.myMouseMacroName.Add(nameRecord);
                                                    }
                                                    // ID 0 marks the end of the name list and sends the
                                                    // synchronization request, whose answer arrives as a
                                                    // 0x15 report.
                                                    if (inputBuffer[3] == 0)
                                                    {
                                                        //自动触发整键盘同步信息的读取指令
                                                        GetSynchronizationBuff();
                                                    }
                                                    break;
                                            }
                                            break;
                                        case 0x08:
                                            break;
                                        case 0x09:
                                            // Byte 2 picks the subcommand. PostMessage queues the
                                            // message to the main window and returns without
                                            // waiting; wParam is 1094, 1093 or 1009 and lParam is
                                            // byte 3.
                                            if (inputBuffer[2] == 0x01)
                                            {
                                                FileIO.PostMessage(this.frmMainHandle, FileIO.WM_MYCOSTOM, 1094, inputBuffer[3]);
                                            }

                                            if (inputBuffer[2] == 0x03)
                                            {
                                                if (inputBuffer[3] == 0)
                                                {
                                                    // Byte 3 set to 0 ends the DPI action and tells the
                                                    // window; set to 1 it only sets the flag, with no
                                                    // message.
                                                    IsDPIaction = false;
                                                    FileIO.PostMessage(this.frmMainHandle, FileIO.WM_MYCOSTOM, 1093, inputBuffer[3]);
                                                }
                                                if (inputBuffer[3] == 1)
                                                {
                                                    IsDPIaction = true;
                                                }
                                            }

                                            if (inputBuffer[2] == 0x02)
                                            {
                                                // Both values are stored before the message is
                                                // posted, so the window can read them when it
                                                // handles 1009.
                                                DPIvalueX = inputBuffer[4];
                                                DPIvalueY = inputBuffer[5];
                                                FileIO.PostMessage(this.frmMainHandle, FileIO.WM_MYCOSTOM, 1009, inputBuffer[3]);
                                            }

                                            break;
                                        case 0x0B:
                                            // These events are raised on the reader thread, so
                                            // WinForms handlers must marshal to the UI thread
                                            // themselves. With no subscriber the call throws and only
                                            // this report is dropped.
                                            DPIStateSyn_Event(inputBuffer);
                                            break;
                                        case 0x0c:
                                            if (inputBuffer[2] != 0)
                                            {
                                                byte[] buff = new byte[65];
                                                buff[1] = 0x07;
                                                buff[2] = 0x02;
                                                // This overload clears the name list before the request.
                                                SendToDevice64(buff);
                                            }
                                            break;
                                        case 0x0d:
                                            if (inputBuffer[2] == 0)
                                            {
                                                GetLED_event(inputBuffer[5], inputBuffer[4]);
                                            }
                                            break;
                                        case 0x0e:
                                            break;
                                        case 0x0f:
                                            // Forwards byte 2 as lParam with wParam 1099.
                                            FileIO.PostMessage(this.frmMainHandle, FileIO.WM_MYCOSTOM, 1099, inputBuffer[2]);
                                            break;
                                        case 0x15:
                                            // The full report, report ID and command byte
                                            // included, is passed on.
                                            GetSynchronization_Event(inputBuffer); break;
                                        case 0x16:
                                            Debug.WriteLine("同步数据");
                                            GetSynchronization_Key_Event(inputBuffer); break;


                                    }
                                }
                                catch (Exception)
                                {
                                }
                                break;

                            case FileIO.WAIT_TIMEOUT:
                                // A timeout cancels the pending read, so the next pass can start a
                                // new ReadFile on the same OVERLAPPED and buffer.
                                if (!readHandleMouse.IsClosed)
                                {

                                    FileIO.CancelIo(readHandleMouse);
                                }
                                break;
                            default:
                                // Any other wait result is handled the same way as a timeout.
                                if (!readHandleMouse.IsClosed)
                                {


                                    FileIO.CancelIo(readHandleMouse);
                                }

                                break;

                        }

                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // No read is pending here: each pass either completed its read or cancelled it.
                if (hEvent != IntPtr.Zero) FileIO.CloseHandle(hEvent);
                Marshal.FreeHGlobal(lpInBuffer);
                Marshal.FreeHGlobal(pInt);
            }
        }

        public void GetSynchronizationBuff()
        {

            // Command 0x15, subcommand 1; the device's reply is dispatched as a 0x15 report to
            // GetSynchronization_Event.
            byte[] buff = new byte[65];
            buff[1] = 0x15;
            buff[2] = 0x01;
            SendToDevice64(buff);
        }

        /// <summary>
        /// 把字符串转换为Byte数组
        /// </summary>
        public Byte[] Changecode(string text)
        {
            // Fixed 30-byte field, the same size as the name bytes in a 0x07/0x02 record. At most
            // 15 UTF-16 code units fit; a longer trimmed string throws IndexOutOfRangeException at
            // the 16th.
            Byte[] tsend = new Byte[30];
            // A null text throws here.
            string str = text.Trim();
            // Empty or whitespace-only text leaves all 30 bytes zero.
            if (!string.IsNullOrEmpty(str))
            {
                for (var i = 0; i < str.Length; i++) //依次把每一个汉字转成2进制数据
                {
                    int chr1 = str[i];
                    // Big-endian: 'A' (0x0041) becomes 0x00 then 0x41, the order ByteToString
                    // reads back.
                    tsend[i * 2] = (byte)(chr1 >> 8);
                    tsend[i * 2 + 1] = (byte)chr1;
                }

            }
            return tsend;
        }

        //
        // Summary:
        //     Called when a WM_DEVICECHANGE message has arrived, indicating that a device
        //     has been attached or removed.
        //
        // Parameters:
        //   m:
        //     A message passed by the form's WndProc routine.
        public void OnDeviceChange(Message m)
        {
            // Any exception here is swallowed, so a failed restart leaves the previous state in
            // place.
            try
            {
                Debug.WriteLine(m.WParam.ToString()); 
                // WParam 18 re-registers notifications on every such message; 537 does so only the
                // first time, tracked by isCount.
                if (m.WParam.ToInt32() == 18)
                {
                    RegisteDeviceNotification();
                }
                if (m.WParam.ToInt32() == 537 && isCount == false)
                {
                    RegisteDeviceNotification();
                    isCount = true;
                }

                // Arrival (32768) and WParam 7 start a full new search, but only when the mouse is
                // not already connected.
                if (m.WParam.ToInt32() == 32768 || m.WParam.ToInt32() == 7)
                {  ///传入设备的插拔事件
                    // DBT_DEVICEARRIVAL(32768) check USB insertion
                    if (myDeviceDetectedMouse == false)
                    {
                        this.ExitfindMyDeviceMouse();
                    }


                }
                else if (m.WParam.ToInt32() == 32772)
                {
                    // DBT_DEVICEREMOVECOMPLETE(32772) check USB removal
                    if (MyDeviceManagement.DeviceNameMatch(m, myDevicePathMouseName))
                    {
                        {   //find device
                            // Stops the reader loop after its current wait; the handles stay open
                            // until the next search closes them.
                            this.endthreadMouse = true;
                            myDeviceDetectedMouse = false;
                            if (this.endthreadMouse == true)
                            {
                                //可以进入正常模式
                                Init_event(DeviceState.NoFind, this.IsAppFWUpdate);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

        }

        public void RegisteDeviceNotification()
        {
            // Registers both the myDevicePathName path and the write path with the main window
            // under the HID class GUID.
            Guid hidGuid = Guid.Empty;
            Hid.HidD_GetHidGuid(ref hidGuid);
            MyDeviceManagement.RegisterForDeviceNotifications(myDevicePathName, this.frm_MainHandle, hidGuid, ref deviceNotificationHandle);
            MyDeviceManagement.RegisterForDeviceNotifications(this.myDevicePathOutputMouse, this.frm_MainHandle, hidGuid, ref deviceNotificationHandle);
        }



        //
        // Summary:
        //     Takes a Byte array as its parameter and writes data in the array to a device's
        //     configuration buffer using a control transfer.
        //     根据保存的路径（writeHandleMouse）
        //
        // Parameters:
        //   outputBuffer:
        //     A Byte array containing the HID-class control transfer packet to send to the
        //     device. The array element [0] must contain the report ID.
        public bool SendToDevice64(byte[] outputBuffer, bool isWrite, int tag)
        {
            // Tag 0 and any tag not listed return false without writing; only tag 1 writes.
            bool success = false;
            try
            {
                Int32 BytesWritten;
                switch (tag)
                {
                    case 0:
                        break;

                    case 1: // Mouse
                        if (writeHandleMouse != null)
                        {
                            BytesWritten = 0;

                            {

                                // Writes the whole array, report ID first, as one report on the
                                // non-overlapped handle.
                                success = FileIO.WriteFile(this.writeHandleMouse, outputBuffer, outputBuffer.Length, ref BytesWritten, IntPtr.Zero);

                            }
                        }
                        break;
                }

                return success;
            }
            catch (Exception)
            {
                return success;
            }
        }


        /// <summary>
        /// 向设备写入数据
        /// </summary>
        /// <param name="outputBuffer"></param>
        /// <returns></returns>
        public bool SendToDevice64(byte[] outputBuffer)
        {
            bool success = false;
            try
            {
                // Returns false without writing if no search has opened a write handle.
                if (writeHandleMouse != null)
                {
                    // A name request (7, 2) clears the cached name list first, so the 0x07/0x02
                    // replies rebuild it from empty. A buffer shorter than 3 bytes throws here and
                    // the method returns false.
                    if (outputBuffer[1] == 0x07 && outputBuffer[2] == 0x02) MacroNameList.myMouseMacroName.Clear();
                    Int32 BytesWritten = 0;
                    success = FileIO.WriteFile(this.writeHandleMouse, outputBuffer, outputBuffer.Length, ref BytesWritten, IntPtr.Zero);

                }
                return success;
            }
            catch (Exception)
            {
                return success;
            }
        }


        /// <summary>
        /// Byte流转换成字符串
        /// </summary>
        /// <param name="namebyte"></param>
        /// <returns></returns>
        public string ByteToString(byte[] namebyte)
        {
            // Rebuilds UTF-16 big-endian text by formatting each byte pair as four hex digits and
            // parsing them back; each character equals (high << 8) | low.
            ArrayList chr = new ArrayList();
            string str = "";
            // An odd last byte is ignored; a 65-byte array gives 32 pairs.
            for (int Vari = 0; Vari < (namebyte.Length / 2); Vari++)
            {
                string chr1;
                chr1 = namebyte[Vari * 2].ToString("x");
                string chr2 = namebyte[Vari * 2 + 1].ToString("x");
                if (chr2.Length == 1) { chr2 = "0" + chr2; }
                if (chr1.Length == 1) { chr1 = "0" + chr1; }
                string chr3 = chr1 + chr2;
                // Every zero pair is skipped, not only trailing padding, so embedded NUL
                // characters are dropped too. Example: 00 41 00 00 00 42 gives "AB".
                if (chr3 != "0000")
                { chr.Add(chr3); }

            }

            for (int Vari = 0; Vari < chr.Count; Vari++)
            {
                str = str + (char)(int.Parse(chr[Vari].ToString(), System.Globalization.NumberStyles.HexNumber));
            }
            return str;
        }
        #endregion
      
    }
}
