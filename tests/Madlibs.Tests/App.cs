using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Dbasic;
using Dbasic.EnhancedControls;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Madlibs.Tests
{
    /// <summary>
    /// Starts the program as Main does, on an STA thread, then types, clicks and answers its
    /// dialogs as a user would. What it speaks is read from standard output.
    /// </summary>
    public sealed class App : IDisposable
    {
        public static readonly string Dir = Application.StartupPath;
        private static readonly StringWriter output = new StringWriter();
        private readonly Thread thread;
        public readonly Form Main;

        static App()
        {
            Console.SetOut(TextWriter.Synchronized(output));
        }

        public App(bool firstRun = false, bool keepSettings = false)
        {
            foreach (string file in new[] { "displayed.txt", "m.txt", "error.dat", "SpeechSettings.bsf" })
                if (!keepSettings || file != "SpeechSettings.bsf") File.Delete(Path.Combine(Dir, file));
            if (firstRun) File.Delete(Path.Combine(Dir, "mlbs"));
            else File.WriteAllText(Path.Combine(Dir, "mlbs"), "");
            lock (output) output.GetStringBuilder().Clear();
            thread = new Thread(() => new b4p(new string[0]));
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Main = Wait(() => Forms().FirstOrDefault(form => form is CEnhancedForm && form.Text == "Madlibs" && form.IsHandleCreated));
        }

        public static string Spoken
        {
            get { lock (output) return output.ToString(); }
        }

        /// <summary>
        /// Waits until the program has spoken the text (last: as the last thing it said).
        /// </summary>
        public static void Hears(string text, bool last = false)
        {
            for (int i = 0; i < 100 && !(last ? Spoken.EndsWith(text) : Spoken.Contains(text)); i++) Thread.Sleep(50);
            if (last) Assert.EndsWith(text, Spoken);
            else Assert.Contains(text, Spoken);
        }

        public static string Displayed
        {
            get { return File.ReadAllText(Path.Combine(Dir, "displayed.txt")); }
        }

        /// <summary>
        /// Whether the program ends within ten seconds.
        /// </summary>
        public bool Ends()
        {
            return thread.Join(10000);
        }

        /// <summary>
        /// Types the keys into the named text box, one WM_CHAR message at a time.
        /// </summary>
        public void Type(string keys, string box = "__io_first")
        {
            CEnhancedTextBox target = Find<CEnhancedTextBox>(box);
            foreach (char key in keys) Post(() => Send(target, 0x102, key));
        }

        /// <summary>
        /// Hands the window message to the control as the system would.
        /// </summary>
        public static void Send(Control target, int message, int value)
        {
            typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(target, new object[] { Message.Create(target.Handle, message, (IntPtr)value, IntPtr.Zero) });
        }

        /// <summary>
        /// Answers each word with Enter.
        /// </summary>
        public void Answer(params string[] words)
        {
            foreach (string word in words) Type(word + "\r");
        }

        /// <summary>
        /// Clicks the menu item with this text on any open window.
        /// </summary>
        public void Click(string text)
        {
            Post(() => Forms().Where(form => form.Menu != null).SelectMany(form => Items(form.Menu)).Single(item => item.Text == text).PerformClick());
        }

        private static MenuItem[] Items(Menu menu)
        {
            return menu.MenuItems.Cast<MenuItem>().SelectMany(item => new[] { item }.Concat(Items(item))).ToArray();
        }

        public T Find<T>(string name) where T : Control
        {
            return Wait(() => Ui(() => Forms().SelectMany(form => new Control[] { form }.Concat(Controls(form)))
                .SingleOrDefault(control => control is T && (string)control.GetType().GetField("name").GetValue(control) == name) as T));
        }

        /// <summary>
        /// Presses a button of the message box with this caption and returns its text.
        /// </summary>
        public string Press(string caption, string button)
        {
            Form box = Box(caption);
            Post(() => Controls(box).OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick());
            Wait(() => thread.Join(0) || !Ui(() => box.Modal) ? box : null);
            return Text(box);
        }

        private Form Box(string caption)
        {
            return Wait(() => Ui(() => Forms().FirstOrDefault(form => form.Text == caption && form.GetType().Name == "MessageBoxForm")));
        }

        private static string Text(Form box)
        {
            return (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
        }

        /// <summary>
        /// Types the file name into the save dialog and saves.
        /// </summary>
        public void SaveAs(string path)
        {
            Form dialog = Wait(() => Ui(() => Forms().FirstOrDefault(form => Controls(form).OfType<Button>().Any(b => b.Text == "Save"))));
            Post(() =>
            {
                Controls(dialog).OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                Controls(dialog).OfType<Button>().First(b => b.Text == "Save").PerformClick();
            });
        }

        public T Ui<T>(Func<T> function)
        {
            return (T)Main.Invoke(function);
        }

        /// <summary>
        /// Runs the action on the program's thread without waiting for the dialogs it opens.
        /// </summary>
        public void Post(Action action)
        {
            Exception error = null;
            Main.BeginInvoke(new Action(() =>
            {
                try { action(); }
                catch (Exception e) { error = e; }
            }));
            Main.Invoke(new Action(() => { }));
            if (error != null) throw error;
        }

        public static T Wait<T>(Func<T> find) where T : class
        {
            for (int i = 0; i < 300; i++)
            {
                try
                {
                    T found = find();
                    if (found != null) return found;
                }
                catch (InvalidOperationException)
                {
                }
                Thread.Sleep(50);
            }
            throw new TimeoutException("not found");
        }

        private static Form[] Forms()
        {
            return Application.OpenForms.Cast<Form>().ToArray();
        }

        private static Control[] Controls(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(Controls(child))).ToArray();
        }

        /// <summary>
        /// Closes the program, answering No to whatever it still asks.
        /// </summary>
        public void Dispose()
        {
            for (int i = 0; i < 50 && thread.IsAlive; i++)
            {
                try
                {
                    Main.BeginInvoke(new Action(() =>
                    {
                        Button no = Forms().Where(form => form.Modal).SelectMany(form => Controls(form)).OfType<Button>()
                            .FirstOrDefault(b => b.Text.Replace("&", "") == "No" || b.Text == "Cancel" || b.Text == "OK");
                        if (no != null) no.PerformClick();
                        else Main.Close();
                    }));
                }
                catch (InvalidOperationException)
                {
                }
                thread.Join(200);
            }
        }
    }
}
