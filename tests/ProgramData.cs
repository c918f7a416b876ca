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
            Type opened = null;
            int before = Application.OpenForms.Count;
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                if (Application.OpenForms.Count <= before) return;
                timer.Stop();
                Form window = Application.OpenForms[Application.OpenForms.Count - 1];
                opened = window.GetType();
                window.Close();
            };
            timer.Start();
            open();
            timer.Stop();
            return opened;
        }
    }
}
