/*
 * Keeps one STA background thread with a running Windows Forms message loop, and every test body
 * runs on it through Run. The caller blocks until the body finishes. A 50 ms timer on that thread
 * answers dialogs from the queued handlers, and the timer only ticks while the thread is pumping
 * messages: inside Pump, DoEvents or a modal dialog's loop. UiTest gives each test a fresh temp
 * folder, resets the shared Local statics, prepends the programs folder to PATH and starts a
 * StubServer on a free port that is used as the web proxy. Parallel test runs are disabled because
 * all of this is shared static state.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using QuadeZo.Model;
using QuadeZo.Static;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace QuadeZo.Tests
{
    /// <summary>
    /// Runs every test body on one UI thread, answers dialogs as a user would and reads private members.
    /// </summary>
    public static class Ui
    {
        /// <summary>
        /// Queue of test bodies consumed in order by the UI thread; Add from the test thread hands
        /// a body over.
        /// </summary>
        private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();
        /// <summary>
        /// Pending dialog handlers, tried strictly first-in-first-out; a handler returns true when
        /// it has dealt with a form and is then removed.
        /// </summary>
        private static readonly List<Func<Form, bool>> Handlers = new List<Func<Form, bool>>();
        /// <summary>
        /// Exceptions raised on the UI thread that escaped event handlers, collected through
        /// Application.ThreadException and rethrown by Run.
        /// </summary>
        public static readonly List<Exception> Errors = new List<Exception>();
        /// <summary>Texts of the message boxes answered so far.</summary>
        public static readonly List<string> Messages = new List<string>();

        static Ui()
        {
            // Windows Forms controls require an STA thread, and the thread is a background thread
            // so it never keeps the test process alive.
            Thread t = new Thread(() =>
            {
                Application.ThreadException += (s, e) => Errors.Add(e.Exception);
                // Created on the UI thread so its Tick runs there; between bodies the thread
                // blocks in GetConsumingEnumerable and no ticks are delivered.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) => OnTick();
                timer.Start();
                foreach (Action a in Work.GetConsumingEnumerable()) a();
            });
            t.IsBackground = true;
            t.SetApartmentState(ApartmentState.STA);
            t.Start();

        }

        public static void Run(Action body)
        {
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                Work.Add(() =>
                {
                    // State from the previous test is cleared on the UI thread, the only thread
                    // that touches these lists.
                    Errors.Clear(); Messages.Clear(); Handlers.Clear();
                    try { body(); } catch (Exception e) { error = e; }
                    finally
                    {
                        // A snapshot list is taken because closing forms changes
                        // Application.OpenForms while it is enumerated.
                        foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) { f.Close(); f.Dispose(); }
                        Handlers.Clear();
                        // A short pump lets the close and dispose messages finish before the next
                        // body starts.
                        Pump(() => false, 100);
                    }
                    done.Set();
                });
                // Blocks the test thread until the UI thread signals, so xUnit sees the outcome
                // synchronously.
                done.Wait();
            }
            // A failure in the body takes priority over errors collected from event handlers; only
            // the first collected error is reported.
            if (error != null) throw new Exception("UI test failed", error);
            if (Errors.Count > 0) throw new Exception("Unhandled UI error", Errors[0]);
        }

        /// <summary>Processes messages until the condition holds or the time runs out.</summary>
        public static bool Pump(Func<bool> until, int ms = 10000)
        {
            // Wall-clock deadline. The condition is checked after every DoEvents and once more
            // after time runs out, so a result that arrives on the last pass still counts.
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                if (until()) return true;
                Thread.Sleep(20);
            }
            return until();
        }

        /// <summary>Once a form of type T is open, act on it (one time).</summary>
        public static void When<T>(Action<T> act) where T : Form
        {
            // Returning false for other form types leaves the handler at the head of the queue
            // until a matching form is visible.
            Handlers.Add(f => { if (!(f is T)) return false; act((T)f); return true; });
        }

        /// <summary>Answers the next message box, recording its text.</summary>
        public static void Answer(DialogResult result)
        {
            Handlers.Add(f =>
            {
                // A message box is recognised only by having a private instance field named
                // msgbox_text; any other visible form is passed over.
                FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text == null || !f.Visible) return false;
                Messages.Add((string)text.GetValue(f));
                // Setting DialogResult on a modally shown form ends its dialog loop, which is how
                // the answer reaches the code that showed the box.
                f.DialogResult = result;
                return true;
            });
        }

        /// <summary>
        /// Guards against re-entry: a handler can open a modal dialog whose message loop delivers
        /// further ticks before the first tick returns.
        /// </summary>
        private static bool busy;
        private static void OnTick()
        {
            if (busy || Handlers.Count == 0) return;
            busy = true;
            try
            {
                // Newest forms come first, so a dialog is matched before the window that opened
                // it; only the head handler is tried, and at most one handler runs per tick.
                foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToList())
                {
                    if (!f.Visible || Handlers.Count == 0) continue;
                    if (Handlers[0](f)) { Handlers.RemoveAt(0); break; }
                }
            }
            finally { busy = false; }
        }

        public static T Get<T>(object o, string name)
        {
            // Public is included so public fields are found too; an unknown name makes GetField
            // return null and the call throws NullReferenceException.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o);
        }

        public static void Set(object o, string name, object value)
        {
            o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).SetValue(o, value);
        }

        public static object Call(object o, string name, params object[] args)
        {
            // GetMethod by name alone throws AmbiguousMatchException for overloaded methods, so
            // only single-overload methods can be called this way.
            return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(o, args);
        }

        /// <summary>Clicks a button, menu item or label of a form as the user would.</summary>
        public static void Click(object form, string name)
        {
            object c = Get<object>(form, name);
            // Buttons and tool strip items expose a public parameterless PerformClick; otherwise
            // the protected OnClick(EventArgs) is invoked, as for a label.
            MethodInfo m = c.GetType().GetMethod("PerformClick", Type.EmptyTypes);
            if (m != null) m.Invoke(c, null);
            else c.GetType().GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(EventArgs) }, null).Invoke(c, new object[] { EventArgs.Empty });
        }

        public static string Text(object form, string control)
        {
            return Get<Control>(form, control).Text;
        }
    }

    /// <summary>
    /// Each test gets its own program folder, stand-in log and server stand-in on a free port.
    /// </summary>
    public abstract class UiTest : IDisposable
    {
        protected static readonly string Bin = Path.GetDirectoryName(typeof(UiTest).Assembly.Location);
        protected static readonly string Root = FindRoot();
        /// <summary>
        /// A GUID-named folder per test instance, so files from one test never leak into another.
        /// </summary>
        protected readonly string Dir = Path.Combine(Path.GetTempPath(), "quadezo-" + Guid.NewGuid().ToString("N"));
        protected readonly string UpdateDir;
        protected readonly StubServer.Server Server;

        protected UiTest()
        {
            Directory.CreateDirectory(Dir);
            File.Copy(Path.Combine(Bin, "Update.exe"), Path.Combine(Dir, "Update.exe"));
            UpdateDir = Path.Combine(Dir, "ServerUpdate");
            // The log path is passed through the environment, so processes started by the code
            // under test inherit it.
            Environment.SetEnvironmentVariable("QUADEZO_STUB_LOG", Path.Combine(Dir, "stub.log"));
            string path = Environment.GetEnvironmentVariable("PATH");
            string programs = Path.Combine(Root, "stubs", "programs");
            // The StartsWith check keeps PATH from growing by one entry for every test.
            if (!path.StartsWith(programs)) Environment.SetEnvironmentVariable("PATH", programs + ":" + path);
            // Local holds static state shared across tests, so it is reset here before each test.
            Local.Path = Dir;
            Local.User = new UserModel();
            Local.Node = null;
            Local.MyGameDs = null;
            Local.SerIP = new SerIPModel();
            int port = FreePort();
            // The server gets the copied Data.txt and the per-test update folder; it is started
            // before any window can make a request.
            Server = new StubServer.Server(port, Path.Combine(Bin, "Data.txt"), UpdateDir);
            Server.Start();
            // All WebRequest traffic from the code under test goes to the local server through
            // this proxy, whatever host the URL names.
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
        }

        public void Dispose()
        {
            Server.Stop();
            // Deleting the folder is best effort; a failure, such as a file still held open, does
            // not fail the test.
            try { Directory.Delete(Dir, true); } catch (Exception) { }
        }

        /// <summary>Opens the login dialog as Program does and waits for its update check.</summary>
        protected Login OpenLogin()
        {
            Login login = new Login();
            login.Show();
            // The login panel becomes enabled only after the update check has finished, which is
            // why the wait watches it.
            Assert.True(Ui.Pump(() => Ui.Get<Panel>(login, "panel_Mid").Enabled), "update check did not end");
            return login;
        }

        /// <summary>Types the user and password and clicks 登陆; waits for the answer.</summary>
        protected Login LogIn(Login login, string user, string pass)
        {
            Ui.Get<TextBox>(login, "txt_UserName").Text = user;
            Ui.Get<Controls.TextBox.PassTextBox>(login, "txt_Pass").TextV = pass;
            Ui.Click(login, "but_Login");
            // Waits for either outcome: DialogResult OK on success, or the login button enabled
            // again after a refusal.
            Ui.Pump(() => login.DialogResult == DialogResult.OK || Ui.Get<Button>(login, "but_Login").Enabled);
            return login;
        }

        /// <summary>Logs in through the login dialog, then opens the main window as Program does.</summary>
        protected Main OpenMain(string user)
        {
            Login login = LogIn(OpenLogin(), user, "123456");
            Assert.Equal(DialogResult.OK, login.DialogResult);
            // A successful login is followed by choosing a node, and Main needs Local.Node, so the
            // wait comes before closing the dialog.
            Ui.Pump(() => Local.Node != null);
            login.Close();
            Main main = new Main();
            main.Show();
            Assert.True(Ui.Pump(() => Ui.Text(main, "lab_Node") != ""), "no node chosen");
            return main;
        }

        /// <summary>Opens the main window for an account already read (no server needed).</summary>
        protected Main ShowMain(string type, string day)
        {
            // Fills Local.User directly instead of logging in; type and day vary per test and
            // decide what the main window offers.
            Local.User.UserName = "standard";
            Local.User.Password = "123456";
            Local.User.Type = type;
            Local.User.TypeName = "标准用户";
            Local.User.Day = day;
            Main main = new Main();
            main.Show();
            // A fixed 300 ms pump gives the load handlers time to run, because there is no single
            // condition to wait for.
            Ui.Pump(() => false, 300);
            return main;
        }

        /// <summary>Clicks 开始加速 and waits until the dial is connected and the routes are set.</summary>
        protected void Connect(Main main, string clicked = "but_Link")
        {
            Ui.Click(main, clicked);
            // On failure, the assertion message is the label's current text, showing where the
            // connection stopped.
            Assert.True(Ui.Pump(() => Ui.Text(main, "lab_Mess") == "服务器连接成功!"), Ui.Text(main, "lab_Mess"));
            // After success is reported the route setup still runs, so a further 500 ms passes
            // before the caller inspects the log.
            Ui.Pump(() => false, 500);
        }

        /// <summary>Lines the stand-in programs, RAS and FNS wrote.</summary>
        protected string[] StubLog()
        {
            string f = Path.Combine(Dir, "stub.log");
            // An empty array when nothing has written to the log yet.
            return File.Exists(f) ? File.ReadAllLines(f) : new string[0];
        }

        protected bool Logged(string line, int ms = 5000)
        {
            // Matches by prefix and polls until the line appears or ms elapses.
            return Ui.Pump(() => StubLog().Any(l => l.StartsWith(line)), ms);
        }

        private static int FreePort()
        {
            // Port 0 lets the system pick a free loopback port; the listener is stopped at once so
            // the server can bind it.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        private static string FindRoot()
        {
            string d = Bin;
            while (!Directory.Exists(Path.Combine(d, "stubs", "programs"))) d = Path.GetDirectoryName(d.TrimEnd('/'));
            return d;
        }
    }
}
