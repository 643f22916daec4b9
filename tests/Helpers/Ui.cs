using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using VelroVia.FaxOut.Controllers;
using VelroVia.Util;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelroVia.FaxOut.Tests
{
    /// <summary>
    /// Runs all window code on one STA thread with a Windows Forms context, as Application.Run does.
    /// </summary>
    internal static class Ui
    {
        private static readonly BlockingCollection<Action> Queue = new BlockingCollection<Action>();

        static Ui()
        {
            // The file dialog opens in the folder it last saw (~/.mono/mwf_config), falling back to
            // the desktop folder when that is gone, and Mono's dialog can hang when it closes while
            // drawing thumbnails of the pictures there: the run starts it in an empty folder of its
            // own, as it gets its own settings folders.
            string start = WizardRun.NewHome();
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", start);
            Type config = typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig");
            config.GetMethod("SetValue").Invoke(null, new object[] { "FileDialog", "LastFolder", start });
            Thread thread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                foreach (Action action in Queue.GetConsumingEnumerable())
                    action();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action action)
        {
            Exception error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            Queue.Add(() =>
            {
                try { action(); }
                catch (Exception e) { error = e; }
                finally { done.Set(); }
            });
            done.Wait();
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        public static void Pump(int milliseconds = 100)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            do
            {
                Application.DoEvents();
                Thread.Sleep(5);
            } while (DateTime.Now < end);
        }

        public static void WaitFor(Func<bool> condition, int timeoutMilliseconds = 20000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMilliseconds);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Pump(20);
            }
        }

        /// <summary>
        /// Runs <paramref name="act"/> once on the first open form of type T that is
        /// <paramref name="ready"/>, from a timer that ticks inside the modal loop that shows it.
        /// </summary>
        public static void When<T>(Func<T, bool> ready, Action<T> act) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && !(f is MainForm) && ready(f));
                if (form == null)
                    return;
                timer.Stop();
                act(form);
            };
            timer.Start();
        }

        /// <summary>
        /// Answers the open message box or file dialog (forms of the toolkit's own) with a button.
        /// </summary>
        public static void AnswerDialog(string buttonText, string fileName = null)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Assembly == typeof(Form).Assembly);
                if (form == null)
                    return;
                timer.Stop();
                if (fileName != null)
                    All<ComboBox>(form).First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
                All<Button>(form).First(b => b.Text.Replace("&", "") == buttonText).PerformClick();
            };
            timer.Start();
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        public static System.Collections.Generic.IEnumerable<T> All<T>(Control root) where T : Control
        {
            foreach (Control child in root.Controls)
            {
                if (child is T)
                    yield return (T)child;
                foreach (T inner in All<T>(child))
                    yield return inner;
            }
        }
    }

    /// <summary>
    /// The wizard started as Program starts it, with its own settings folder and a fresh service
    /// provider (the provider is process-wide).
    /// </summary>
    internal sealed class WizardRun : IDisposable
    {
        public readonly MainForm Form;
        public readonly string Home;

        public WizardRun(params string[] args) : this(NewHome(), args)
        {
        }

        public WizardRun(string home, params string[] args)
        {
            Home = home;
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            typeof(ServiceProvider).GetField("_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            Form = new MainForm();
            new MainController(Form, args);
            Form.Show();
            Ui.Pump(300);
        }

        public static string NewHome()
        {
            string home = Path.Combine(Path.GetTempPath(), "faxout-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            return home;
        }

        public string PageName { get { return Form.WizardControl.SelectedPage.Controls[0].Name; } }

        public UserControl Page(string name) { return Form.InnerPage(name); }

        public T Control<T>(string page, string name) where T : Control { return Ui.Find<T>(Page(page), name); }

        /// <summary>
        /// The colour of each page preview on the preview page, in order.
        /// </summary>
        public int[] PageColours()
        {
            return Control<Control>("FaxPreviewPage", "_pagesPanel").Controls.Cast<Control>()
                .Select(p => ((System.Drawing.Bitmap)Ui.Find<PictureBox>(p, "_pictureBox").Image).GetPixel(5, 5).ToArgb()).ToArray();
        }

        /// <summary>
        /// Clicks the preview of the page at <paramref name="index"/>.
        /// </summary>
        public void ClickPage(int index)
        {
            Control page = Control<Control>("FaxPreviewPage", "_pagesPanel").Controls[index];
            page.GetType().GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(page, new object[] { EventArgs.Empty });
        }

        public bool NextEnabled { get { return Ui.Find<Button>(Form, "_nextButton").Enabled; } }

        public bool BackEnabled { get { return Ui.Find<Button>(Form, "_backButton").Enabled; } }

        public void Type(string page, string name, string text)
        {
            Control box = Control<Control>(page, name);
            box.Focus();
            box.Text = text;
            Ui.Pump(50);
        }

        public void Click(string buttonName)
        {
            Ui.Find<Button>(Form, buttonName).PerformClick();
            Ui.Pump(100);
        }

        /// <summary>
        /// Clicking a button takes the focus from the field being edited, which validates it and
        /// so writes its bound value.
        /// </summary>
        public void Next()
        {
            Form.ValidateChildren();
            Click("_nextButton");
        }

        public void Back() { Click("_backButton"); }

        /// <summary>
        /// A page image of the given colour, written into the folder.
        /// </summary>
        public static string Image(string folder, string name, System.Drawing.Color color)
        {
            string path = Path.Combine(folder, name);
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(40, 60))
            {
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
                    g.Clear(color);
                bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            }
            return path;
        }

        public void Dispose()
        {
            Form.Dispose();
        }
    }

    /// <summary>
    /// Sets an application setting, as the exe's .config would, until disposed.
    /// </summary>
    internal sealed class AppSetting : IDisposable
    {
        private readonly string _name;
        private readonly object _old;

        public AppSetting(string name, object value)
        {
            _name = name;
            _old = Properties.Settings.Default[name];
            Properties.Settings.Default[name] = value;
        }

        public void Dispose()
        {
            Properties.Settings.Default[_name] = _old;
        }
    }
}
