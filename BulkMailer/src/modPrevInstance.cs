/*
 * Keeps the program to one instance per user session. A named mutex marks a running copy, and a
 * second copy finds the first one by process name and brings its main window to the front.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using System.Threading;

namespace BulkMailer
{
    internal sealed class modPrevInstance
    {
        /// <summary>
        /// Kept in a static field so the mutex stays referenced, and its handle stays open, for the
        /// whole life of the process. Only the handle's existence matters; the mutex is never
        /// acquired.
        /// </summary>
        private static Mutex mutex = null;
        private const int SW_SHOWNORMAL = 1;
        private const int SW_SHOW = 5;
        private const int SW_RESTORE = 9;

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        private static extern bool IsIconic(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool IsWindowVisible(IntPtr hWnd);

        public static bool IsProcessAlreadyRunning()
        {
            bool bCreatedNew;
            var asm = Assembly.GetExecutingAssembly();
            // The Local\ prefix limits the name to the current session, so each logged-on user can
            // run a separate copy.
            string mutexName = @"Local\" + asm.GetName().Name;
            mutex = new Mutex(false, mutexName, out bCreatedNew);
            // bCreatedNew is false when another process already holds a mutex with this name.
            return !bCreatedNew;
        }

        public static void RaiseOtherProcess()
        {
            Process thisProcess = Process.GetCurrentProcess();
            // Relies on the process name matching the assembly name; only the first other matching
            // process is handled.
            foreach (Process p in Process.GetProcessesByName(Assembly.GetExecutingAssembly().GetName().Name))
            {
                if (thisProcess.Id != p.Id)
                {

                    var h = p.MainWindowHandle;
                    // An instance that has no main window handle yet is left alone.
                    if (h == IntPtr.Zero)
                    {
                        return;
                    }
                    // A hidden window is shown first and a minimized one is restored, and only
                    // then is focus requested.
                    if(!IsWindowVisible(h))
                    {
                        ShowWindowAsync(h, modPrevInstance.SW_SHOW);
                    }
                    if (IsIconic(h))
                    {
                        ShowWindowAsync(h, modPrevInstance.SW_RESTORE);
                    }
                    SetForegroundWindow(h);
                    return;
                }
            }
        }
    }
}
