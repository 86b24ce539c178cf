/*
 * Receives the component's events as a managed implementation of _DKSWabEvents and carries a
 * public cookie field that starts at 0.
 */
namespace KSWABLib
{
    using KSWABLib;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterfaceType.None exposes only _DKSWabEvents to COM.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _DKSWabEvents_SinkHelper : _DKSWabEvents
    {
        public int m_dwCookie;

        internal _DKSWabEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }
}
