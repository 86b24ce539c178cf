using System;
using System.ComponentModel;

namespace KS.Common
{
    public static class SynchronizedInvoke
    {
        /// <summary>Führt action im Thread des Steuerelements aus (direkt, wenn der Aufrufer schon dort ist).</summary>
        public static void Invoke(ISynchronizeInvoke target, Action action)
        {
            if (target.InvokeRequired) target.Invoke(action, null);
            else action();
        }
    }
}
