using System;
using System.IO;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Gives a test the program's shipped data files in its ApplicationData folder (the test
    /// command points it at a new temporary folder), where the main window looks for them.
    /// </summary>
    public static class ProgramData
    {
        public static string Root
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "G91ProDriver"); }
        }

        public static void Fresh()
        {
            if (Directory.Exists(Root)) Directory.Delete(Root, true);
            string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataFile");
            foreach (string file in Directory.GetFiles(shipped, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(Root, file.Substring(shipped.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
        }

        /// <summary>Closes the next window that opens over the given one, from inside its modal loop.</summary>
        public static Type CloseNextWindow(Action open)
        {
            return AnswerNextWindow(open, DialogResult.Cancel);
        }

        /// <summary>Answers the next window that opens (a G91Message, say) as a user would.</summary>
        public static Type AnswerNextWindow(Action open, DialogResult answer)
        {
            Type opened = null;
            int before = Application.OpenForms.Count;
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                if (Application.OpenForms.Count <= before || Application.OpenForms[Application.OpenForms.Count - 1].GetType().FullName.Contains("DialogForm")) return;
                timer.Stop();
                Form window = Application.OpenForms[Application.OpenForms.Count - 1];
                opened = window.GetType();
                window.DialogResult = answer;
                window.Close();
            };
            timer.Start();
            open();
            timer.Stop();
            return opened;
        }

        /// <summary>Chooses a file in the next file dialog that opens, as a user types it and presses Open or Save.</summary>
        public static void ChooseFile(Action open, string path)
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                Form dialog = Application.OpenForms[Application.OpenForms.Count - 1];
                if (!dialog.GetType().FullName.Contains("DialogForm")) return;
                timer.Stop();
                foreach (Control c in dialog.Controls)
                    if (c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown) c.Text = path;
                foreach (Control c in dialog.Controls)
                    if (c is Button && (c.Text == "Open" || c.Text == "Save")) ((Button)c).PerformClick();
            };
            timer.Start();
            open();
            timer.Stop();
        }

        /// <summary>Lets the windows work until the condition holds (or a generous bound passes).</summary>
        public static bool PumpUntil(Func<bool> done)
        {
            for (int i = 0; i < 1500 && !done(); i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return done();
        }

        /// <summary>A left click on a control, as the mouse gives it.</summary>
        public static void Click(Control control)
        {
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);
            Invoke(control, "OnMouseDown", e);
            Invoke(control, "OnMouseUp", e);
            Invoke(control, "OnMouseClick", e);
        }

        public static object Invoke(object target, string method, params object[] args)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                System.Reflection.MethodInfo m = t.GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
                    | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly);
                if (m != null) return m.Invoke(target, args);
            }
            throw new MissingMethodException(target.GetType().Name, method);
        }

        public static T Field<T>(object target, string name)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                System.Reflection.FieldInfo f = t.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
                    | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly);
                if (f != null) return (T)f.GetValue(target);
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }
    }
}
