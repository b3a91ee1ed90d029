using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace IxteRel.Tests
{
    // Copies the sample recording into a fresh folder, so a saved .ANTR never leaks between tests.
    static class TestFiles
    {
        public static string Recording(string name = "A-01")
        {
            string dir = Path.Combine(Path.GetTempPath(), "ixterel-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name + ".ANTX");
            // the bolt number follows the file name
            string text = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "A-01.ANTX"));
            File.WriteAllText(path, text.Replace("<pileNo>A-01</pileNo>", "<pileNo>" + name + "</pileNo>"));
            return path;
        }

        // Answers the next modal dialog (a message box) with the button of the given result and
        // returns the text it showed, once the action that opened it has returned.
        public static string AnswerDialog(Form owner, DialogResult answer, Action action)
        {
            string text = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != owner && f.Modal);
                if (dialog == null) return;
                timer.Stop();
                // Mono draws a message box's text itself and keeps it in a field.
                var message = dialog.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                text = message?.GetValue(dialog) + "|" + string.Join("|", Descendants(dialog).Select(c => c.Text)) + "|" + dialog.Text;
                Button button = Descendants(dialog).OfType<Button>().FirstOrDefault(b => b.DialogResult == answer || b.Text == answer.ToString());
                if (button != null) button.PerformClick(); else dialog.Close();
            };
            timer.Start();
            action();
            timer.Stop();
            return text;
        }

        static System.Collections.Generic.IEnumerable<Control> Descendants(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control grandChild in Descendants(child)) yield return grandChild;
            }
        }
    }
}
