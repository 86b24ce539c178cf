/*
 * Declares the dispatch interface that the COM component implements. KSWabClass repeats these
 * members with the same dispatch IDs, so a call through either one reaches the same native method.
 */
namespace KSWABLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// InterfaceType 2 is InterfaceIsIDispatch, so calls are late-bound through IDispatch by the
    /// DispId values below rather than by vtable order. Changing a DispId changes which native
    /// method runs, while reordering the members does not.
    /// </summary>
    [ComImport, Guid("290CA8F8-D7F5-11D3-8BE5-0000B4560A22"), TypeLibType(((short) 0x1010)), InterfaceType((short) 2)]
    public interface _DKSWab
    {
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        bool OpenWab([MarshalAs(UnmanagedType.BStr)] string Filename);
        [DispId(4), PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CloseWab();
        /// <summary>
        /// PropertyTag crosses as the int value of wabFields, so renumbering that enum changes
        /// which field is read.
        /// </summary>
        [PreserveSig, DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetField(wabFields PropertyTag);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetFieldEx(int PropType, int PropID);
        [PreserveSig, DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ShowStandardDialog(int ParentHwnd);
        /// <summary>
        /// SeekOption is sent as its int value, 0, 1 or 2 in wabSeekOptions. The returned bool is
        /// passed through unchanged because of PreserveSig.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8), PreserveSig]
        bool SeekRow(int Row, wabSeekOptions SeekOption);
        [PreserveSig, DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DeleteEntry();
        [PreserveSig, DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void NewEntryDialog(int ParentHwnd);
        /// <summary>
        /// Both arguments go out as BSTRs, and the bool is the component's own return value.
        /// </summary>
        [DispId(11), PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool SetStringProperty(wabFields PropertyTag, [MarshalAs(UnmanagedType.BStr)] string S);
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        bool NewEntry([MarshalAs(UnmanagedType.BStr)] string DisplayName, [MarshalAs(UnmanagedType.BStr)] string EMailAddress);
        [DispId(-552), PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AboutBox();
    }
}
