/*
 * Declares local COM interop definitions of ADOX enums and of the Indexes, Keys, Properties and
 * Property interfaces, which the runtime matches by identity through TypeIdentifier. Indexes and
 * Keys extend _Collection and add Append. Properties is indexed by a VARIANT key and yields
 * Property objects whose Value is read and written as a VARIANT.
 */
#pragma warning disable CS1591

namespace ADOX {
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [TypeIdentifier("00000600-0000-0010-8000-00aa006d2ea4", "ADOX.AllowNullsEnum")]
    public enum AllowNullsEnum {
        /// <summary>
        /// These numbers reach COM as ints, so each must stay as declared.
        /// </summary>
        adIndexNullsAllow = 0,
        adIndexNullsDisallow = 1,
        adIndexNullsIgnore = 2,
        adIndexNullsIgnoreAny = 4
    }
    
    [TypeIdentifier("00000600-0000-0010-8000-00aa006d2ea4", "ADOX.ColumnAttributesEnum")]
    public enum ColumnAttributesEnum {
        adColFixed = 1,
        adColNullable = 2
    }
    
    [Guid("00000620-0000-0010-8000-00AA006D2EA4")]
    [DefaultMember("Item")]
    [TypeIdentifier()]
    [ComImport]
    public interface Indexes : _Collection {
        /// <summary>
        /// Both arguments are VARIANTs, and an omitted Columns is passed as a missing value.
        /// </summary>
        [DispId(1610809345)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Append([In, MarshalAs(UnmanagedType.Struct)] object Item, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Columns);
    }
    
    [TypeIdentifier("00000600-0000-0010-8000-00aa006d2ea4", "ADOX.KeyTypeEnum")]
    public enum KeyTypeEnum {
        adKeyPrimary = 1,
        adKeyForeign = 2,
        adKeyUnique = 3
    }
    
    [Guid("00000623-0000-0010-8000-00AA006D2EA4")]
    [DefaultMember("Item")]
    [TypeIdentifier()]
    [ComImport]
    public interface Keys : _Collection {
        [DispId(1610809345)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Append([In, MarshalAs(UnmanagedType.Struct)] object Item, [Optional, DefaultParameterValue(KeyTypeEnum.adKeyPrimary), In] KeyTypeEnum Type, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Column, [In, MarshalAs(UnmanagedType.BStr)] string RelatedTable = "", [In, MarshalAs(UnmanagedType.BStr)] string RelatedColumn = "");
    }
    
    [Guid("00000504-0000-0010-8000-00AA006D2EA4")]
    [TypeIdentifier()]
    [ComImport]
    public interface Properties : _Collection {
        /// <summary>
        /// The key is any object marshalled as a VARIANT, and the Property comes back as an
        /// interface pointer.
        /// </summary>
        [DispId(0)]
        Property this[[In, MarshalAs(UnmanagedType.Struct)] object Item] { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
    
    [Guid("00000503-0000-0010-8000-00AA006D2EA4")]
    [DefaultMember("Value")]
    [TypeIdentifier()]
    [ComImport]
    public interface Property {
        /// <summary>
        /// DefaultMember makes Value the default, read and written as a VARIANT.
        /// </summary>
        [DispId(0)]
        object Value { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(0)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
    }
    
    [TypeIdentifier("00000600-0000-0010-8000-00aa006d2ea4", "ADOX.RuleEnum")]
    public enum RuleEnum {
        adRINone = 0,
        adRICascade = 1,
        adRISetNull = 2,
        adRISetDefault = 3
    }
}
