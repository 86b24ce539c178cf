namespace KSWABLib
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of the control: the dispinterface _DKSWab together with its events.
    /// </summary>
    [ComImport, Guid("290CA8F8-D7F5-11D3-8BE5-0000B4560A22"), CoClass(typeof(KSWabClass))]
    public interface KSWab : _DKSWab, _DKSWabEvents_Event
    {
    }

    /// <summary>
    /// Event dispinterface of the control (Guid as in _DKSWabEvents_EventProvider.Init).
    /// </summary>
    [ComImport, Guid("290CA8F9-D7F5-11D3-8BE5-0000B4560A22"), TypeLibType((short)0x1000), InterfaceType((short)2)]
    public interface _DKSWabEvents
    {
    }

    /// <summary>
    /// .NET side of the event interface; the provider class implements it.
    /// </summary>
    [ComVisible(false), ComEventInterface(typeof(_DKSWabEvents), typeof(_DKSWabEvents_EventProvider))]
    public interface _DKSWabEvents_Event
    {
    }

    internal sealed partial class _DKSWabEvents_EventProvider
    {
        // Meldet alle Sinks beim Verbindungspunkt ab.
        private void Cleanup()
        {
            if (this.m_ConnectionPoint == null)
                return;
            foreach (_DKSWabEvents_SinkHelper sink in this.m_aEventSinkHelpers)
                this.m_ConnectionPoint.Unadvise(sink.m_dwCookie);
            this.m_aEventSinkHelpers.Clear();
            Marshal.ReleaseComObject(this.m_ConnectionPoint);
            this.m_ConnectionPoint = null;
        }

        ~_DKSWabEvents_EventProvider()
        {
            this.Cleanup();
        }
    }
}
