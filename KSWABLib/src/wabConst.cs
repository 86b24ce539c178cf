/*
 * Defines the int-valued enums used with the component. wabFields picks the property for GetField
 * and SetStringProperty, and wabSeekOptions is passed to SeekRow.
 */
namespace KSWABLib
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// The values run from 1 to 41 with no gaps and cross the COM boundary as plain ints. If a
    /// number changes, the component reads or writes a different property.
    /// </summary>
    public enum wabFields : int
    {
        wabf_Name_FirstName = 1,
        wabf_Name_SecondName = 2,
        wabf_Name_LastName = 3,
        wabf_Name_Title = 4,
        wabf_Name_DisplayName = 5,
        wabf_Name_NickName = 6,
        wabf_Name_EMail = 7,
        wabf_Private_Street = 8,
        wabf_Private_City = 9,
        wabf_Private_State = 10,
        wabf_Private_PostalCode = 11,
        wabf_Private_Country = 12,
        wabf_Private_Phone = 13,
        wabf_Private_Fax = 14,
        wabf_Private_Mobile = 15,
        wabf_Private_Homepage = 16,
        wabf_Business_Company = 17,
        wabf_Business_Street = 18,
        wabf_Business_City = 19,
        wabf_Business_State = 20,
        wabf_Business_PostalCode = 21,
        wabf_Business_Country = 22,
        wabf_Business_Title = 23,
        wabf_Business_Department = 24,
        wabf_Business_Office = 25,
        wabf_Business_Phone = 26,
        wabf_Business_Fax = 27,
        wabf_Business_Pager = 28,
        wabf_Business_IP_Phone = 29,
        wabf_Business_Homepage = 30,
        wabf_Personal_Gender = 31,
        wabf_Personal_Birhday = 32,
        wabf_Object_Type = 33,
        wabf_Record_Changed = 34,
        wabf_Default_Address_Index = 35,
        wabf_Address_Type = 36,
        wabf_Contact_Email_Adresses = 37,
        wabf_Contact_Address_Types = 38,
        wabf_Contact_Default_Address_Index = 39,
        wabf_Send_Internet_Encoding = 40,
        wabf_Other_Comment = 41
    }

    /// <summary>
    /// The implicit values are 0, 1 and 2 in declaration order. SeekRow sends the number itself, so
    /// reordering these members changes its behaviour.
    /// </summary>
    public enum wabSeekOptions : int
    {
        Seek_From_Beginning,
        Seek_From_Current,
        Seek_From_End
    }

    /// <summary>
    /// The implicit values run from 0 to 2 in declaration order, so inserting a member shifts every
    /// later number.
    /// </summary>
    public enum wabGenders : int
    {
        wab_Gender_Unknown,
        wab_Gender_Female,
        wab_Gender_Male
    }

    /// <summary>
    /// The implicit values are 0 for Unknown, 1 for Private and 2 for Business. A new member must
    /// go at the end to keep these numbers.
    /// </summary>
    public enum wabDefaultAddress : int
    {
        wab_Default_Address_Unknown,
        wab_Default_Address_Private,
        wab_Default_Address_Business
    }
}
