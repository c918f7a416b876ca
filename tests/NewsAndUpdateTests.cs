/*
 * Drives the news and driver-update features end to end against a NewsServer of this test's own,
 * with a fresh copy of the program's data. Each test reads or edits the XML settings under
 * ProgramData.Root (in one case under the base directory) and opens the real windows. It then
 * checks what the server recorded, what was stored and which windows appeared, closing any modal
 * ones through ProgramData.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using AutoUpdate;
using AutoUpdateServer;
using Common.Entity;
using FL600;
using LORVEZA;
using Xunit;

namespace Tests
{
    public class NewsAndUpdateTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own server, port and
        /// record file.
        /// </summary>
        readonly NewsServer server = new NewsServer();

        public NewsAndUpdateTests()
        {
            // Sets WIN32STUB_DEVICE to none and a log of this test's own; the returned log path is
            // not needed here.
            MouseStandIn.Plug("none");
            // Field initialisers run before this body, so the server has already written its port
            // into the shipped settings that Fresh now copies under Root.
            ProgramData.Fresh();
        }

        public void Dispose()
        {
            server.Dispose();
        }

        /// <summary>
        /// With an empty name this is the UpdateFile folder itself, used as the download folder
        /// below.
        /// </summary>
        static string Settings(string name) { return Path.Combine(ProgramData.Root, "UpdateFile", name); }

        [Fact]
        public void StartShowsTheNewTaskAndPostsTheUserInformation()
        {
            MainForm main = new MainForm();
            main.Show();
            try
            {
                // The task window and the post both arrive after Show, so messages are pumped
                // until both hold; PumpUntil gives up after 1500 rounds of 20 ms.
                Assert.True(ProgramData.PumpUntil(() => Application.OpenForms.OfType<G91TaskFormPic>().Any() && server.Posted.Contains("/post1")));
                G91TaskFormPic news = Application.OpenForms.OfType<G91TaskFormPic>().Single();
                Assert.Equal("新灯效", news.taskEntity.title);
                Assert.NotNull(news.taskEntity.img);
                news.Close();
                // Posted is the server's whole record text, so this checks that the posted user
                // information names the driver.
                Assert.Contains("<driverName>G91ProDriver</driverName>", server.Posted);
            }
            finally
            {
                main.Close();
            }
        }

        [Fact]
        public void UserInformationIsNotPostedWhenTheSettingsNameNoAddressForIt()
        {
            // This edits the file under the base directory, not the copy under Root; the finally
            // block writes the old text back for the tests after it.
            string settings = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataFile", "UpdateFile", "TaskNews.xml");
            string text = File.ReadAllText(settings);
            // The pattern removes each postIP1 start tag that carries attributes.
            File.WriteAllText(settings, System.Text.RegularExpressions.Regex.Replace(text, "<postIP1 [^>]*>", ""));
            try
            {
                new GetUserInfro().GetCustomInfro();
                Assert.DoesNotContain("/post1", server.Posted);
            }
            finally
            {
                File.WriteAllText(settings, text);
            }
        }

        [Fact]
        public void NewsCheckStoresANewerTaskWhosePictureOpensFromTheMessageListAndIgnoresItOnceStored()
        {
            // The first check finds task 2 on the server, reports news and stores the task and one
            // history entry in the Root copy.
            TaskEntity task = new Up().CheckNews();
            Assert.True(task.GetNews);
            Assert.Equal(2, task.TaskID);
            XmlDocument stored = new XmlDocument();
            stored.Load(Settings("TaskNews.xml"));
            Assert.Equal("2", stored.SelectSingleNode("//NewsTaskList/*/@TaskID").Value);
            Assert.Equal("新灯效", stored.SelectSingleNode("//NewsHistory/MessageTitle").InnerText);
            using (G91FrmMessageList list = new G91FrmMessageList())
            {
                list.Show();
                // Clicking the first control hosted inside the list view opens the stored task's
                // picture window.
                ProgramData.Invoke(ProgramData.Field<ListView>(list, "lvList").Controls[0], "OnClick", EventArgs.Empty);
                G91TaskFormPic shown = Application.OpenForms.OfType<G91TaskFormPic>().Single();
                Assert.NotNull(shown.taskEntity.img);
                shown.Close();
            }

            // A second check finds the task already stored: it reports no news and adds no second
            // NewsHistory entry.
            Assert.False(new Up().CheckNews().GetNews);
            stored.Load(Settings("TaskNews.xml"));
            Assert.Equal(1, stored.SelectNodes("//NewsHistory").Count);
        }

        [Fact]
        public void MessageListShowsStoredMessagesNewestFirstAndOpensATextMessage()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Settings("TaskNews.xml"));
            XmlNode history = doc.SelectSingleNode("//NewsHistoryList");
            // Each array holds MessageID, MessageType, title and image text; entry 1 gets a path
            // in the image field and entry 2 an empty one.
            foreach (string[] m in new[] { new[] { "1", "1", "提示", "/nowhere/1.png" }, new[] { "2", "2", "新灯效", "" } })
            {
                XmlElement entry = doc.CreateElement("NewsHistory");
                string[] names = { "MessageID", "MessageType", "MessageTitle", "ReceviceTime", "MessageContent", "MessageUrl", "MessageBase64Img" };
                string[] values = { m[0], m[1], m[2], "2026-12-01", "内容" + m[0], "http://127.0.0.1/", m[3] };
                for (int i = 0; i < names.Length; i++)
                {
                    XmlElement e = doc.CreateElement(names[i]);
                    e.InnerText = values[i];
                    entry.AppendChild(e);
                }
                history.AppendChild(entry);
            }
            // Saved before the list window is created, so the window reads both entries.
            doc.Save(Settings("TaskNews.xml"));

            G91FrmMessageList list = new G91FrmMessageList();
            list.Show();
            try
            {
                ListView rows = ProgramData.Field<ListView>(list, "lvList");
                // The expected row texts are the MessageIDs, entry 2 ahead of entry 1.
                Assert.Equal(new[] { "2", "1" }, rows.Items.Cast<ListViewItem>().Select(r => r.Text));
                // Each control hosted in the list view carries its MessageEntity in Tag; the one
                // for message 1 is picked.
                Control openText = rows.Controls.Cast<Control>().Single(c => ((MessageEntity)c.Tag).MessageID == "1");
                ProgramData.Invoke(openText, "OnClick", EventArgs.Empty);
                // Message 1 opens the text window G91TaskForm, not the picture window.
                G91TaskForm shown = Application.OpenForms.OfType<G91TaskForm>().Single();
                Assert.Equal("提示", shown.taskEntity.title);
                shown.Close();
            }
            finally
            {
                list.Close();
            }
        }

        [Fact]
        public void UpdateCheckOffersTheNewerDriverAndDownloadsIt()
        {
            G91FrmMessageList list = new G91FrmMessageList();
            // Reflectiondll runs the update check and opens a modal window; CloseNextWindow
            // cancels it and returns its type, here the update offer.
            Assert.Equal(typeof(G91AutoUpdateHit), ProgramData.CloseNextWindow(list.Reflectiondll));

            GetUserInfro user = new GetUserInfro();
            user.LoadNowDriverInfro();
            DriverEntity driver = user.CheckNewSoftVersion();
            Assert.True(driver.checkVar);
            Assert.Equal("1.1.0", driver.driver_version);
            // A static field, so this folder stays set for later tests in the same process.
            DeviceInfo.m_sUpdataFolderDir = Settings("");
            G91AutoUpdateHit hit = new G91AutoUpdateHit();
            hit.ServerDriver = driver;
            hit.Show();
            ProgramData.Invoke(hit, "btnUpdate_Click", hit, EventArgs.Empty);
            hit.Close();
            // The downloaded installer holds the text the server sends for this driver and
            // version.
            Assert.Equal("driver G91ProDriver 1.1.0\n", File.ReadAllText(Path.Combine(Settings(""), "G91ProDriver_1.1.0.exe")));
        }

        [Fact]
        public void UpdateCheckSaysTheDriverIsTheLatestWhenTheServerHasNoNewer()
        {
            // Raising the local version in the Root copy from 1.0.0 to 1.1.0 makes it equal to the
            // server's.
            File.WriteAllText(Settings("UpdateInfro.xml"), File.ReadAllText(Settings("UpdateInfro.xml")).Replace("DriverVersion=\"1.0.0\"", "DriverVersion=\"1.1.0\""));
            G91FrmMessageList list = new G91FrmMessageList();
            // Instead of the update offer a G91Message opens.
            Assert.Equal(typeof(LORVEZA.小界面.G91Message), ProgramData.CloseNextWindow(list.Reflectiondll));
            GetUserInfro user = new GetUserInfro();
            user.LoadNowDriverInfro();
            Assert.False(user.CheckNewSoftVersion().checkVar);
        }
    }
}
