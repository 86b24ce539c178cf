/*
 * Holds the program's display texts and field captions as public string fields, filled from the
 * shared lookup modGlobal.RM. The constructor sets nothing, so every field stays null until
 * LoadResources runs, and modGlobal.RM has to be ready before that call. LoadResources fills each
 * field from an entry whose key is spelled exactly like the field name, and callers then read the
 * fields straight from the instance. Calling LoadResources again overwrites every field with
 * whatever the lookup returns at that moment.
 */
namespace BulkMailer
{
	public class clsConstants
	{
        /// <summary>
        /// Every field below gets its text only in LoadResources; a new field needs a matching
        /// assignment there and a resource entry with that key, or it stays null.
        /// </summary>
        public string C_ADBF_Reason;
        public string C_Language;
        public string C_STR_Geschlecht;
        public string C_STR_Preference;
        public string C_STR_DefaultAddressIndex;
        public string C_STR_Gruppe;
        public string C_STR_Herr;
        public string C_STR_Frau;
        public string C_STR_Unbekannt;
        public string C_STR_Created;
        public string C_STR_Changed;
        public string C_STR_pLeerp;
        public string C_STR_GroupByBox;
        public string C_STR_ErrorOpeningDatabase;

        public string C_ADBF_Auswahl;

        public string C_ADBF_Salutation;

        public string C_ADBF_EMail;

        public string C_ADBF_DisplayName;

        public string C_ADBF_Title;

        public string C_ADBF_Firstname;

        public string C_ADBF_Secondname;

        public string C_ADBF_Lastname;
        public string C_ADBF_Nickname;

        public string C_ADBF_Street;

        public string C_ADBF_Country;

        public string C_ADBF_ZIP;

        public string C_ADBF_City;

        /// <summary>
        /// The C_ADBF_P_ fields and the C_ADBF_B_ fields further down share several names (Country,
        /// State, ZIP, City, Street, Phone, Fax, Homepage), but each field is loaded from its own
        /// key.
        /// </summary>
        public string C_ADBF_P_Country;

        public string C_ADBF_P_State;

        public string C_ADBF_P_ZIP;

        public string C_ADBF_P_City;

        public string C_ADBF_P_Street;

        public string C_ADBF_P_Phone;

        public string C_ADBF_P_Fax;

        public string C_ADBF_P_Mobile;

        public string C_ADBF_P_Homepage;

        public string C_ADBF_Company;

        public string C_ADBF_B_Title;

        public string C_ADBF_B_Department;

        public string C_ADBF_B_Office;

        public string C_ADBF_B_Country;

        public string C_ADBF_B_State;

        public string C_ADBF_B_ZIP;

        public string C_ADBF_B_City;

        public string C_ADBF_B_Street;

        public string C_ADBF_B_Phone;

        public string C_ADBF_B_Fax;

        public string C_ADBF_B_Pager;

        public string C_ADBF_B_IPPhone;

        public string C_ADBF_B_Homepage;

        public string C_ADBF_Comment;

        public string C_ADBF_Birthday;
        public string C_ADBF_Anniversary;
        public string C_ADBF_User1;
        public string C_ADBF_User2;
        public string C_ADBF_User3;
        public string C_ADBF_User4;
        public string C_ADBF_User5;
        public string C_STR_True;
        public string C_STR_False;
        public string C_Ready;
		/// <summary>
		/// Leaves every field null, so building the object does not touch modGlobal.RM; loading is
		/// the separate LoadResources step.
		/// </summary>
		public clsConstants()
		{
		}
		/// <summary>
		/// Assigns every field in one pass, with one GetString call per field and the field's own
		/// name as the key. The assignments are independent of one another, so their order has no
		/// meaning. Nothing here catches exceptions: a failing GetString call passes its exception
		/// to the caller. Fields assigned before the failing line then hold new texts, and the rest
		/// keep their earlier values.
		/// </summary>
		public void LoadResources()
		{
            // The string literal decides the lookup, not the field name. Renaming a field
            // therefore changes no lookup, but changing a literal needs the resource entry renamed
            // to match.
            C_ADBF_Reason = modGlobal.RM.GetString("C_ADBF_Reason");
            C_Language = modGlobal.RM.GetString("C_Language");
			C_STR_Geschlecht = modGlobal.RM.GetString("C_STR_Geschlecht");
			C_STR_Preference = modGlobal.RM.GetString("C_STR_Preference");
			C_STR_DefaultAddressIndex = modGlobal.RM.GetString("C_STR_DefaultAddressIndex");
			C_STR_Gruppe = modGlobal.RM.GetString("C_STR_Gruppe");
			C_STR_Herr = modGlobal.RM.GetString("C_STR_Herr");
			C_STR_Frau = modGlobal.RM.GetString("C_STR_Frau");
			C_STR_Unbekannt = modGlobal.RM.GetString("C_STR_Unbekannt");
			C_STR_Created = modGlobal.RM.GetString("C_STR_Created");
			C_STR_Changed = modGlobal.RM.GetString("C_STR_Changed");
			C_STR_pLeerp = modGlobal.RM.GetString("C_STR_pLeerp");
			C_STR_GroupByBox = modGlobal.RM.GetString("C_STR_GroupByBox");
			C_STR_ErrorOpeningDatabase = modGlobal.RM.GetString("C_STR_ErrorOpeningDatabase");
			C_ADBF_Auswahl = modGlobal.RM.GetString("C_ADBF_Auswahl");
			C_ADBF_Salutation = modGlobal.RM.GetString("C_ADBF_Salutation");
			C_ADBF_EMail = modGlobal.RM.GetString("C_ADBF_EMail");
			C_ADBF_DisplayName = modGlobal.RM.GetString("C_ADBF_DisplayName");
			C_ADBF_Title = modGlobal.RM.GetString("C_ADBF_Title");
			C_ADBF_Firstname = modGlobal.RM.GetString("C_ADBF_Firstname");
			C_ADBF_Secondname = modGlobal.RM.GetString("C_ADBF_Secondname");
			C_ADBF_Lastname = modGlobal.RM.GetString("C_ADBF_Lastname");
			C_ADBF_Nickname = modGlobal.RM.GetString("C_ADBF_Nickname");
			C_ADBF_Street = modGlobal.RM.GetString("C_ADBF_Street");
			C_ADBF_Country = modGlobal.RM.GetString("C_ADBF_Country");
			C_ADBF_ZIP = modGlobal.RM.GetString("C_ADBF_ZIP");
			C_ADBF_City = modGlobal.RM.GetString("C_ADBF_City");
			C_ADBF_P_Country = modGlobal.RM.GetString("C_ADBF_P_Country");
			C_ADBF_P_State = modGlobal.RM.GetString("C_ADBF_P_State");
			C_ADBF_P_ZIP = modGlobal.RM.GetString("C_ADBF_P_ZIP");
			C_ADBF_P_City = modGlobal.RM.GetString("C_ADBF_P_City");
			C_ADBF_P_Street = modGlobal.RM.GetString("C_ADBF_P_Street");
			C_ADBF_P_Phone = modGlobal.RM.GetString("C_ADBF_P_Phone");
			C_ADBF_P_Fax = modGlobal.RM.GetString("C_ADBF_P_Fax");
			C_ADBF_P_Mobile = modGlobal.RM.GetString("C_ADBF_P_Mobile");
			C_ADBF_P_Homepage = modGlobal.RM.GetString("C_ADBF_P_Homepage");
			C_ADBF_Company = modGlobal.RM.GetString("C_ADBF_Company");
			C_ADBF_B_Title = modGlobal.RM.GetString("C_ADBF_B_Title");
			C_ADBF_B_Department = modGlobal.RM.GetString("C_ADBF_B_Department");
			C_ADBF_B_Office = modGlobal.RM.GetString("C_ADBF_B_Office");
			C_ADBF_B_Country = modGlobal.RM.GetString("C_ADBF_B_Country");
			C_ADBF_B_State = modGlobal.RM.GetString("C_ADBF_B_State");
			C_ADBF_B_ZIP = modGlobal.RM.GetString("C_ADBF_B_ZIP");
			C_ADBF_B_City = modGlobal.RM.GetString("C_ADBF_B_City");
			C_ADBF_B_Street = modGlobal.RM.GetString("C_ADBF_B_Street");
			C_ADBF_B_Phone = modGlobal.RM.GetString("C_ADBF_B_Phone");
			C_ADBF_B_Fax = modGlobal.RM.GetString("C_ADBF_B_Fax");
			C_ADBF_B_Pager = modGlobal.RM.GetString("C_ADBF_B_Pager");
			C_ADBF_B_IPPhone = modGlobal.RM.GetString("C_ADBF_B_IPPhone");
			C_ADBF_B_Homepage = modGlobal.RM.GetString("C_ADBF_B_Homepage");
			C_ADBF_Comment = modGlobal.RM.GetString("C_ADBF_Comment");
			C_ADBF_Birthday = modGlobal.RM.GetString("C_ADBF_Birthday");
			C_ADBF_Anniversary = modGlobal.RM.GetString("C_ADBF_Anniversary");
			C_ADBF_User1 = modGlobal.RM.GetString("C_ADBF_User1");
			C_ADBF_User2 = modGlobal.RM.GetString("C_ADBF_User2");
			C_ADBF_User3 = modGlobal.RM.GetString("C_ADBF_User3");
			C_ADBF_User4 = modGlobal.RM.GetString("C_ADBF_User4");
			C_ADBF_User5 = modGlobal.RM.GetString("C_ADBF_User5");
			C_STR_True = modGlobal.RM.GetString("C_STR_True");
			C_STR_False = modGlobal.RM.GetString("C_STR_False");
			// This is the last assignment, so once it has run every declared field has been
			// assigned from the lookup.
			C_Ready = modGlobal.RM.GetString("C_Ready");
		}
	}
}
