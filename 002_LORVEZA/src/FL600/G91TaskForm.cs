/*
 * Shows a small borderless popup for one TaskEntity in the bottom-right corner of the primary
 * screen's working area; the caller must set taskEntity before Show, because Load reads it. The
 * popup slides in, and a 10-second timer closes it on any tick where the cursor is outside it,
 * with a fade-out. Clicking the title, content or link image opens the task's http/https link in
 * the default handler. It then reads a report address from TaskNews.xml, checks it with a HEAD
 * request, and posts an XML record with the task ID, the first IP-enabled adapter's MAC address
 * and the local time.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Common;
using Common.Entity;
using System.Runtime.InteropServices;
using System.Net;
using System.IO;
using System.Text;
using System.Xml;
using System.Management;

namespace FL600
{
    /// <summary>
    /// 任务小窗体
    /// </summary>
    public class G91TaskForm : Form
    {
        /// <summary>
        /// Bottom-right position computed in TaskForm_Load from the working area and the form size.
        /// </summary>
        private int currentX = 0;
        private int currentY = 0;
        private int screenHeight;
        private int screenWidth;
        private Point formPoint = new Point();

        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;
        [DllImport("user32.dll", EntryPoint = "AnimateWindow")]
        static extern bool AnimateWindow(IntPtr hwnd, int dateTime, int dwFlags);
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        /// <summary>
        /// 任务
        /// </summary>
        public TaskEntity taskEntity { get; set;}

        /// <summary>
        /// Flag values for the user32 AnimateWindow call; the slide-in combines SLIDE with
        /// VER_NEGATIVE, and closing combines HIDE with BLEND.
        /// </summary>
        int AW_ACTIVE = 0x00020000;
        int AW_HIDE = 0x00010000;
        int AW_BLEND = 0x00080000;
        int AW_SLIDE = 0x00040000;
        int AW_CENTER = 0x00000010;
        int AW_HOR_POSITIVE = 0x00000001;
        int AW_HOR_NEGATIVE = 0x00000002;
        int AW_VER_POSITIVE = 0x00000004;
        int AW_VER_NEGATIVE = 0x00000008;

        bool formMove = false;
        #region -- 控件 --
        private System.Windows.Forms.Timer timerClose;
        private System.ComponentModel.IContainer components;
        private PictureBoxEx picLink;
        private PictureBoxEx picClose;
        private PanelText plTitle;
        private PanelText plContent;
        #endregion -- 控件 --


        #region -- 构造函数 --
        public G91TaskForm()
        {
            this.InitializeComponent();
        }

        #endregion


        #region -- 自定义方法 --

        /// <summary>
        /// 判断操作系统是否是win7
        /// </summary>
        /// <returns></returns>
        public bool IsHighSystemVersion()
        {
            // A major version of 6 or more selects the AppData location of TaskNews.xml in
            // picLink_Click; lower versions use the program folder.
            OperatingSystem osInfo = System.Environment.OSVersion;
            if (osInfo.Version.Major >= 6)
                return true;    //是win7或win8或win8.1
            else
                return false;   //Win7以下
        }

        #endregion -- 自定义方法 --


        #region -- 事件 --

        /// <summary>
        /// 窗口加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TaskForm_Load(object sender, EventArgs e)
        {
            // A null taskEntity throws here, so the popup needs the entity set before it is shown.
            this.plContent.MessageText = taskEntity.content;
            this.plTitle.MessageText = taskEntity.title;
            //获取屏幕工作区域大小，这样窗口就不会被系统任务栏挡住了
            Rectangle rect = Screen.PrimaryScreen.WorkingArea;
            this.screenHeight = rect.Height;
            this.screenWidth = rect.Width;
            // Place the form at the bottom-right of the primary working area. For example, a
            // 1920x1040 area at (0, 0) and a 265x170 form give (1655, 870).
            this.currentX = rect.X + screenWidth - this.Width;
            this.currentY = rect.Y + screenHeight - this.Height;
            this.Location = new Point(currentX, currentY);
            // Slides the window in from bottom to top over 300 ms.
            AnimateWindow(this.Handle, 300, AW_SLIDE + AW_VER_NEGATIVE); 
            Application.DoEvents();
            // Starts the 10-second auto-close check only after the popup is placed and shown.
            this.timerClose.Enabled = true;               
        }
        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMessage_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Fades the window out over 600 ms before it is destroyed, for every close path: the
            // button, the timer or code.
            AnimateWindow(this.Handle, 600, AW_HIDE | AW_BLEND);
        }

        private void timerClose_Tick(object sender, EventArgs e)
        {
            // The popup stays open while the cursor is over it; each tick rechecks this, so it
            // closes at the first 10-second tick after the cursor leaves.
            if (!this.Bounds.Contains(System.Windows.Forms.Cursor.Position))
            {
                this.Close();
            }
        }
        //任务连接
        private void picLink_Click(object sender, EventArgs e)
        {
            Uri linkUri;
            // Relative URLs and schemes other than http and https return here, with no browser
            // launch and no report.
            if (!Uri.TryCreate(taskEntity.linkUrl, UriKind.Absolute, out linkUri)
                || (linkUri.Scheme != Uri.UriSchemeHttp && linkUri.Scheme != Uri.UriSchemeHttps))
            {
                return;
            }
            System.Diagnostics.Process.Start(linkUri.AbsoluteUri); 

            // The report is built after the link opens, so the MAC lookup and the timestamp come
            // after the browser launch.
            string clickXml =  BuildClickXml();
            // A missing settings file or a failed report ends the click here; the link is open.
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;

                if (IsHighSystemVersion())
                {
                    doc.Load(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\G91ProDriver\UpdateFile\TaskNews.xml");
                }
                else
                {
                    doc.Load(Application.StartupPath + @"\DataFile\UpdateFile\TaskNews.xml");
                }
                // TaskNews.xml must contain a postIP2 element with a value attribute, or this line
                // throws and nothing is reported.
                string postIp2 = doc.SelectSingleNode("//postIP2").Attributes["value"].Value; 

                // If the HEAD check fails, no report is posted.
                if (!this.CheckUrlIsExists(postIp2))
                {

                }
                else
                {
                   // The server's reply is not used; any network error is caught below.
                   this.OpenReadWithHttp(postIp2, clickXml, "utf-8");

                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sends a HEAD request with a 5-second timeout. A 200 reply gives true, and so does an
        /// error reply other than 404 (a 500, for example). A malformed URL gives false. With no
        /// response at all, such as on a timeout, the result is true only if the exception status
        /// is Success.
        /// </summary>
        public  bool CheckUrlIsExists(string url)
        {
            lock (this)
            {
                Uri uri = null;

                try
                {
                    uri = new Uri(url);
                }
                catch
                {
                    return false;
                }


                bool isExists = false;

                HttpWebRequest httpWebRequest = WebRequest.Create(uri) as HttpWebRequest;

                httpWebRequest.Method = "HEAD";
                httpWebRequest.Timeout = 5000;
                try
                {  
                    HttpWebResponse httpWebReponse = httpWebRequest.GetResponse() as HttpWebResponse;
                    if (httpWebReponse.StatusCode == HttpStatusCode.OK)
                    {
                        isExists = true;
                    }
                    // Closing frees the connection for the next request to this host.
                    httpWebReponse.Close();
                }
                catch (WebException ex)
                {
                    try
                    {
                        // ex.Response is null when no reply arrived; the cast then throws, and the
                        // inner catch decides from ex.Status instead.
                        isExists = (ex.Response as HttpWebResponse).StatusCode != HttpStatusCode.NotFound;
                        ex.Response.Close();
                    }
                    catch
                    {
                        isExists = (ex.Status == WebExceptionStatus.Success);
                    }
                }

                return isExists;
            }
        }
        //POST请求与获取结果  
        public string OpenReadWithHttp(string URL, string strPostdata, string strEncoding)
        {



            Encoding encoding = Encoding.UTF8;

            byte[] postData = encoding.GetBytes(strPostdata);



            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(URL);

            request.Timeout = 30000;

            request.Method = "post";

            request.ContentType = "application/x-www-form-urlencoded";

            // ContentLength is the byte count, not the character count; for example, a
            // two-character Chinese string is 6 UTF-8 bytes.
            request.ContentLength = postData.Length;

            Stream outstream = request.GetRequestStream();

            outstream.Write(postData, 0, postData.Length);

            outstream.Close();



            HttpWebResponse responce = (HttpWebResponse)request.GetResponse();

            using (StreamReader sr = new StreamReader(responce.GetResponseStream(), Encoding.GetEncoding(strEncoding)))
            {

                return sr.ReadToEnd();

            }

        }

        /// <summary>
        /// Values are put in without XML escaping, and the time uses the current culture's default
        /// format.
        /// </summary>
        private string BuildClickXml()
        {
            System.Text.StringBuilder xml = new System.Text.StringBuilder();
            xml.Append("<?xml version=\"1.0\" encoding=\"utf-8\" ?>\r\n");
            xml.Append("<Root>\r\n");
            xml.Append("<taskID>" + taskEntity.TaskID + "</taskID >\r\n");
            xml.Append("<DriverName>G91ProDriver</DriverName >\r\n");
            xml.Append("<MacAddress>" + getLocalMac() + "</MacAddress>\r\n");
            xml.Append("<CreatTime>" + DateTime.Now.ToString() + "</CreatTime>\r\n");
            xml.Append("</Root>\r\n");
            return xml.ToString();
        }

        private void plContent_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void plContent_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// 获取本机MAC
        /// </summary>
        /// <returns></returns>
        public string getLocalMac()
        {
            // Returns the MacAddress of the first adapter whose IPEnabled is true, or null if none
            // is; a null value then appears as an empty MacAddress element in the report.
            string mac = null;
            ManagementObjectSearcher query = new ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection queryCollection = query.Get();
            foreach (ManagementObject mo in queryCollection)
            {
                if (mo["IPEnabled"].ToString() == "True")
                { mac = mo["MacAddress"].ToString();
                
                break;
                }
            }
            queryCollection.Dispose();
            query.Dispose();
            return mac;
        }


        /// <summary>
        /// Unlike the list form, this runs for any mouse button. It releases capture and sends a
        /// WM_SYSCOMMAND (0x0112) to this window, with no exception handling.
        /// </summary>
        private void TaskForm_MouseDown(object sender, MouseEventArgs e)
        {
            ReleaseCapture();
            SendMessage(Handle, 0x0112, 0xF011, 0);  
        }
        #endregion -- 事件 --

        #region -- 窗口设计器自动生成的方法,不要形成修改 -- 

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timerClose = new System.Windows.Forms.Timer(this.components);
            this.plContent = new Common.PanelText();
            this.plTitle = new Common.PanelText();
            this.picClose = new Common.PictureBoxEx();
            this.picLink = new Common.PictureBoxEx();
           ((System.ComponentModel.ISupportInitialize)(this.picClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLink)).BeginInit();
            this.SuspendLayout();
            // 
            // timerClose
            // 
            this.timerClose.Interval = 10000;
            this.timerClose.Tick += new System.EventHandler(this.timerClose_Tick);
            // 
            // plContent
            // 
            this.plContent.BackColor =System.Drawing.Color.Transparent;
            this.plContent.isTitle =false;
            this.plContent.Location =new System.Drawing.Point(0, 53);
            this.plContent.MessageText ="你好，这个是很好的我喜欢这样的的阿斯顿啊实打实大师阿斯顿爱的";
            this.plContent.Name ="plContent";
            this.plContent.Size =new System.Drawing.Size(265, 82);
            this.plContent.TabIndex =4;
            this.plContent.Click +=new System.EventHandler(this.picLink_Click);
            this.plContent.MouseEnter +=new System.EventHandler(this.plContent_MouseEnter);
            this.plContent.MouseLeave +=new System.EventHandler(this.plContent_MouseLeave);
            // 
            // plTitle
            // 
            this.plTitle.BackColor= System.Drawing.Color.White;
            this.plTitle.Font= new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.plTitle.isTitle=true;
            this.plTitle.Location= new System.Drawing.Point(0, 32);
            this.plTitle.MessageText="新闻标题";
            this.plTitle.Name="plTitle";
            this.plTitle.Size = new System.Drawing.Size(265, 21);
            this.plTitle.TabIndex=0;
            this.plTitle.Click +=new System.EventHandler(this.picLink_Click);
            this.plTitle.MouseEnter +=new System.EventHandler(this.plContent_MouseEnter);
            this.plTitle.MouseLeave +=new System.EventHandler(this.plContent_MouseLeave);
            // 
            // picClose
            // 
            this.picClose.DownImage =null;
            this.picClose.HoverBackColor =System.Drawing.Color.Empty;
            this.picClose.HoverImage=LORVEZA.Properties.Resources.closePoint1;
            this.picClose.Image =LORVEZA.Properties.Resources.closeNormal2;
            this.picClose.IsSmall =false;
            this.picClose.LeaveBackColor=System.Drawing.Color.Empty;
            this.picClose.Location= new System.Drawing.Point(243, 0);
            this.picClose.Name="picClose";
            this.picClose.NormalImage = LORVEZA.Properties.Resources.closeNormal2;
            this.picClose.Size = new System.Drawing.Size(18, 22);
            this.picClose.TabIndex=3;
            this.picClose.TabStop=false;
            this.picClose.ToolTipText=null;
            this.picClose.Click +=new System.EventHandler(this.picClose_Click);
            // 
            // picLink
            // 
            this.picLink.DownImage=null;
            this.picLink.HoverBackColor =System.Drawing.Color.Empty;
            this.picLink.HoverImage=LORVEZA.Properties.Resources.LinkTwo;
            this.picLink.Image = LORVEZA.Properties.Resources.LinkOne;
            this.picLink.IsSmall= false;
            this.picLink.LeaveBackColor = System.Drawing.Color.Empty;
            this.picLink.Location=new System.Drawing.Point(202, 149);
            this.picLink.Name="picLink";
            this.picLink.NormalImage =LORVEZA.Properties.Resources.LinkOne;
            this.picLink.Size=new System.Drawing.Size(52, 16);
            this.picLink.SizeMode =System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picLink.TabIndex=0;
            this.picLink.TabStop= false;
            this.picLink.ToolTipText=null;
            this.picLink.Click +=new System.EventHandler(this.picLink_Click);
            // 
            // TaskForm
            // 
            this.AutoScaleDimensions=new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = LORVEZA.Properties.Resources.taskForm1;
            this.ClientSize= new System.Drawing.Size(265, 170);
            this.Controls.Add(this.plContent);
            this.Controls.Add(this.plTitle);
            this.Controls.Add(this.picClose);
            this.Controls.Add(this.picLink);
            this.FormBorderStyle =System.Windows.Forms.FormBorderStyle.None;
            this.Name ="TaskForm";
            this.ShowInTaskbar=false;
            this.Text="TaskForm";
            this.TopMost=true;
            this.FormClosing +=new System.Windows.Forms.FormClosingEventHandler(this.FrmMessage_FormClosing);
            this.Load += new System.EventHandler(this.TaskForm_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TaskForm_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLink)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        #endregion -- 窗口设计器自动生成的方法,不要形成修改 --
    }
}
