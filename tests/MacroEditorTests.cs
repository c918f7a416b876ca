using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Common;
using LORVEZA;
using LORVEZA.Mouse;
using Xunit;

namespace Tests
{
    public class MacroEditorTests : IDisposable
    {
        readonly string log;
        readonly MainForm main;
        readonly HIDCommonClass hid = DeviceInfo._findHidBll._myHid;
        G91MacroEdit editor;
        int synchronized;

        public MacroEditorTests()
        {
            log = MouseStandIn.Plug("mouse");
            ProgramData.Fresh();
            // Subscribed before MainForm is built so the reply after the main window starts is
            // counted; the wait below keeps every test from starting before it.
            hid.GetSynchronization_Event += Synchronized;
            main = new MainForm();
            main.Show();
            Assert.True(ProgramData.PumpUntil(() => synchronized > 0));
            editor = Open();
        }

        public void Dispose()
        {
            hid.GetSynchronization_Event -= Synchronized;
            editor.Close();
            main.Close();
            MouseStandIn.Stop(hid);
        }

        void Synchronized(byte[] buff) { synchronized++; }

        /// <summary>The editor as the main window's macro button opens it.</summary>
        G91MacroEdit Open()
        {
            G91MacroEdit window = new G91MacroEdit(main.myXml.myMouseEntityList, main.myXml.myAdvencedSetting, main.myXml.MyLEDentity);
            window.Show();
            return window;
        }

        Control Part(string name) { return ProgramData.Field<Control>(editor, name); }

        ListBoxItem[] Entries(G91MacroEdit window) { return ProgramData.Field<ListBox>(window, "listMacroData").Items.Cast<ListBoxItem>().ToArray(); }

        string[] Names() { return ProgramData.Field<ListBox>(editor, "listMacroName").Items.Cast<ListBoxItem>().Select(i => i.Title).ToArray(); }

        /// <summary>
        /// Checks MacroNameList, which the device replies fill, not the editor's list box.
        /// </summary>
        bool Listed(string name) { return MacroNameList.myMouseMacroName.Any(m => m.Name == name); }

        void NewMacro(string expected)
        {
            int before = synchronized;
            ProgramData.Click(Part("btnNew"));
            Assert.True(ProgramData.PumpUntil(() => synchronized > before && Listed(expected)));
        }

        void Key(Keys key, int message)
        {
            IMessageFilter hook = ProgramData.Field<IMessageFilter>(DeviceInfo._findHidBll, "hook");
            // 256 and 257 are WM_KEYDOWN and WM_KEYUP; wParam carries the virtual key and lParam
            // 0x00010001 means repeat count 1, scan code 1.
            Message m = Message.Create(IntPtr.Zero, message, (IntPtr)(int)key, (IntPtr)0x00010001);
            // The hook is found by field name on the shared device object and must consume the
            // message.
            Assert.True(hook.PreFilterMessage(ref m));
        }

        void RecordKeyAndWheel()
        {
            // Records A down, A up and one wheel notch up (+120), which become the entries A, A,
            // 向上滚动.
            ProgramData.Click(Part("btnStart"));
            Key(Keys.A, 256);
            Key(Keys.A, 257);
            Control clickArea = Part("btnMouseClick");
            ProgramData.Invoke(clickArea, "OnMouseEnter", EventArgs.Empty);
            ProgramData.Invoke(clickArea, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 5, 5, 120));
            ProgramData.Click(Part("btnStop"));
        }

        void Save(string name)
        {
            int before = synchronized;
            Assert.Equal(typeof(LORVEZA.小界面.G91Message), ProgramData.AnswerNextWindow(() =>
            {
                ProgramData.Click(Part("btnSave"));
                ProgramData.PumpUntil(() => synchronized > before && Listed(name));
            }, DialogResult.OK));
        }

        [Fact]
        public void RecordTurnsKeyMessagesClicksAndTheWheelIntoEntries()
        {
            NewMacro("脚本_1");
            ProgramData.Click(Part("btnStart"));
            // B was held when recording started.
            Key(Keys.B, 257);
            Key(Keys.A, 256);
            // A second key down with no key up in between adds no entry, so these 7 inputs give 6
            // entries.
            Key(Keys.A, 256);
            Key(Keys.A, 257);
            Control clickArea = Part("btnMouseClick");
            ProgramData.Invoke(clickArea, "OnMouseEnter", EventArgs.Empty);
            MouseEventArgs right = new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0);
            ProgramData.Invoke(clickArea, "OnMouseDown", right);
            ProgramData.Invoke(clickArea, "OnMouseUp", right);
            ProgramData.Invoke(clickArea, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 5, 5, -120));
            ProgramData.Click(Part("btnStop"));
            // Stop removes the hook from the shared device object.
            Assert.Null(ProgramData.Field<object>(DeviceInfo._findHidBll, "hook"));

            ListBoxItem[] entries = Entries(editor);
            // Traced: B up 3, A down 2, A up 3, right down 4, right up 5, wheel down 9.
            Assert.Equal(new[] { 3, 2, 3, 4, 5, 9 }, entries.Select(e => e.EventType));
            Assert.Equal(new[] { "B", "A", "A", "右键", "右键", "向下滚动" }, entries.Select(e => e.Title));
            // Every recorded delay comes out as 10.
            Assert.All(entries, e => Assert.Equal(10, e.Time));
        }

        [Fact]
        public void EntriesInsertedAfterTheSelectedOneKeepTheirOrderWhenSavedAndReadBackFromTheMouse()
        {
            NewMacro("脚本_1");
            RecordKeyAndWheel();
            // Insert adds after the selected entry 0, the first A, so the five new entries land
            // between it and the rest.
            ProgramData.Field<ListBox>(editor, "listMacroData").SelectedIndex = 0;
            ProgramData.Click(Part("btnInsert"));
            Key(Keys.C, 256);
            Key(Keys.C, 257);
            Control clickArea = Part("btnMouseClick");
            MouseEventArgs middle = new MouseEventArgs(MouseButtons.Middle, 1, 5, 5, 0);
            ProgramData.Invoke(clickArea, "OnMouseDown", middle);
            ProgramData.Invoke(clickArea, "OnMouseUp", middle);
            ProgramData.Invoke(clickArea, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 5, 5, -120));
            ProgramData.Click(Part("btnStop"));
            // The first A, then the inserted C, C, 中键, 中键, 向下滚动, then the remaining A and 向上滚动
            // from the first recording.
            string[] titles = { "A", "C", "C", "中键", "中键", "向下滚动", "A", "向上滚动" };
            Assert.Equal(titles, Entries(editor).Select(e => e.Title));
            // A delay of 600 ms puts 02 in the wheel record's high delay byte.
            ListBox data = ProgramData.Field<ListBox>(editor, "listMacroData");
            data.SelectedIndex = 5;
            // Double click opens the list's own edit box, and KeyDowns with Enter writes its text
            // into the selected entry's Time.
            ProgramData.Invoke(data, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
            ProgramData.Field<TextBox>(data, "txtEdit").Text = "600";
            ProgramData.Invoke(data, "KeyDowns", data, new KeyEventArgs(Keys.Enter));
            Assert.Equal(600, Entries(editor)[5].Time);
            Save("脚本_1");
            // The saved macro is stored in the profile under ID 1.
            Assert.Contains("MacroID=\"1\"", File.ReadAllText(DeviceInfo.m_sCurConfigFile));

            G91MacroEdit reopened = Open();
            try
            {
                // The reopened editor fills its list from the mouse, so the test pumps until all 8
                // entries are there.
                Assert.True(ProgramData.PumpUntil(() => Entries(reopened).Length == 8));
                ListBoxItem[] entries = Entries(reopened);
                // Key down 2, key up 3, the middle button 4 and 5 like the right button, wheel
                // down 9 and wheel up 8.
                Assert.Equal(new[] { 2, 2, 3, 4, 5, 9, 3, 8 }, entries.Select(e => e.EventType));
                Assert.Equal(titles, entries.Select(e => e.Title));
                Assert.Equal(600, entries[5].Time);
                // Only the edited entry changed; the last keeps its 10.
                Assert.Equal(10, entries[7].Time);
            }
            finally
            {
                reopened.Close();
            }
        }

        [Fact]
        public void RenameByDoubleClickAndEnterStoresTheMacroUnderTheNewName()
        {
            NewMacro("脚本_1");
            RecordKeyAndWheel();
            ListBox names = ProgramData.Field<ListBox>(editor, "listMacroName");
            names.SelectedIndex = 0;
            ProgramData.Invoke(names, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
            TextBox edit = ProgramData.Field<TextBox>(names, "txtEdit");
            edit.Text = "连招";
            int before = synchronized;
            ProgramData.Invoke(names, "KeyDowns", edit, new KeyEventArgs(Keys.Enter));
            // The rename counts as done once the mouse has answered and the listing shows the new
            // name.
            Assert.True(ProgramData.PumpUntil(() => synchronized > before && Listed("连招")));
            Assert.False(Listed("脚本_1"));
        }

        [Fact]
        public void DeleteAfterConfirmationRemovesTheMacroFromTheMouseAndTheProfile()
        {
            NewMacro("脚本_1");
            RecordKeyAndWheel();
            Save("脚本_1");
            // A profile without its lighting gets it back when the buttons are stored.
            string profile = File.ReadAllText(DeviceInfo.m_sCurConfigFile);
            // The regex removes the MyLight element only where it lies on one line, since .
            // matches no newline without RegexOptions.Singleline.
            File.WriteAllText(DeviceInfo.m_sCurConfigFile, System.Text.RegularExpressions.Regex.Replace(profile, "<MyLight .*</MyLight>", ""));
            int before = synchronized;
            ProgramData.AnswerNextWindow(() => ProgramData.Click(Part("btnDel")), DialogResult.OK);
            Assert.True(ProgramData.PumpUntil(() => synchronized > before));
            Assert.Empty(MacroNameList.myMouseMacroName);
            Assert.Empty(Names());
            Assert.DoesNotContain("MacroRoot", File.ReadAllText(DeviceInfo.m_sCurConfigFile));
            // Exactly one MyLight element must be back after the delete.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(File.ReadAllText(DeviceInfo.m_sCurConfigFile), "<MyLight "));
            Assert.Contains(MouseStandIn.Log(log), l => l.StartsWith("W 00 03 01"));
        }

        [Fact]
        public void ExportWritesAnIniFileAndImportRefusesATakenNameButLoadsANewOne()
        {
            NewMacro("脚本_1");
            RecordKeyAndWheel();
            Save("脚本_1");
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The file name without .ini becomes the macro name in the export.
            string file = Path.Combine(folder, "导出.ini");
            ProgramData.ChooseFile(() => ProgramData.Click(Part("btnOut")), file);
            string exported = File.ReadAllText(file);
            // After "MacroName:" and the name, every field ends in $; the three records open with
            // their event types 2, 3 and 8 and close with the delay's two bytes, 0 and 10.
            Assert.Equal("MacroName:导出$2$4$1$0$10$3$4$1$0$10$8$1$0$10$", exported);

            File.WriteAllText(file, exported.Replace("导出", "脚本_1"));
            Type refused = null;
            // Importing a name already in use is refused with a G91Message.
            ProgramData.ChooseFile(() => refused = ProgramData.AnswerNextWindow(() => ProgramData.Click(Part("btnImput")), DialogResult.OK), file);
            Assert.Equal(typeof(LORVEZA.小界面.G91Message), refused);

            File.WriteAllText(file, exported.Replace("导出", "导入"));
            int before = synchronized;
            ProgramData.ChooseFile(() => ProgramData.Click(Part("btnImput")), file);
            Assert.True(ProgramData.PumpUntil(() => synchronized > before && Listed("导入")));
            // The imported macro is listed after the existing one and written to the mouse, seen
            // as a log line W 00 01 01 02.
            Assert.Equal(new[] { "脚本_1", "导入" }, Names());
            Assert.Contains(MouseStandIn.Log(log), l => l.StartsWith("W 00 01 01 02"));
        }
    }
}
