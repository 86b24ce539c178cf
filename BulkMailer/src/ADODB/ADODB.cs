#pragma warning disable CS1591

namespace ADODB {
    using System.Runtime.InteropServices;
    using System;
    using Microsoft.Win32;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    
    /// <summary>
    /// The GUID must equal the COM interface ID, or type equivalence fails and the cast from the
    /// COM object breaks.
    /// </summary>
    [Guid("00000508-0000-0010-8000-00AA006D2EA4")]
    [ComImport]    [TypeIdentifier()]
    [DefaultMember("Parameters")]
    public interface Command15 : _ADO {

        [DispId(0)]
        Parameters Parameters {
            // InternalCall marks the accessor as implemented by the runtime, which forwards the
            // call to the COM object, so it has no managed body.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0)]
            [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "ADODB.ParametersToInternalParametersMarshaler")]
            get;
        }
    }

    [Guid("0000054E-0000-0010-8000-00AA006D2EA4")]
    [ComImport]    [TypeIdentifier()]
    [DefaultMember("Parameters")]
    public interface Command25 : Command15 {

        /// <summary>
        /// This getter keeps the same DispId 0 and marshaler as Command15, so the default member
        /// resolves the same way on either interface.
        /// </summary>
        [DispId(0)]
        Parameters Parameters {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0)]
            [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "ADODB.ParametersToInternalParametersMarshaler")]
            get;
        }
    }

    [Guid("0000052E-0000-0010-8000-00AA006D2EA4")]
    [TypeIdentifier("ef53050b-882e-4776-b643-eda472e8e3f2", "ADODB.CommandTypeEnum")]
    public enum CommandTypeEnum {
        /// <summary>
        /// These values go to COM as raw ints, so each must keep its number. adCmdUnspecified is
        /// -1, the same value that _Command.Execute uses as its Options default.
        /// </summary>
        adCmdUnspecified = -1,
        adCmdUnknown = 8,
        adCmdText = 1,
        adCmdTable = 2,
        adCmdStoredProc = 4,
        adCmdFile = 256,
        adCmdTableDirect = 512
    }

    [Guid("00000515-0000-0010-8000-00AA006D2EA4")]
    [ComImport]    [TypeIdentifier()]
    [DefaultMember("ConnectionString")]
    public interface Connection15 : _ADO {

        [DispId(0)]
        string ConnectionString {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispId(0)]
            get;
            // [param: In] marshals the value only into the COM call, with nothing copied back.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }
    }

    [Guid("00000500-0000-0010-8000-00AA006D2EA4")]
    [ComImport]    [TypeIdentifier()]
    [DefaultMember("Description")]
    public interface Error {
        /// <summary>
        /// Error exposes only Description, and it has no setter.
        /// </summary>
        [DispId(0)]
        string Description {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispId(0)]
            get;
        }
    }

    [Guid("B08400BD-F9D1-4D02-B856-71D5DBA123E9")]
    [ComImport]    [TypeIdentifier()]
    [DefaultMember("Parameters")]
    public interface _Command : Command25 {

        /// <summary>
        /// ActiveConnection crosses as an interface pointer in both directions.
        /// </summary>
        [DispId(1)]
        Connection ActiveConnection {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispId(1)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [param: MarshalAs(UnmanagedType.Interface)]
            [param: In]
            set;

        }

        [DispId(2)]
        string CommandText {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispId(2)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        /// <summary>
        /// RecordsAffected comes back through an out VARIANT and Parameters goes in as a ref
        /// VARIANT; an omitted Options is -1, the value of adCmdUnspecified.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Recordset Execute(
                [Optional] [MarshalAs(UnmanagedType.Struct)] out object RecordsAffected, 
                [In] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object Parameters, 
                [In] int Options = -1);

        /// <summary>
        /// new hides the inherited Parameters while keeping the same DispId 0 and marshaler.
        /// </summary>
        [DispId(0)]
        new Parameters Parameters {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "ADODB.ParametersToInternalParametersMarshaler")]
            [System.Runtime.InteropServices.DispId(0)]
            get;
        }

        /// <summary>
        /// CommandType is marshalled as the enum's underlying int.
        /// </summary>
        [DispId(7)]
        CommandTypeEnum CommandType {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(7)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(7)]
            [param: In]
            set;
        }
    }

    [Guid("00000550-0000-0010-8000-00AA006D2EA4")]
    [ComImport]    [TypeIdentifier()]
    [DefaultMember("ConnectionString")]
    public interface _Connection : Connection15 {

        /// <summary>
        /// new hides Connection15.ConnectionString under the same DispId 0.
        /// </summary>
        [DispId(0)]
        new string ConnectionString {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispId(0)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0)]
            [param: MarshalAs(UnmanagedType.BStr)]
            [param: In]
            set;
        }

        /// <summary>
        /// DispId 5 is also used by _Command.Execute, but the two sit on different interfaces, so
        /// they do not clash.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void Close();

        /// <summary>
        /// Omitted string arguments are still passed, as BSTRs of their empty defaults, and an
        /// omitted Options is passed as -1.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void Open(
                [MarshalAs(UnmanagedType.BStr)] [In] string ConnectionString = "", 
                [MarshalAs(UnmanagedType.BStr)] [In] string UserID = "", 
                [MarshalAs(UnmanagedType.BStr)] [In] string Password = "", 
                [In] int Options = -1);
    }
}
