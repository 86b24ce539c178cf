/*
 * Hooks managed event handlers to the component's outgoing events. The constructor keeps the
 * object as a connection point container, and Init looks up the connection point and prepares the
 * list that holds the sink helpers. Dispose runs Cleanup and then suppresses finalization.
 */
namespace KSWABLib
{
    using KSWABLib;
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    internal sealed partial class _DKSWabEvents_EventProvider : _DKSWabEvents_Event, IDisposable
    {
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private UCOMIConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            UCOMIConnectionPoint connectionPoint = null;
            // These bytes form the interface ID that FindConnectionPoint looks up. The
            // Guid(byte[]) layout stores the first three fields little-endian.
            Guid gUID = new Guid(new byte[]
                                     {
                                         0xf9, 0xa8, 12, 0x29, 0xf5, 0xd7, 0xd3, 0x11, 0x8b, 0xe5, 0, 0, 180, 0x56, 10,
                                         0x22
                                     });

            this.m_ConnectionPointContainer.FindConnectionPoint(ref gUID, out connectionPoint);
            this.m_ConnectionPoint = connectionPoint;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// The cast throws InvalidCastException if container does not implement the container
        /// interface. No connection point lookup happens here.
        /// </summary>
        public _DKSWabEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer)container;
        }

        public void Dispose()
        {
            this.Cleanup();
            // Finalization is suppressed because Cleanup has already run.
            GC.SuppressFinalize(this);
        }
    }
}
