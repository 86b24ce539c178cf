using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace System.Runtime.CompilerServices
{
    // net48 kennt das Attribut nicht; der Compiler erkennt es am Namen.
    internal sealed class ModuleInitializerAttribute : Attribute { }
}

namespace BulkMailer.Tests
{
    /// <summary>
    /// The program as a user starts it: Program.Main on its own STA thread with a fresh home folder
    /// (settings, registry and data as on a new machine). Tests run code on its UI thread and answer
    /// the dialogs it opens.
    /// </summary>
    public static class App
    {
        public static readonly string Home = Path.Combine(Path.GetTempPath(), "bmhome" + Guid.NewGuid().ToString("N"));
        static Thread uiThread;

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void FreshHome()
        {
            Directory.CreateDirectory(Home);
            Environment.SetEnvironmentVariable("HOME", Home);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Home, ".config"));
            // Monos Registry liegt im Home, das beim Start des Prozesses galt; sie kommt mit in das neue.
            typeof(Microsoft.Win32.Registry).Assembly.GetType("Microsoft.Win32.KeyHandler")?.GetField("user_store", BindingFlags.NonPublic | BindingFlags.Static)?.SetValue(null, Path.Combine(Home, ".mono", "registry"));
            // Das Programm endet wie beim Benutzer, bevor der Testprozess es entlädt: sonst bricht Mono seinen
            // UI-Thread mitten in der Nachrichtenschleife ab und gibt Fenster, Bilder und Schriften im Finalizer frei.
            AppDomain.CurrentDomain.DomainUnload += (s, e) => End();
            AppDomain.CurrentDomain.ProcessExit += (s, e) => End();
        }

        /// <summary>Closes the main window as the user does, answering its questions (message boxes with No).</summary>
        static void Quit(Action<Form> answer) =>
            Ui(() => Program.fMainForm.Close(), answer, DialogResult.No, until: () => !uiThread.IsAlive);

        /// <summary>Ends a program still running when the test process ends (its windows are closed).</summary>
        static void End()
        {
            if (uiThread == null || !uiThread.IsAlive || Program.fMainForm == null) return;
            try { Quit(f => f.Close()); }
            catch (Exception) { }
        }

        /// <summary>The main window, started once and shown with its profile opened.</summary>
        public static frmMain Main
        {
            get
            {
                if (uiThread == null)
                {
                    uiThread = new Thread(() => Program.Main(new string[0])) { IsBackground = true };
                    uiThread.SetApartmentState(ApartmentState.STA);
                    uiThread.Start();
                }
                Wait(() => Program.fMainForm != null && Program.fMainForm.IsHandleCreated && Ui(() => Program.fMainForm.Text.Contains(" - ")), 60);
                return Program.fMainForm;
            }
        }

        public static T Ui<T>(Func<T> f)
        {
            T result = default(T);
            Ui(() => { result = f(); });
            return result;
        }

        /// <summary>Runs a on the UI thread; a window left open that blocks it for a minute is closed and the test fails.</summary>
        public static void Ui(Action a)
        {
            if (!Program.fMainForm.InvokeRequired) { a(); return; }
            IAsyncResult r = Program.fMainForm.BeginInvoke(a);
            if (!r.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(60)))
            {
                string open = "";
                Program.fMainForm.Invoke((Action)(() =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) { open += " " + f.GetType().Name + " " + (f as KS.ErrorHandler.GlobalErrorHandlerForm)?.ErrorMessage; f.Close(); }
                }));
                throw new TimeoutException("a window blocked the UI thread:" + open);
            }
            Program.fMainForm.EndInvoke(r);
        }

        /// <summary>
        /// Runs a on the UI thread; each modal window it opens is handed to answer (which closes it),
        /// message boxes with their text (closed with msgAnswer). Returns the texts of the message boxes.
        /// </summary>
        public static List<string> Ui(Action a, Action<Form> answer, DialogResult msgAnswer = DialogResult.Yes, Func<bool> until = null)
        {
            var texts = new List<string>();
            bool done = false;
            var poll = new Thread(() =>
            {
                while (!Volatile.Read(ref done))
                {
                    Thread.Sleep(100);
                    if (!Program.fMainForm.IsHandleCreated) continue;
                    Program.fMainForm.BeginInvoke((Action)(() =>
                    {
                        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                        {
                            FieldInfo msg = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                            if (msg != null)
                            {
                                texts.Add((string)msg.GetValue(f));
                                f.DialogResult = msgAnswer;
                                f.Close();
                            }
                            else if (Form.ActiveForm == f)
                            {
                                // Erst wenn der Fenstermanager es aktiviert hat, wie der Benutzer es sieht: Mono
                                // übergeht das Close eines Fensters, solange ein anderes modales aktiv ist.
                                answer(f);
                            }
                        }
                    }));
                }
            }) { IsBackground = true };
            poll.Start();
            try { Ui(a); if (until != null) Wait(until, 30); }
            finally { Volatile.Write(ref done, true); poll.Join(); }
            return texts;
        }

        /// <summary>Closes the main window as the user does (answering its questions) and starts the program again.</summary>
        public static frmMain Restart(Action<Form> answer)
        {
            // Die Frage nach Microsoft 365 (9.0.4) mit Nein, sonst bleibt das Fenster offen.
            Quit(answer);
            uiThread = null;
            Program.fMainForm = null;
            // Mit dem Prozess endet auch die Sperre gegen eine zweite Instanz.
            ((Mutex)typeof(modPrevInstance).GetField("mutex", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Dispose();
            frmMain main = Main;
            // Mono schickt await-Fortsetzungen an ein Control des ersten UI-Threads; mit dem Prozess entstünde es neu.
            Ui(() => { var c = new Control(); c.CreateControl(); typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, c); });
            return main;
        }

        /// <summary>Runs SQL with '?' parameters on one of the program's databases and returns the first value.</summary>
        public static object Sql(BL.clsAccessDatabse db, string sql, params object[] values) => Ui(() =>
        {
            // OleDbCommand of the Access stand-in in BulkMailer.exe (System.Data has one of the same name).
            Type t = typeof(frmMain).Assembly.GetType("System.Data.OleDb.OleDbCommand");
            object c = Activator.CreateInstance(t, sql, db.DBConn), ps = t.GetProperty("Parameters", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).GetValue(c);
            for (int i = 0; i < values.Length; i++) ps.GetType().GetMethod("AddWithValue").Invoke(ps, new[] { "@p" + i, values[i] });
            return t.GetMethod("ExecuteScalar").Invoke(c, null);
        });

        /// <summary>The colours of a grid cell as the grid draws it (on the UI thread).</summary>
        public static System.Drawing.Color[] CellPixels(DataGridView g, int column, int row)
        {
            using (var b = new System.Drawing.Bitmap(g.Width, g.Height))
            {
                g.DrawToBitmap(b, new System.Drawing.Rectangle(0, 0, b.Width, b.Height));
                var c = g.GetCellDisplayRectangle(column, row, true);
                return Enumerable.Range(0, c.Width * c.Height).Select(i => b.GetPixel(c.X + i % c.Width, c.Y + i / c.Width)).ToArray();
            }
        }

        [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(string name);
        [DllImport("libX11.so.6")] static extern int XFlush(IntPtr display);
        [DllImport("libXtst.so.6")] static extern int XTestFakeMotionEvent(IntPtr display, int screen, int x, int y, UIntPtr delay);
        [DllImport("libXtst.so.6")] static extern int XTestFakeButtonEvent(IntPtr display, uint button, bool press, UIntPtr delay);
        [DllImport("libXtst.so.6")] static extern int XTestFakeKeyEvent(IntPtr display, uint keycode, bool press, UIntPtr delay);
        [DllImport("libX11.so.6")] static extern uint XKeysymToKeycode(IntPtr display, UIntPtr keysym);
        [DllImport("libX11.so.6")] static extern UIntPtr XStringToKeysym(string name);
        static IntPtr x11;
        static IntPtr X11 => x11 == IntPtr.Zero ? x11 = XOpenDisplay(null) : x11;

        /// <summary>The user's keyboard, through the X server: presses and releases each key (X key names: "a", "7", "Return").</summary>
        public static void Keys(params string[] names)
        {
            foreach (string name in names)
            {
                uint code = XKeysymToKeycode(X11, XStringToKeysym(name));
                XTestFakeKeyEvent(X11, code, true, UIntPtr.Zero);
                XTestFakeKeyEvent(X11, code, false, UIntPtr.Zero);
                XFlush(X11);
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// The user's mouse, through the X server (not on the UI thread): moves to p (screen
        /// coordinates), then presses (true) and releases (false) the left button in turn.
        /// </summary>
        public static void Mouse(System.Drawing.Point p, params bool[] presses)
        {
            XTestFakeMotionEvent(X11, -1, p.X, p.Y, UIntPtr.Zero);
            XFlush(X11);
            Thread.Sleep(200);
            foreach (bool press in presses)
            {
                XTestFakeButtonEvent(X11, 1, press, UIntPtr.Zero);
                XFlush(X11);
                Thread.Sleep(100);
            }
        }

        /// <summary>Drags with the left button from one point to another, as the user does.</summary>
        public static void Drag(System.Drawing.Point from, System.Drawing.Point to)
        {
            Mouse(from, true);
            Mouse(new System.Drawing.Point((from.X + to.X) / 2, (from.Y + to.Y) / 2));
            Mouse(to);
            Mouse(to, false);
        }

        public static void Wait(Func<bool> condition, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end) throw new TimeoutException();
                Thread.Sleep(100);
            }
        }
    }
}
