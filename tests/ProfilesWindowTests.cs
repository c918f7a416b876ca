/*
 * Drives the profile window G91ConfigSetting over a running MainForm whose device is MouseStandIn,
 * each test on a fresh copy of the program data. The tests reach private controls through
 * ProgramData.Field and press buttons with ProgramData.Click. They answer the message and file
 * windows that open, then check list titles, profile files under XMLFile and, for Apply, the
 * reports in the mouse log.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Common;
using LORVEZA;
using LORVEZA.Mouse;
using Xunit;

namespace Tests
{
    public class ProfilesWindowTests : IDisposable
    {
        readonly string log;
        readonly MainForm main;
        readonly G91ConfigSetting window;

        public ProfilesWindowTests()
        {
            // Plug comes before Fresh and MainForm so the environment variables are set when the
            // main window starts using the device.
            log = MouseStandIn.Plug("mouse");
            ProgramData.Fresh();
            main = new MainForm();
            main.Show();
            window = new G91ConfigSetting();
            window.Show();
        }

        public void Dispose()
        {
            window.Close();
            main.Close();
            // Runs after both windows close, on the same static HID object the main window used.
            MouseStandIn.Stop(DeviceInfo._findHidBll._myHid);
        }

        G91ConfigListBox List { get { return ProgramData.Field<G91ConfigListBox>(window, "MyListBoxConfig"); } }

        Control Button(string name) { return ProgramData.Field<Control>(window, name); }

        /// <summary>
        /// Titles in list order, so tests check both membership and order.
        /// </summary>
        string[] Titles { get { return List.Items.Cast<ListBoxItem>().Select(i => i.Title).ToArray(); } }

        static string Profile(string name) { return Path.Combine(ProgramData.Root, "XMLFile", name + ".xml"); }

        void Select(string title)
        {
            // Single throws if no item, or more than one, has the title.
            List.SelectedItem = List.Items.Cast<ListBoxItem>().Single(i => i.Title == title);
        }

        [Fact]
        public void ListMarksTheActiveProfileAndNewCopiesTheTemplateUnderTheLowestFreeNumber()
        {
            // In the fresh data 配置_1 is the active profile and carries the check mark.
            Assert.True(List.Items.Cast<ListBoxItem>().Single(i => i.Title == "配置_1").CheckImage);
            File.Copy(Profile("配置_1"), Profile("配置_3"));
            // GetSort reloads the list so the hand-copied 配置_3 is listed before New is pressed.
            window.GetSort();
            ProgramData.Click(Button("btnNew"));
            // New takes the lowest unused number, 2, and appends it after the existing entries.
            Assert.Equal(new[] { "配置_1", "配置_3", "配置_2" }, Titles);
            Assert.True(File.Exists(Profile("配置_2")));
        }

        [Fact]
        public void DeleteIsRefusedForTheActiveProfileAndDoneAfterConfirmationForAnother()
        {
            // A second profile is needed so one that is not active can be deleted.
            ProgramData.Click(Button("btnNew"));
            Select("配置_1");
            // Deleting the active profile shows a G91Message and leaves its file in place.
            Assert.Equal(typeof(LORVEZA.小界面.G91Message), ProgramData.AnswerNextWindow(() => ProgramData.Click(Button("btnDel")), DialogResult.OK));
            Assert.True(File.Exists(Profile("配置_1")));

            Select("配置_2");
            // Cancel at the confirmation keeps the file; OK on the next attempt removes it from
            // disk and from the list.
            ProgramData.AnswerNextWindow(() => ProgramData.Click(Button("btnDel")), DialogResult.Cancel);
            Assert.True(File.Exists(Profile("配置_2")));
            ProgramData.AnswerNextWindow(() => ProgramData.Click(Button("btnDel")), DialogResult.OK);
            Assert.False(File.Exists(Profile("配置_2")));
            Assert.Equal(new[] { "配置_1" }, Titles);
        }

        [Fact]
        public void RenameByDoubleClickAndEnterRenamesTheFileButNotTheActiveProfile()
        {
            string current = DeviceInfo.m_sCurConfigFile;
            // Counts UpdateChanged events, which must fire for the one accepted rename only.
            int renamed = 0;
            List.UpdateChanged += delegate { renamed++; };
            ProgramData.Click(Button("btnNew"));
            Select("配置_2");
            ProgramData.Invoke(List, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 5, 25, 0));
            TextBox edit = ProgramData.Field<TextBox>(List, "txtEdit");
            Assert.True(edit.Visible);
            edit.Text = "办公";
            // Enter with a new name renames both the list item and its file, while the active
            // profile path stays as it was.
            List.KeyDowns(edit, new KeyEventArgs(Keys.Enter));
            // Mono raises the hidden box's LostFocus only at the next click.
            ProgramData.Invoke(edit, "OnLostFocus", EventArgs.Empty);
            Assert.Equal(new[] { "配置_1", "办公" }, Titles);
            Assert.True(File.Exists(Profile("办公")));
            Assert.False(File.Exists(Profile("配置_2")));
            Assert.Equal(current, DeviceInfo.m_sCurConfigFile);

            ProgramData.Invoke(List, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 5, 25, 0));
            // A blank name is refused and the edit box stays open.
            edit.Text = " ";
            List.KeyDowns(edit, new KeyEventArgs(Keys.Enter));
            Assert.True(edit.Visible);
            // A name already listed is refused too: titles and file stay and the counter remains
            // 1.
            edit.Text = "配置_1";
            List.KeyDowns(edit, new KeyEventArgs(Keys.Enter));
            Assert.Equal(new[] { "配置_1", "办公" }, Titles);
            Assert.Equal(1, renamed);
            Assert.True(File.Exists(Profile("办公")));

            Select("配置_1");
            // With the active profile selected the double click leaves the edit box hidden.
            ProgramData.Invoke(List, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
            Assert.False(edit.Visible);
        }

        [Fact]
        public void ImportRefusesAListedNameIgnoresOtherFilesAndExportCopiesTheSelectedProfile()
        {
            // A fresh temporary folder outside the program data holds the files to import.
            string outside = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(outside);
            File.Copy(Profile("配置_1"), Path.Combine(outside, "配置_1.xml"));
            File.Copy(Profile("配置_1"), Path.Combine(outside, "游戏.xml"));
            // Holds only an Other root element, unlike the two copied profiles.
            File.WriteAllText(Path.Combine(outside, "其他.xml"), "<Other/>");

            Type refused = null;
            // AnswerNextWindow skips forms whose type name contains DialogForm, so the file dialog
            // is left to ChooseFile and only the window after it is closed.
            ProgramData.ChooseFile(() => refused = ProgramData.CloseNextWindow(() => ProgramData.Click(Button("btnIn"))), Path.Combine(outside, "配置_1.xml"));
            Assert.Equal(typeof(LORVEZA.小界面.G91Message), refused);
            // Importing the Other file adds no title or file; importing 游戏.xml adds it under its
            // file name.
            ProgramData.ChooseFile(() => ProgramData.Click(Button("btnIn")), Path.Combine(outside, "其他.xml"));
            ProgramData.ChooseFile(() => ProgramData.Click(Button("btnIn")), Path.Combine(outside, "游戏.xml"));
            Assert.Equal(new[] { "配置_1", "游戏" }, Titles);
            Assert.True(File.Exists(Profile("游戏")));
            Assert.False(File.Exists(Profile("其他")));

            Select("游戏");
            string exported = Path.Combine(outside, "备份.xml");
            // Export opens a save dialog and then one more window, which is cancelled; the saved
            // copy matches the selected profile's text.
            ProgramData.ChooseFile(() => ProgramData.CloseNextWindow(() => ProgramData.Click(Button("btnOut"))), exported);
            Assert.Equal(File.ReadAllText(Profile("游戏")), File.ReadAllText(exported));
        }

        [Fact]
        public void ApplyStreamsTheProfileToTheMouseAndMakesItActive()
        {
            ProgramData.Click(Button("btnNew"));
            HIDCommonClass hid = DeviceInfo._findHidBll._myHid;
            // After 5 and 0 come the bytes Changecode gives for 连发, then 80 entries alternating 1
            // and 0x04 + i % 20: i = 0 gives 1, i = 1 gives 0x05, i = 3 gives 0x07, up to 0x17 at
            // i = 19.
            ArrayList macro = new ArrayList { 5, 0 };
            foreach (byte b in hid.Changecode("连发")) macro.Add(b);
            for (int i = 0; i < 80; i++) macro.Add(i % 2 == 0 ? 1 : 0x04 + i % 20);
            // The macro is written into 配置_2's file before that profile is applied.
            new MyXML().UpdateProfileMacro(Profile("配置_2"), macro, 5);

            Select("配置_2");
            // The click and the wait run inside AnswerNextWindow, so the message window that
            // appears during them is answered OK.
            Type message = ProgramData.AnswerNextWindow(() =>
            {
                ProgramData.Click(Button("btnApply"));
                ProgramData.PumpUntil(() => List.Items.Cast<ListBoxItem>().Single(i => i.Title == "配置_2").CheckImage);
            }, DialogResult.OK);

            Assert.Equal(typeof(LORVEZA.小界面.G91Message), message);
            // Both the static current-profile path and CurrentConfigFile in DataBase.xml now name
            // 配置_2.
            Assert.EndsWith("配置_2.xml", DeviceInfo.m_sCurConfigFile);
            XmlDocument db = new XmlDocument();
            db.Load(Path.Combine(ProgramData.Root, "XMLFile", "DataBase.xml"));
            Assert.Equal("配置_2.xml", db.SelectSingleNode("//CurrentConfigFile").InnerText);
            Assert.True(ProgramData.PumpUntil(() => MacroNameList.myMouseMacroName.Any(m => m.Name == "连发")));
            // Each log line records a call seen by MouseStandIn; W lines give a written report in
            // hex, so W 00 08 02 is the report MouseStandIn.Report(0, 8, 2) builds.
            string[] lines = MouseStandIn.Log(log);
            Assert.Contains(lines, l => l.StartsWith("W 00 08 02"));
            Assert.Contains(lines, l => l.StartsWith("SystemParametersInfo 105 3"));
            Assert.Contains(lines, l => l.StartsWith("W 00 15 02 a5 04 08 10 18 20 30 40"));
            Assert.Contains(lines, l => l.StartsWith("W 00 16 02 a5 24 01 01"));
        }
    }
}
