using System;
using System.Runtime.InteropServices;

namespace KS.Common
{
    /// <summary>Zugbild beim Ziehen (comctl32 ImageList_*). Wo es comctl32 nicht gibt (Mono unter Linux),
    /// wird ohne Zugbild gezogen: BeginDrag meldet dann trotzdem Erfolg, die übrigen Aufrufe tun nichts.</summary>
    public static class DragHelper
    {
        /// <summary>
        /// Any platform other than Win32NT counts as lacking comctl32, so the native entry points
        /// are never called there. The check runs once per process.
        /// </summary>
        private static readonly bool available = Environment.OSVersion.Platform == PlatformID.Win32NT;

        [DllImport("comctl32.dll", EntryPoint = "ImageList_BeginDrag")]
        private static extern bool BeginDrag(IntPtr himlTrack, int iTrack, int dxHotspot, int dyHotspot);
        [DllImport("comctl32.dll", EntryPoint = "ImageList_DragMove")]
        private static extern bool DragMove(int x, int y);
        [DllImport("comctl32.dll", EntryPoint = "ImageList_EndDrag")]
        private static extern void EndDrag();
        [DllImport("comctl32.dll", EntryPoint = "ImageList_DragEnter")]
        private static extern bool DragEnter(IntPtr hwndLock, int x, int y);
        [DllImport("comctl32.dll", EntryPoint = "ImageList_DragLeave")]
        private static extern bool DragLeave(IntPtr hwndLock);
        [DllImport("comctl32.dll", EntryPoint = "ImageList_DragShowNolock")]
        private static extern bool DragShowNolock(bool fShow);

        /// <summary>
        /// Reports success without a native call when unavailable, so callers carry on with the
        /// drag and no image.
        /// </summary>
        public static bool ImageList_BeginDrag(IntPtr himlTrack, int iTrack, int dxHotspot, int dyHotspot) =>
            !available || BeginDrag(himlTrack, iTrack, dxHotspot, dyHotspot);

        /// <summary>
        /// When unavailable, these wrappers do nothing.
        /// </summary>
        public static void ImageList_DragMove(int x, int y) { if (available) DragMove(x, y); }
        public static void ImageList_EndDrag() { if (available) EndDrag(); }
        public static void ImageList_DragEnter(IntPtr hwndLock, int x, int y) { if (available) DragEnter(hwndLock, x, y); }
        public static void ImageList_DragLeave(IntPtr hwndLock) { if (available) DragLeave(hwndLock); }
        public static void ImageList_DragShowNolock(bool fShow) { if (available) DragShowNolock(fShow); }
    }
}
