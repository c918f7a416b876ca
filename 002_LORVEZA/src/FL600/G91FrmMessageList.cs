/*
 * Shows a borderless list of saved messages and offers a driver-update check. On load,
 * GetMessageList reads the TaskNews.xml history (the folder depends on MyXML.IsHighSystemVersion)
 * into listEntity with the newest entry first, and the form then builds up to ten list rows from
 * it. Each row carries a view button whose Tag holds its MessageEntity; btnReg_Click turns that
 * into a TaskEntity and opens a text or picture popup. The update button starts Reflectiondll on a
 * new thread. Reflectiondll copies the server's version object into a DriverEntity with
 * CopySameFieldsObject and shows either the update dialog or a message box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using EXControls;
using Common.Entity;
using System.Threading;
using System.Reflection;
using AutoUpdate;
using AutoUpdateServer;
using System.Xml;
using System.Collections.Generic;
using LORVEZA;
using LORVEZA.小界面;

namespace FL600
{
    /// <summary>
    /// 消息列表
    /// </summary>
    public class G91FrmMessageList : Form
    {
        /// <summary>
        /// List that receives one row per message, plus a view-button control in the last column.
        /// </summary>
        private EXListView lvList;
        private Label label1;
        private PictureBoxEx picClose;
        private ImageButton btnupdate;

        /// <summary>
        /// 多任务集合
        /// </summary>
        List<MessageEntity> listEntity = new List<MessageEntity>();

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The designer wiring in InitializeComponent attaches FrmMessageList_Load, so the list is
        /// read and drawn only when the form loads.
        /// </summary>
        public G91FrmMessageList()
        {
            this.InitializeComponent();
        }

        // 是否为英文
        public bool isEnglish { get; set;}

        /// <summary>
        /// 加载消息列表
        /// </summary>
        private void FrmMessageList_Load(object sender, EventArgs e)
        {
            // Clips the borderless form to a rectangle with 9-pixel rounded corners; the +1 on
            // each side keeps the right and bottom edges inside the region.
            int window = Helper.CreateRoundRectRgn(0, 0, this.ClientRectangle.Width + 1, this.ClientRectangle.Height + 1, 9, 9);
            Helper.SetWindowRgn(Handle, window, true);
            // Must run before the rows are built. A missing or malformed TaskNews.xml throws out
            // of Load.
            GetMessageList();
            this.lvList.HeaderStyle = ColumnHeaderStyle.Clickable;
            ImageList il = new ImageList();
            // In a Details list view, the height of the small-image size sets the row height, so a
            // 1x20 image gives 20-pixel rows without showing an icon.
            il.ImageSize = new Size(1,20);
            this.lvList.SmallImageList = il;
            this.lvList.Items.Clear();
            // Clearing items, columns and hosted controls lets the five columns below start from
            // an empty view.
            this.lvList.Columns.Clear();
            this.lvList.Controls.Clear();

            lvList.Columns.Add("消息编号", 100, HorizontalAlignment.Center);
            lvList.Columns.Add("消息标题", 90, HorizontalAlignment.Left);
            lvList.Columns.Add("消息内容", 150, HorizontalAlignment.Left);
            lvList.Columns.Add("接收时间", 150, HorizontalAlignment.Center);
            lvList.Columns.Add("操作", 80, HorizontalAlignment.Center);
            string[] device = new string[7];
            int i = 0;
            if (listEntity.Count>0)
            {
                foreach (MessageEntity item in listEntity)
                {
                    // i goes up once per row added, so at most ten rows (i = 0..9) are shown;
                    // older messages further down the list are skipped.
                    if(i>9)
                    {
                        break;
                    }
                    device[0] =item.MessageID; 
                    device[1] =item.MessageTitle;
                    // Content is cut to 15 characters plus "..."; for example, a 20-character text
                    // shows its first 15 characters followed by "...".
                    device[2] = this.StringTruncat(item.MessageContent, 15, "...");
                    device[3] = item.ReceviceTime;
                    EXListViewItem eI = new EXListViewItem(device[0]);
                    eI.SubItems.Add(new EXListViewSubItem(device[1]));
                    eI.SubItems.Add(new EXListViewSubItem(device[2]));
                    eI.SubItems.Add(new EXListViewSubItem(device[3]));
                    EXControlListViewSubItem eCI = new EXControlListViewSubItem();
                    eI.SubItems.Add(eCI);
                    PictureBoxEx btnReg = new PictureBoxEx();
                    btnReg.SizeMode = PictureBoxSizeMode.StretchImage;
                    btnReg.Name = ("btnDetail" + i.ToString());
                    // btnReg_Click reads the whole entity back from this Tag, so the button
                    // carries everything the popup needs.
                    btnReg.Tag = item;
                    i++;
                    btnReg.Click+=new EventHandler(btnReg_Click);
                    btnReg.HoverImage = LORVEZA.Properties.Resources.LookMessage2;
                    btnReg.Image = LORVEZA.Properties.Resources.LookMessage1;
                    btnReg.NormalImage = LORVEZA.Properties.Resources.LookMessage1;
                    lvList.AddControlToSubItem(btnReg, eCI);
                    //记录当前列表对应的数据的ID
                    eI.Tag = item.MessageID;
                    eI.SubItems[3].Name = "tool";
                    lvList.Items.Add(eI);
                }
            }
        }
        /// <summary>
        /// 将过长的字符串进行截取
        /// </summary>
        /// <param name="oldStr">原始字符串</param>
        /// <param name="maxLength">返回的最大长度，如果原始字符串长度大于0，多余的将被截取掉</param>
        /// <param name="endWith">返回的字符串末尾带的字符串，如果原始字符串长度大于maxLength，则加上指定的字符串内容</param>
        /// <returns></returns>
        public string StringTruncat(string oldStr, int maxLength, string endWith)
        {
            // Null or empty input skips the length check, so a null string returns endWith alone
            // (for example "...") and no exception is thrown even when maxLength is 0.
            if (string.IsNullOrEmpty(oldStr))
                return oldStr + endWith;
            else
            {
                if (maxLength < 1)//返回的最大长度，如果没有或为-1表示不显示
                    throw new Exception("返回的字符串长度必须大于[0] ");
                // Only strings longer than maxLength are cut; for example, "abcdef" with maxLength
                // 4 and "..." gives "abcd...", while "abc" comes back unchanged.
                if (oldStr.Length > maxLength)//如果原始字符串的长度大于最大长度，则进行截取
                {
                    string tmpStr = oldStr.Substring(0, maxLength);
                    if (string.IsNullOrEmpty(endWith))
                      return tmpStr;
                    else
                      return tmpStr + endWith;
                }
                else
                    return oldStr;
            }
        }
        //读取消息历史记录文件，生成消息列表
        public void GetMessageList()
        {
            // On newer systems the file comes from %AppData%\G91ProDriver; otherwise from DataFile
            // under the program folder.
            string taskPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\G91ProDriver";
            string taskFile = string.Empty;
            MyXML myXML = new MyXML();
            if (myXML.IsHighSystemVersion())
                taskFile = taskPath + "\\UpdateFile\\TaskNews.xml";
            else
                taskFile = AppDomain.CurrentDomain.BaseDirectory + "\\DataFile\\UpdateFile\\TaskNews.xml";
            XmlDocument taskDoc = new XmlDocument();
            // With no resolver, loading the file does not fetch external DTDs or entities.
            taskDoc.XmlResolver = null;
            taskDoc.Load(taskFile);
            //检查
            XmlNode root = taskDoc.SelectSingleNode("//NewsHistoryList");
            foreach (XmlNode xn in root.ChildNodes)
            {
                MessageEntity mEntity = new MessageEntity();
                mEntity.MessageID = xn.SelectSingleNode("MessageID").InnerText;
                mEntity.MessageType = xn.SelectSingleNode("MessageType").InnerText;
                mEntity.MessageTitle = xn.SelectSingleNode("MessageTitle").InnerText;
                mEntity.MessageContent = xn.SelectSingleNode("MessageContent").InnerText;
                mEntity.ReceviceTime = xn.SelectSingleNode("ReceviceTime").InnerText;
                mEntity.MessageUrl = xn.SelectSingleNode("MessageUrl").InnerText;
                mEntity.MessageType = xn.SelectSingleNode("MessageType").InnerText;
                mEntity.MessageBase64Img = xn.SelectSingleNode("MessageBase64Img").InnerText;
                // Inserting at 0 reverses file order, so the entry written last is shown first.
                listEntity.Insert(0, mEntity);

            }
        }
        //详情
        private void btnReg_Click(object sender, EventArgs e)
        {
            PictureBoxEx pbx = (PictureBoxEx)sender;
            MessageEntity mEntity = (MessageEntity)pbx.Tag;
            TaskEntity taskEntity = new TaskEntity();
            try
            {
                if (mEntity != null)
                {
                    // A non-numeric MessageID throws here; the empty catch below then swallows it,
                    // so no popup opens.
                    taskEntity.TaskID = int.Parse(mEntity.MessageID);
                    taskEntity.title = mEntity.MessageTitle;
                    taskEntity.content = mEntity.MessageContent;
                    taskEntity.linkUrl = mEntity.MessageUrl;
                    taskEntity.Base64Img = mEntity.MessageBase64Img;
                    if (mEntity.MessageType != "1" && !string.IsNullOrEmpty(taskEntity.Base64Img))
                    {
                        // The stored value is used as an image file path; only the picture popup
                        // needs it. A missing file throws, and no popup opens.
                        taskEntity.img = Image.FromStream(System.IO.File.OpenRead(taskEntity.Base64Img));
                    }
                    taskEntity.TaskType = mEntity.MessageType;
                    taskEntity.creatTime = mEntity.ReceviceTime;

                    // Type "1" opens the text popup; every other type opens the picture popup.
                    if (taskEntity.TaskType == "1")
                    {
                        G91TaskForm frm = new G91TaskForm();
                        frm.taskEntity = taskEntity;
                        frm.Show();
                    }
                    else
                    {
                        G91TaskFormPic frm = new G91TaskFormPic();
                        frm.taskEntity = taskEntity;
                        frm.Show();
                    }

                }
            }
            catch (Exception)
            {
                
            }
        }
        /// <summary>
        /// Handles left-button presses on the form body: it releases mouse capture and sends a
        /// WM_SYSCOMMAND (0x0112) message to this window. Any exception closes the form.
        /// </summary>
        private void FrmMessageList_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    // If the window handle is zero, the handler returns before any message is
                    // sent.
                    if (this.Handle == IntPtr.Zero)
                    { 
                        return;
                    }
                    Common.CommonClass.ReleaseCapture();
                    Common.CommonClass.SendMessage(Handle, 0x0112, 0xF011, 0);

                }
            }
            catch (Exception)
            { 
                this.Close();
            }
        }

        private void picClose_Click(object sender, EventArgs e)
        {
               this.Close();
        }

        /// <summary>
        /// 赋值对象信息
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source"></param>
        /// <returns></returns>
        private T CopySameFieldsObject<T>(object source)
        {
            Type sourceType = source.GetType();
            Type desType = typeof(T);
            object obj = desType.InvokeMember("",
                                  BindingFlags.CreateInstance,   //使用默认构造函数创建对象
                                  null, null, null);
            FieldInfo[] sourceFieldInfos = sourceType.GetFields(
                        BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
            foreach (FieldInfo s in sourceFieldInfos)
                {
                    desType.GetField(s.Name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).SetValue(obj, s.GetValue(source));
                }
            return (T) obj;
        }
        /// <summary>
        /// 驱动更新
        /// </summary>
        public void Reflectiondll()
        {
            // Runs on a worker thread started by btnupdate_MouseClick. Any exception, including
            // one from the update check, shows the network-error message instead.
            try
            { 
                GetUserInfro userinfro = new GetUserInfro();
                if (MyXML.IsConnectInternet())
                {

                    List<string> nowSoft = userinfro.LoadNowDriverInfro();
                    // The last entry of the driver info must be non-empty, and the second-to-last
                    // must be "1", before the server is asked; if that entry is anything else,
                    // nothing is shown at all.
                    if (nowSoft.Count > 0 && !string.IsNullOrEmpty(nowSoft[nowSoft.Count - 1]))
                    {//自动更新已开启的情况下去检查是否有新的版本;
                        if (nowSoft[nowSoft.Count - 2] == "1")
                        {
                            object o = userinfro.CheckNewSoftVersion();

                            // The server result is copied field by field into DriverEntity so that
                            // checkVar can be read as a typed value.
                            Common.Entity.DriverEntity driverEntity = CopySameFieldsObject<Common.Entity.DriverEntity>(o);
                            if (driverEntity.checkVar)
                            {
                                G91AutoUpdateHit G91AutoUpdateHit = new G91AutoUpdateHit();
                                G91AutoUpdateHit.ServerDriver = driverEntity;
                                G91AutoUpdateHit.ShowDialog();
                            }
                            else
                            {
                                
                                G91Message FrmTextInfo = new G91Message("当前驱动已是最新的版本!", 1); 
                                FrmTextInfo.ShowDialog();
                            }
                        }
                    }
                    else
                    {
            
                        G91Message FrmTextInfo = new G91Message("当前驱动已是最新的版本!", 1); 
                        FrmTextInfo.ShowDialog();
                    }
                }
            }
            catch (Exception)
            {
                G91Message FrmTextInfo = new G91Message("当前网络异常无法获取最新版本，请到官网下载更新，谢谢!",1);
                FrmTextInfo.ShowDialog();
            }
        }

        //立即更新
        private void btnupdate_MouseClick(object sender, MouseEventArgs e)
        { 
            // Without an internet connection the click does nothing; Reflectiondll checks the
            // connection again on its own thread.
            if (MyXML.IsConnectInternet())
                new Thread(new ThreadStart(Reflectiondll)).Start();                   

           
        }

        #region 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.picClose = new Common.PictureBoxEx();
            this.lvList = new EXControls.EXListView();
            this.btnupdate = new Common.ImageButton();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnupdate)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("宋体", 9.5F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(11, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "消息列表:";
            // 
            // picClose
            // 
            this.picClose.DownImage = null;
            this.picClose.HoverBackColor = System.Drawing.Color.Empty;
            this.picClose.HoverImage = LORVEZA.Properties.Resources.closePoint3;
            this.picClose.Image = LORVEZA.Properties.Resources.closeNormal2;
            this.picClose.IsSmall = false;
            this.picClose.LeaveBackColor = System.Drawing.Color.Empty;
            this.picClose.Location = new System.Drawing.Point(585, 3);
            this.picClose.Name = "picClose";
            this.picClose.NormalImage = LORVEZA.Properties.Resources.closeNormal2;
            this.picClose.Size = new System.Drawing.Size(18, 20);
            this.picClose.TabIndex = 4;
            this.picClose.TabStop = false;
            this.picClose.ToolTipText = null;
            this.picClose.Click += new System.EventHandler(this.picClose_Click);
            // 
            // lvList
            // 
            this.lvList.ControlPadding = 6;
            this.lvList.FullRowSelect = true;
            this.lvList.HeadColor = System.Drawing.Color.FromArgb(69, 93, 107);
            this.lvList.Location = new System.Drawing.Point(9, 43);
            this.lvList.Name = "lvList";
            this.lvList.OwnerDraw = true;
            this.lvList.RowBackColor2 = System.Drawing.Color.FromArgb(203, 245, 255);
            this.lvList.SelectedColor = System.Drawing.Color.FromArgb(69, 93, 107);
            this.lvList.Size = new System.Drawing.Size(591, 209);
            this.lvList.TabIndex = 0;
            this.lvList.UseCompatibleStateImageBehavior = false;
            this.lvList.View = System.Windows.Forms.View.Details;
            // 
            // btnupdate
            // 
            this.btnupdate.action = 0;
            this.btnupdate.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnupdate.DownImage = LORVEZA.Properties.Resources.LittleBtned1;
            this.btnupdate.flag = 0;
            this.btnupdate.ForeColor = System.Drawing.Color.White;
            this.btnupdate.HoverImage = LORVEZA.Properties.Resources.LittleBtning1;
            this.btnupdate.id = 0;
            this.btnupdate.IsSmall = false;
            this.btnupdate.Location = new System.Drawing.Point(535, 260);
            this.btnupdate.Name = "btnupdate";
            this.btnupdate.NormalImage = LORVEZA.Properties.Resources.LittleBtn1;
            this.btnupdate.Size = new System.Drawing.Size(60, 20);
            this.btnupdate.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnupdate.TabIndex = 5;
            this.btnupdate.TabStop = false;
            this.btnupdate.temptag = ((byte)(0));
            this.btnupdate.Text = "更新驱动";
            this.btnupdate.ToolTipText = null;
            this.btnupdate.value = 0;
            this.btnupdate.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnupdate_MouseClick);
            // 
            // G91FrmMessageList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(7, 8, 10);
            this.BackgroundImage = LORVEZA.Properties.Resources.MessageMain;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(610, 290);
            this.Controls.Add(this.btnupdate);
            this.Controls.Add(this.picClose);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lvList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "G91FrmMessageList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmMessageList";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FrmMessageList_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FrmMessageList_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnupdate)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
