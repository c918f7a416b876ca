using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Common.Entity;
using LORVEZA;

namespace AutoUpdate
{
    /// <summary>
    /// Tells of a newer driver on the update server and, when the user agrees, downloads it into
    /// the update folder and starts it.
    /// </summary>
    public class G91AutoUpdateHit : Form
    {
        public DriverEntity ServerDriver { get; set; }

        Label lblInfo = new Label();
        Button btnUpdate = new Button();
        Button btnCancel = new Button();

        public G91AutoUpdateHit()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "驱动更新";
            ClientSize = new Size(360, 180);
            lblInfo.Bounds = new Rectangle(12, 12, 336, 110);
            btnUpdate.Text = "立即更新";
            btnUpdate.Bounds = new Rectangle(150, 136, 90, 30);
            btnUpdate.Click += new EventHandler(btnUpdate_Click);
            btnCancel.Text = "取消";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Bounds = new Rectangle(256, 136, 90, 30);
            Controls.Add(lblInfo);
            Controls.Add(btnUpdate);
            Controls.Add(btnCancel);
            CancelButton = btnCancel;
            Load += delegate
            {
                lblInfo.Text = "发现新版本: " + ServerDriver.driver_name + " " + ServerDriver.driver_version + "\r\n\r\n" + ServerDriver.driver_Memo;
            };
        }

        /// <summary>The file the driver is downloaded to: its name in the address, in the update folder.</summary>
        public string DownloadPath()
        {
            return Path.Combine(DeviceInfo.m_sUpdataFolderDir, Path.GetFileName(new Uri(ServerDriver.down_Url).LocalPath));
        }

        void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                string file = DownloadPath();
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                using (WebClient client = new WebClient())
                    client.DownloadFile(ServerDriver.down_Url, file);
                lblInfo.Text = "下载完成: " + file;
                Process.Start(file);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                lblInfo.Text = "更新失败: " + ex.Message;
            }
        }
    }
}
