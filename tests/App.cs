/*
 * Drives the terminal's main window from tests by running every test body on one STA thread that
 * executes queued actions in order, so forms are created and pumped on a single thread. Each App
 * can delete the settings and command files, then shows a FormMain and starts a 50 ms timer that
 * answers modal dialogs from a callback queue or records and closes message boxes. Tests reach
 * private fields and handlers by reflection and call Pump after each step so messages and dialogs
 * get processed. Dispose disconnects, closes and disposes the form and every component field it
 * holds.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Terminal.Tests
{
    /// <summary>
    /// The program as Program.Main starts it: a FormMain, shown, on the one UI thread of the test
    /// run. Modal dialogs are answered from a timer; a message box is recorded and closed.
    /// </summary>
    sealed class App : IDisposable
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        /// <summary>
        /// Static and shared by all tests: the UI thread is its only consumer, so actions run one
        /// at a time in the order added.
        /// </summary>
        static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        static App()
        {
            // The loop never ends while the queue stays open; IsBackground lets the process exit
            // regardless.
            Thread ui = new Thread(() => { foreach (Action a in queue.GetConsumingEnumerable()) a(); });
            ui.IsBackground = true;
            // Windows Forms expects a single-threaded apartment for its UI thread.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
        }

        /// <summary>Runs a test body on the UI thread.</summary>
        public static void Run(Action body)
        {
            Exception error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            // done is set in finally, so the waiting caller is released even when the body throws.
            queue.Add(() => { try { body(); } catch (Exception e) { error = e; } finally { done.Set(); } });
            done.Wait();
            // Rethrows on the test's thread with the original stack trace, so the test fails with
            // the body's exception.
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>
        /// Folder is the running executable's directory plus "/", so both data files live beside
        /// the executable.
        /// </summary>
        public static readonly string Folder = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName) + "/";
        public static readonly string SettingsFile = Folder + "settings.xml";
        public static readonly string CommandsFile = Folder + "commands.xml";
        /// <summary>
        /// TERMINAL_PORT overrides the fixed default path.
        /// </summary>
        public static readonly string Device = Environment.GetEnvironmentVariable("TERMINAL_PORT") ?? "/dev/ttyUSB9";

        public readonly FormMain Form;
        public readonly List<string> Boxes = new List<string>();
        readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        /// <summary>Starts the program; fresh removes settings.xml and commands.xml first.</summary>
        public App(bool fresh = true, bool debug = false)
        {
            if (fresh)
            {
                File.Delete(SettingsFile);
                File.Delete(CommandsFile);
            }
            // PortInf is static, so the connection flag is reset here in case an earlier test left
            // it set.
            Program.PortInf.Connected = false;
            timer.Interval = 50;
            // The timer starts before FormMain is built, so dialogs raised during construction or
            // Show are answered; ticks only fire while messages are pumped.
            timer.Tick += AnswerDialogs;
            timer.Start();
            Form = new FormMain();
            Form.debug = debug;
            Form.Show();
            Form.Activate();
            Pump();
        }

        /// <summary>The next modal dialog gets this answer; it must close the dialog.</summary>
        public void Answer(Action<Form> answer)
        {
            answers.Enqueue(answer);
        }

        void AnswerDialogs(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                // Hidden and non-modal forms, FormMain included, are skipped.
                if (!f.Visible || !f.Modal) continue;
                // Message boxes are recognised by type name and read from a private field; they
                // are always closed and never consume a queued answer.
                if (f.GetType().Name == "MessageBoxForm")
                {
                    Boxes.Add((string)f.GetType().GetField("msgbox_text", Any).GetValue(f));
                    f.Close();
                }
                else if (answers.Count > 0)
                {
                    // If the answer leaves the dialog open, the next tick sees it again and hands
                    // it the next answer or records it as unexpected.
                    answers.Dequeue()(f);
                }
                else
                {
                    Boxes.Add("unexpected dialog: " + f.Text);
                    f.Close();
                }
            }
        }

        public T Get<T>(string field)
        {
            return Get<T>(Form, field);
        }

        public static T Get<T>(object owner, string field)
        {
            Type type = owner.GetType();
            while (type.GetField(field, Any) == null) type = type.BaseType;
            return (T)type.GetField(field, Any).GetValue(owner);
        }

        public object Call(string method, params object[] args)
        {
            return Call(Form, method, args);
        }

        public static object Call(object owner, string method, params object[] args)
        {
            try
            {
                // Matches by name and argument count only; Single throws when no method or several
                // methods match.
                return owner.GetType().GetMethods(Any).Single(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(owner, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                // Unreachable after the rethrow above, but the compiler requires the catch to end
                // this way.
                throw;
            }
        }

        public void Click(string item)
        {
            Get<ToolStripItem>(item).PerformClick();
            Pump();
        }

        public void Key(string handler, Keys keys)
        {
            // Invokes the handler directly with the form as sender instead of sending a real key
            // message.
            Call(handler, Form, new KeyEventArgs(keys));
            Pump();
        }

        public DataGridView Grid { get { return Get<DataGridView>("dataGridView1"); } }

        public List<string> Rows()
        {
            // Reads column 2 of every row; a null cell value throws.
            return Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value.ToString()).ToList();
        }

        /// <summary>Answers the next FormCMD (New or Edit) with this text and OK.</summary>
        public void AnswerCommand(string text)
        {
            // The OK handler is relied on to close the dialog, as Answer requires.
            Answer(f => { ((GUI.FormCMD)f).CMDtextBox.Text = text; Call(f, "okbutton_Click", f, EventArgs.Empty); });
        }

        /// <summary>Opens the device stand-in through the port box and the Open button.</summary>
        public void Open()
        {
            Key("FormMain_KeyUp", Keys.F5);
            Get<ToolStripComboBox>("portstoolStripComboBox").Text = Device;
            Click("opentoolStripButton1");
            // The message lists recorded box texts, so a failed open shows why.
            Assert.True(Program.PortInf.Connected, string.Join("; ", Boxes));
        }

        /// <summary>Types into the command box and presses Enter.</summary>
        public void Send(string text)
        {
            Get<ComboBox>("cmdComboBox").Text = text;
            // '\r' is the character Enter produces.
            Call("cmdComboBox_KeyPress", Form, new KeyPressEventArgs('\r'));
            Pump();
        }

        /// <summary>Processes window messages until the condition holds or five seconds pass.</summary>
        public void Pump(Func<bool> until = null)
        {
            // Without a condition it pumps a fixed 150 ms; with one, up to 5 s, stopping early
            // once true, and it never fails on timeout.
            DateTime end = DateTime.Now.AddMilliseconds(until == null ? 150 : 5000);
            do
            {
                Application.DoEvents();
                Thread.Sleep(10);
            } while (DateTime.Now < end && (until == null || !until()));
        }

        public void Dispose()
        {
            // Disconnecting first closes the port before the form goes away.
            if (Program.PortInf.Connected) Form.Disconnect();
            if (!Form.IsDisposed) Form.Close();
            Pump();
            timer.Stop();
            // The dialogs FormMain keeps are disposed here too: left to the finalizer, Mono
            // destroys their windows at exit and waits forever for the gone UI thread.
            foreach (FieldInfo f in typeof(FormMain).GetFields(Any).Where(f => typeof(Component).IsAssignableFrom(f.FieldType)))
                ((Component)f.GetValue(Form))?.Dispose();
            Form.Dispose();
            // Disposes any forms still open, such as dialogs no answer closed.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
        }
    }
}
