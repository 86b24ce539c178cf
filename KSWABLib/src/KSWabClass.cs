/*
 * Exposes a COM class to .NET whose members have no managed bodies: each extern call is routed to
 * the native component by the dispatch ID it carries. Those IDs match the ones on _DKSWab, so the
 * class and the interface reach the same native methods. The methods open, read, walk, edit and
 * close an address book and show its dialogs.
 */
namespace KSWABLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with ClassInterfaceType.None means instances are created from this GUID and no
    /// class interface is generated. The ComSourceInterfaces entry ties handlers added through
    /// _DKSWabEvents_Event to the component's _DKSWabEvents source.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("290CA8FA-D7F5-11D3-8BE5-0000B4560A22"), TypeLibType((short)38), ComSourceInterfaces("KSWABLib._DKSWabEvents\0\0")]
    public class KSWabClass : object, _DKSWab, KSWab, _DKSWabEvents_Event
    {
        /// <summary>
        /// PreserveSig passes back the bool the COM method returns instead of turning a status into
        /// an exception. Filename is marshalled as a BSTR.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        public virtual extern bool OpenWab([MarshalAs(UnmanagedType.BStr)] string Filename);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4), PreserveSig]
        public virtual extern void CloseWab();
        /// <summary>
        /// The result arrives as a VARIANT and is unboxed to object, so callers must cast it to the
        /// type the requested field holds.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetField(wabFields PropertyTag);
        /// <summary>
        /// Names the property by a raw type and ID pair instead of a wabFields value.
        /// </summary>
        [PreserveSig, DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetFieldEx(int PropType, int PropID);
        /// <summary>
        /// The parent window handle is passed as a plain int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7), PreserveSig]
        public virtual extern void ShowStandardDialog(int ParentHwnd);
        [PreserveSig, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
        public virtual extern bool SeekRow(int Row, wabSeekOptions SeekOption);
        [PreserveSig, DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DeleteEntry();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10), PreserveSig]
        public virtual extern void NewEntryDialog(int ParentHwnd);
        [PreserveSig, DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetStringProperty(wabFields PropertyTag, [MarshalAs(UnmanagedType.BStr)] string S);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12), PreserveSig]
        public virtual extern bool NewEntry([MarshalAs(UnmanagedType.BStr)] string DisplayName, [MarshalAs(UnmanagedType.BStr)] string EMailAddress);
        /// <summary>
        /// -552 is the standard dispatch ID for an about box, so hosts that look for that ID find
        /// this method.
        /// </summary>
        [PreserveSig, DispId(-552), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AboutBox();
    }
}
