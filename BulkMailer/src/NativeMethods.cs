/*
 * Wraps two native operations: fully releasing a COM object and setting the calling thread's
 * execution state through kernel32. PreventSleep sets the continuous and system-required flags so
 * the system stays awake. AllowSleep clears the system-required flag by setting the continuous
 * flag alone. Every wrapper swallows exceptions.
 */
using System;
using System.Runtime.InteropServices;

namespace BulkMailer
{
    internal static class NativeMethods
    {
        [Flags]
        private enum ExecutionState : uint
        {
            EsAwaymodeRequired = 0x00000040,
            EsContinuous = 0x80000000,
            EsDisplayRequired = 0x00000002,
            EsSystemRequired = 0x00000001
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern ExecutionState SetThreadExecutionState(ExecutionState esFlags);

        public static void ReleaseComObject(object comObj)
        {
            try
            {
                if (comObj != null && Marshal.IsComObject(comObj))
                {
                    // FinalReleaseComObject brings the wrapper's reference count to zero, so the
                    // object cannot be used through this wrapper afterwards.
                    Marshal.FinalReleaseComObject(comObj);
                }
            }
            catch {}
        }

        public static void PreventSleep()
        {
            try 
            {
                SetThreadExecutionState(ExecutionState.EsContinuous | ExecutionState.EsSystemRequired);
            }
            catch(Exception) {}
        }

        public static void AllowSleep()
        {
            try
            {
                SetThreadExecutionState(ExecutionState.EsContinuous);
            }
            catch(Exception) {}
        }
    }
}
