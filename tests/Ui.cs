using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace bh.tests
{
    // Runs the windows as the programs do, each test with a BH_DATA of its own.
    static class Ui
    {
        public static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "bhtest-" + Guid.NewGuid());
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("BH_DATA", Directory.CreateDirectory(Path.Combine(dir, "data")).FullName);
            return dir;
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        // Runs form until it closes: with steps, they run once it is shown and then it is closed; without,
        // it is closed after a message box. Each message box is answered and its text returned.
        public static List<string> Run(Form form, Action steps = null, DialogResult answer = DialogResult.Yes)
        {
            List<string> boxes = new List<string>();
            ExceptionDispatchInfo failure = null;
            DateTime deadline = DateTime.Now.AddSeconds(60);
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    List<Form> open = Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList();
                    foreach (Form box in open)
                    {
                        boxes.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.DialogResult = answer;
                    }
                    if (open.Count == 0 && !form.IsDisposed && ((steps == null && boxes.Count > 0) || DateTime.Now > deadline)) form.Close();
                };
                form.Shown += delegate
                {
                    if (steps == null) return;
                    try { steps(); }
                    catch (Exception e) { failure = ExceptionDispatchInfo.Capture(e); }
                    form.Close();
                };
                timer.Start();
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                Application.Run(form);
            }
            if (failure != null) failure.Throw();
            return boxes;
        }

        public static List<string> Texts(ListView list, int column)
        {
            return list.Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text).ToList();
        }
    }
}
