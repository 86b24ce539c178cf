/*
 * Maps one row of the Adressen table onto an object and moves it to and from the database through
 * the SQLBuilder that the base class builds on demand. Setters store a value and raise a change
 * flag, and Reset restores defaults and clears the flags. A save calls InitSQL, turns the flags
 * into active columns, assigns the time stamps, and lets SetData refill the builder through
 * SetDataValues before the command runs. GetAddress selects a row by ID, and GetAddressSQL copies
 * it back through the setters. The column names in AddColumns, SetDataValues and SetColumnsActive
 * must therefore stay in step.
 */
using System;
using System.Data.OleDb;
using KS.Common;


namespace BulkMailer.BL
{
    /// <summary>
    ///  Business class to handle Adressen table
    /// </summary>
    public class Address : BLBase
    {

        #region Declarations

        /// <summary>
        /// Only GetAddressSQL sets this; Reset leaves it alone, and there is no setter, so callers
        /// cannot choose the ID.
        /// </summary>
        private int pID;
        /// <summary>
        /// Each value field below is paired with a Changed flag. The setter raises the flag, Reset
        /// clears it, and SetColumnsActive reads it to decide whether the column takes part in the
        /// next insert or update.
        /// </summary>
        private String pTitle;
        /// <summary>
        /// Stays true after a save, because neither InsertAddress nor UpdateAddress clears any
        /// flag; only Reset does.
        /// </summary>
        private bool pTitleChanged;
        private String pFirstName;
        private bool pFirstNameChanged;
        private String pSecondName;
        private bool pSecondNameChanged;
        private String pLastName;
        private bool pLastNameChanged;
        private String pNickName;
        private bool pNickNameChanged;
        private String pDisplayName;
        private bool pDisplayNameChanged;
        private String pEMail;
        private bool pEMailChanged;
        /// <summary>
        /// One of two integer fields whose default is 1, both in Reset and in AddColumns;
        /// Default_Address_Index is the other.
        /// </summary>
        private int pGruppe;
        private bool pGruppeChanged;
        private String pPrivate_Country;
        private bool pPrivate_CountryChanged;
        private String pPrivate_State;
        private bool pPrivate_StateChanged;
        private String pPrivate_PostalCode;
        private bool pPrivate_PostalCodeChanged;
        private String pPrivate_City;
        private bool pPrivate_CityChanged;
        private String pPrivate_Street;
        private bool pPrivate_StreetChanged;
        private String pPrivate_Phone;
        private bool pPrivate_PhoneChanged;
        private String pPrivate_Fax;
        private bool pPrivate_FaxChanged;
        private String pPrivate_Mobile;
        private bool pPrivate_MobileChanged;
        private String pPrivate_Homepage;
        private bool pPrivate_HomepageChanged;
        private String pBusiness_Company;
        private bool pBusiness_CompanyChanged;
        private String pBusiness_Title;
        private bool pBusiness_TitleChanged;
        private String pBusiness_Department;
        private bool pBusiness_DepartmentChanged;
        private String pBusiness_Office;
        private bool pBusiness_OfficeChanged;
        private String pBusiness_Country;
        private bool pBusiness_CountryChanged;
        private String pBusiness_State;
        private bool pBusiness_StateChanged;
        private String pBusiness_PostalCode;
        private bool pBusiness_PostalCodeChanged;
        private String pBusiness_City;
        private bool pBusiness_CityChanged;
        private String pBusiness_Street;
        private bool pBusiness_StreetChanged;
        private String pBusiness_Phone;
        private bool pBusiness_PhoneChanged;
        private String pBusiness_Fax;
        private bool pBusiness_FaxChanged;
        private String pBusiness_Pager;
        private bool pBusiness_PagerChanged;
        private String pBusiness_IP_Phone;
        private bool pBusiness_IP_PhoneChanged;
        private String pBusiness_Homepage;
        private bool pBusiness_HomepageChanged;
        /// <summary>
        /// Registered as a memo column in AddColumns, unlike the other text fields apart from
        /// User5.
        /// </summary>
        private String pComment;
        private bool pCommentChanged;
        /// <summary>
        /// Reset and AddColumns both give 0, and a load passes the column through SafeInt with no
        /// fallback argument.
        /// </summary>
        private int pGender;
        private bool pGenderChanged;
        /// <summary>
        /// Nothing in this class converts this value. Whatever is stored here goes unchanged to
        /// SQL.AddValue in SetDataValues.
        /// </summary>
        private Object pBirthday;
        private bool pBirthdayChanged;
        /// <summary>
        /// Handled exactly like pBirthday, with no conversion on load or save.
        /// </summary>
        private Object pWedding_Day;
        private bool pWedding_DayChanged;
        private int pDefault_Address_Index;
        private bool pDefault_Address_IndexChanged;
        /// <summary>
        /// Starts at 0 in Reset and in AddColumns, and the number is stored and sent without any
        /// interpretation here.
        /// </summary>
        private int pSend_Internet_Encoding;
        private bool pSend_Internet_EncodingChanged;
        /// <summary>
        /// User1 to User4 use the plain one-argument column registration; User5 is registered as a
        /// memo column like Comment.
        /// </summary>
        private String pUser1;
        private bool pUser1Changed;
        private String pUser2;
        private bool pUser2Changed;
        private String pUser3;
        private bool pUser3Changed;
        private String pUser4;
        private bool pUser4Changed;
        private String pUser5;
        private bool pUser5Changed;
        /// <summary>
        /// Boolean column, read through SafeBool on load and false by default in both Reset and
        /// AddColumns.
        /// </summary>
        private bool pAuswahl;
        private bool pAuswahlChanged;
        private bool pStatus;
        private bool pStatusChanged;
        /// <summary>
        /// Public fields with no change flags; InsertAddress and UpdateAddress stamp them
        /// themselves.
        /// </summary>
        public object Record_Created;
        /// <summary>
        /// Unlike the other columns, these two are plain fields that SetDataValues reads directly.
        /// A caller can assign them, but InsertAddress overwrites both and UpdateAddress overwrites
        /// Record_Changed before SetData runs.
        /// </summary>
        public object Record_Changed;
        #endregion

        /// <summary>
        /// The base constructor runs Reset, so a new instance starts with the defaults and no field
        /// marked as changed.
        /// </summary>
        public Address(clsAccessDatabse DB)
            : base(DB)
        {
        }

        #region Public properties
        /// <summary>
        /// Identity column
        /// </summary>
        public int ID
        {
            // Stays 0 until a successful GetAddress. InsertAddress returns the new ID but does not
            // store it here.
            get { return pID; }
        }

        public String Title
        {
            get { return pTitle; }
            set
            {
                // Every setter raises its change flag, even when the value is the same. Only
                // flagged columns are made active for a save.
                pTitle = value;
                pTitleChanged = true;
            }
        }

        public String FirstName
        {
            get { return pFirstName; }
            set
            {
                pFirstName = value;
                pFirstNameChanged = true;
            }
        }

        public String SecondName
        {
            get { return pSecondName; }
            set
            {
                pSecondName = value;
                pSecondNameChanged = true;
            }
        }

        public String LastName
        {
            get { return pLastName; }
            set
            {
                pLastName = value;
                pLastNameChanged = true;
            }
        }

        public String NickName
        {
            get { return pNickName; }
            set
            {
                pNickName = value;
                pNickNameChanged = true;
            }
        }

        public String DisplayName
        {
            get { return pDisplayName; }
            set
            {
                pDisplayName = value;
                pDisplayNameChanged = true;
            }
        }

        public String EMail
        {
            get { return pEMail; }
            set
            {
                pEMail = value;
                pEMailChanged = true;
            }
        }

        /// <summary>
        /// Assigning any int raises the flag, even the default 1. A new record that sets Gruppe = 1
        /// explicitly therefore sends the value rather than leaving the column inactive.
        /// </summary>
        public int Gruppe
        {
            get { return pGruppe; }
            set
            {
                pGruppe = value;
                pGruppeChanged = true;
            }
        }

        /// <summary>
        /// The Private_ and Business_ groups are independent text columns with the same setter
        /// pattern, and nothing here keeps the two groups consistent with each other.
        /// </summary>
        public String Private_Country
        {
            get { return pPrivate_Country; }
            set
            {
                pPrivate_Country = value;
                pPrivate_CountryChanged = true;
            }
        }

        public String Private_State
        {
            get { return pPrivate_State; }
            set
            {
                pPrivate_State = value;
                pPrivate_StateChanged = true;
            }
        }

        public String Private_PostalCode
        {
            get { return pPrivate_PostalCode; }
            set
            {
                pPrivate_PostalCode = value;
                pPrivate_PostalCodeChanged = true;
            }
        }

        public String Private_City
        {
            get { return pPrivate_City; }
            set
            {
                pPrivate_City = value;
                pPrivate_CityChanged = true;
            }
        }

        public String Private_Street
        {
            get { return pPrivate_Street; }
            set
            {
                pPrivate_Street = value;
                pPrivate_StreetChanged = true;
            }
        }

        public String Private_Phone
        {
            get { return pPrivate_Phone; }
            set
            {
                pPrivate_Phone = value;
                pPrivate_PhoneChanged = true;
            }
        }

        public String Private_Fax
        {
            get { return pPrivate_Fax; }
            set
            {
                pPrivate_Fax = value;
                pPrivate_FaxChanged = true;
            }
        }

        public String Private_Mobile
        {
            get { return pPrivate_Mobile; }
            set
            {
                pPrivate_Mobile = value;
                pPrivate_MobileChanged = true;
            }
        }

        public String Private_Homepage
        {
            get { return pPrivate_Homepage; }
            set
            {
                pPrivate_Homepage = value;
                pPrivate_HomepageChanged = true;
            }
        }

        public String Business_Company
        {
            get { return pBusiness_Company; }
            set
            {
                pBusiness_Company = value;
                pBusiness_CompanyChanged = true;
            }
        }

        public String Business_Title
        {
            get { return pBusiness_Title; }
            set
            {
                pBusiness_Title = value;
                pBusiness_TitleChanged = true;
            }
        }

        public String Business_Department
        {
            get { return pBusiness_Department; }
            set
            {
                pBusiness_Department = value;
                pBusiness_DepartmentChanged = true;
            }
        }

        public String Business_Office
        {
            get { return pBusiness_Office; }
            set
            {
                pBusiness_Office = value;
                pBusiness_OfficeChanged = true;
            }
        }

        public String Business_Country
        {
            get { return pBusiness_Country; }
            set
            {
                pBusiness_Country = value;
                pBusiness_CountryChanged = true;
            }
        }

        public String Business_State
        {
            get { return pBusiness_State; }
            set
            {
                pBusiness_State = value;
                pBusiness_StateChanged = true;
            }
        }

        public String Business_PostalCode
        {
            get { return pBusiness_PostalCode; }
            set
            {
                pBusiness_PostalCode = value;
                pBusiness_PostalCodeChanged = true;
            }
        }

        public String Business_City
        {
            get { return pBusiness_City; }
            set
            {
                pBusiness_City = value;
                pBusiness_CityChanged = true;
            }
        }

        public String Business_Street
        {
            get { return pBusiness_Street; }
            set
            {
                pBusiness_Street = value;
                pBusiness_StreetChanged = true;
            }
        }

        public String Business_Phone
        {
            get { return pBusiness_Phone; }
            set
            {
                pBusiness_Phone = value;
                pBusiness_PhoneChanged = true;
            }
        }

        public String Business_Fax
        {
            get { return pBusiness_Fax; }
            set
            {
                pBusiness_Fax = value;
                pBusiness_FaxChanged = true;
            }
        }

        public String Business_Pager
        {
            get { return pBusiness_Pager; }
            set
            {
                pBusiness_Pager = value;
                pBusiness_PagerChanged = true;
            }
        }

        public String Business_IP_Phone
        {
            get { return pBusiness_IP_Phone; }
            set
            {
                pBusiness_IP_Phone = value;
                pBusiness_IP_PhoneChanged = true;
            }
        }

        public String Business_Homepage
        {
            get { return pBusiness_Homepage; }
            set
            {
                pBusiness_Homepage = value;
                pBusiness_HomepageChanged = true;
            }
        }

        public String Comment
        {
            get { return pComment; }
            set
            {
                pComment = value;
                pCommentChanged = true;
            }
        }

        public int Gender
        {
            get { return pGender; }
            set
            {
                pGender = value;
                pGenderChanged = true;
            }
        }

        /// <summary>
        /// Holds null, a DateTime, or whatever the reader returned (DBNull for an empty column), so
        /// it is typed as object.
        /// </summary>
        public object Birthday
        {
            get { return pBirthday; }
            set
            {
                pBirthday = value;
                pBirthdayChanged = true;
            }
        }

        /// <summary>
        /// Same object typing and handling as Birthday.
        /// </summary>
        public object Wedding_Day
        {
            get { return pWedding_Day; }
            set
            {
                pWedding_Day = value;
                pWedding_DayChanged = true;
            }
        }

        public int Default_Address_Index
        {
            get { return pDefault_Address_Index; }
            set
            {
                pDefault_Address_Index = value;
                pDefault_Address_IndexChanged = true;
            }
        }

        public int Send_Internet_Encoding
        {
            get { return pSend_Internet_Encoding; }
            set
            {
                pSend_Internet_Encoding = value;
                pSend_Internet_EncodingChanged = true;
            }
        }

        public String User1
        {
            get { return pUser1; }
            set
            {
                pUser1 = value;
                pUser1Changed = true;
            }
        }

        public String User2
        {
            get { return pUser2; }
            set
            {
                pUser2 = value;
                pUser2Changed = true;
            }
        }

        public String User3
        {
            get { return pUser3; }
            set
            {
                pUser3 = value;
                pUser3Changed = true;
            }
        }

        public String User4
        {
            get { return pUser4; }
            set
            {
                pUser4 = value;
                pUser4Changed = true;
            }
        }

        public String User5
        {
            get { return pUser5; }
            set
            {
                pUser5 = value;
                pUser5Changed = true;
            }
        }

        /// <summary>
        /// A plain bool. Loading sets it through the setter, so the flag is raised even when the
        /// stored value is false.
        /// </summary>
        public bool Auswahl
        {
            get { return pAuswahl; }
            set
            {
                pAuswahl = value;
                pAuswahlChanged = true;
            }
        }

        public bool Status
        {
            get { return pStatus; }
            set
            {
                pStatus = value;
                pStatusChanged = true;
            }
        }
        #endregion
        /// <summary>
        /// Returns name of the table, implemented from base class
        /// </summary>
        protected override string TableName()
        {
            // The same name feeds the SQLBuilder in InitSQL, the select in GetAddress and the
            // LastIdentity lookup in InsertAddress, so changing it here moves all three.
            return "Adressen";
        }

        /// <summary>
        /// Resets the class to it's default state
        /// </summary>
        public override void Reset()
        {
            // The defaults here match the default values given in AddColumns: Gruppe and
            // Default_Address_Index are 1, Gender and Send_Internet_Encoding are 0, dates are
            // null, and flags are false.
            pTitle = "";
            // Clearing every change flag means nothing counts as changed until a setter runs
            // again.
            pTitleChanged = false;
            // Strings reset to empty text rather than null, so a getter on a fresh object never
            // returns null for a text field.
            pFirstName = "";
            pFirstNameChanged = false;
            pSecondName = "";
            pSecondNameChanged = false;
            pLastName = "";
            pLastNameChanged = false;
            pNickName = "";
            pNickNameChanged = false;
            pDisplayName = "";
            pDisplayNameChanged = false;
            pEMail = "";
            pEMailChanged = false;
            pGruppe = 1;
            pGruppeChanged = false;
            pPrivate_Country = "";
            pPrivate_CountryChanged = false;
            pPrivate_State = "";
            pPrivate_StateChanged = false;
            pPrivate_PostalCode = "";
            pPrivate_PostalCodeChanged = false;
            pPrivate_City = "";
            pPrivate_CityChanged = false;
            pPrivate_Street = "";
            pPrivate_StreetChanged = false;
            pPrivate_Phone = "";
            pPrivate_PhoneChanged = false;
            pPrivate_Fax = "";
            pPrivate_FaxChanged = false;
            pPrivate_Mobile = "";
            pPrivate_MobileChanged = false;
            pPrivate_Homepage = "";
            pPrivate_HomepageChanged = false;
            pBusiness_Company = "";
            pBusiness_CompanyChanged = false;
            pBusiness_Title = "";
            pBusiness_TitleChanged = false;
            pBusiness_Department = "";
            pBusiness_DepartmentChanged = false;
            pBusiness_Office = "";
            pBusiness_OfficeChanged = false;
            pBusiness_Country = "";
            pBusiness_CountryChanged = false;
            pBusiness_State = "";
            pBusiness_StateChanged = false;
            pBusiness_PostalCode = "";
            pBusiness_PostalCodeChanged = false;
            pBusiness_City = "";
            pBusiness_CityChanged = false;
            pBusiness_Street = "";
            pBusiness_StreetChanged = false;
            pBusiness_Phone = "";
            pBusiness_PhoneChanged = false;
            pBusiness_Fax = "";
            pBusiness_FaxChanged = false;
            pBusiness_Pager = "";
            pBusiness_PagerChanged = false;
            pBusiness_IP_Phone = "";
            pBusiness_IP_PhoneChanged = false;
            pBusiness_Homepage = "";
            pBusiness_HomepageChanged = false;
            pComment = "";
            pCommentChanged = false;
            pGender = 0;
            pGenderChanged = false;
            // This is null, not DBNull, so a fresh object and a loaded empty date hold different
            // values, and a test for a missing date has to allow for both.
            pBirthday = null;
            pBirthdayChanged = false;
            pWedding_Day = null;
            pWedding_DayChanged = false;
            pDefault_Address_Index = 1;
            pDefault_Address_IndexChanged = false;
            pSend_Internet_Encoding = 0;
            pSend_Internet_EncodingChanged = false;
            pUser1 = "";
            pUser1Changed = false;
            pUser2 = "";
            pUser2Changed = false;
            pUser3 = "";
            pUser3Changed = false;
            pUser4 = "";
            pUser4Changed = false;
            pUser5 = "";
            pUser5Changed = false;
            pAuswahl = false;
            pAuswahlChanged = false;
            pStatus = false;
            pStatusChanged = false;
            // The stamps are cleared so a reused instance never carries old times into the next
            // insert.
            Record_Created = null;
            Record_Changed = null;
        }

        /// <summary>
        /// Runs once per instance from InitSQL. Each column name must be spelled the same here, in
        /// SetDataValues and in SetColumnsActive.
        /// </summary>
        protected override void AddColumns()
        {
            // Title is the only text column registered with a type, a flag and a size of 50; the
            // other text columns use the one-argument overload and take whatever defaults it
            // applies.
            SQL.AddColumn("Title", SQLBuilderTypes.StringType, true, 50);
            SQL.AddColumn("FirstName");
            SQL.AddColumn("SecondName");
            SQL.AddColumn("LastName");
            SQL.AddColumn("NickName");
            SQL.AddColumn("DisplayName");
            SQL.AddColumn("EMail");
            // The last argument is the column default, 1, which matches the value Reset gives
            // pGruppe.
            SQL.AddColumn("Gruppe", SQLBuilderTypes.IntegerType, false, 0, 1);
            SQL.AddColumn("Private_Country");
            SQL.AddColumn("Private_State");
            SQL.AddColumn("Private_PostalCode");
            SQL.AddColumn("Private_City");
            SQL.AddColumn("Private_Street");
            SQL.AddColumn("Private_Phone");
            SQL.AddColumn("Private_Fax");
            SQL.AddColumn("Private_Mobile");
            SQL.AddColumn("Private_Homepage");
            SQL.AddColumn("Business_Company");
            SQL.AddColumn("Business_Title");
            SQL.AddColumn("Business_Department");
            SQL.AddColumn("Business_Office");
            SQL.AddColumn("Business_Country");
            SQL.AddColumn("Business_State");
            SQL.AddColumn("Business_PostalCode");
            SQL.AddColumn("Business_City");
            SQL.AddColumn("Business_Street");
            SQL.AddColumn("Business_Phone");
            SQL.AddColumn("Business_Fax");
            SQL.AddColumn("Business_Pager");
            SQL.AddColumn("Business_IP_Phone");
            SQL.AddColumn("Business_Homepage");
            // Comment and User5 are the two memo columns; User1 to User4 use the default overload
            // like the other text fields.
            SQL.AddColumn("Comment", SQLBuilderTypes.MemoType);
            SQL.AddColumn("Gender", SQLBuilderTypes.IntegerType, false, 0, 0);
            // Both date columns use null as their default, which matches the null that Reset gives
            // the two fields.
            SQL.AddColumn("Birthday", SQLBuilderTypes.DateTimeType, true, 0, null);
            SQL.AddColumn("Wedding_Day", SQLBuilderTypes.DateTimeType, true, 0, null);
            SQL.AddColumn("Default_Address_Index", SQLBuilderTypes.IntegerType, false, 0, 1);
            SQL.AddColumn("Send_Internet_Encoding", SQLBuilderTypes.IntegerType, false, 0, 0);
            SQL.AddColumn("User1");
            SQL.AddColumn("User2");
            SQL.AddColumn("User3");
            SQL.AddColumn("User4");
            SQL.AddColumn("User5", SQLBuilderTypes.MemoType);
            // The two stamp columns have no change flag. Their active state is set directly in
            // InsertAddress and UpdateAddress.
            SQL.AddColumn("Record_Created", SQLBuilderTypes.DateTimeType, true, 0, null);
            SQL.AddColumn("Record_Changed", SQLBuilderTypes.DateTimeType, true, 0, null);
            // The boolean default false matches what Reset gives Auswahl and Status.
            SQL.AddColumn("Auswahl", SQLBuilderTypes.BooleanType, false, 0, false);
            SQL.AddColumn("Status", SQLBuilderTypes.BooleanType, false, 0, false);
        }
        /// <summary>
        /// Reads through the properties, so the current values are sent whether or not they
        /// changed. The active columns decide which values are written.
        /// </summary>
        protected override void SetDataValues()
        {
            // Every column registered in AddColumns gets a value here, including the two stamp
            // columns. ID is not among them, so neither an insert nor an update ever writes the
            // identity column.
            SQL.AddValue("Title", Title);
            SQL.AddValue("FirstName", FirstName);
            SQL.AddValue("SecondName", SecondName);
            SQL.AddValue("LastName", LastName);
            SQL.AddValue("NickName", NickName);
            SQL.AddValue("DisplayName", DisplayName);
            SQL.AddValue("EMail", EMail);
            SQL.AddValue("Gruppe", Gruppe);
            SQL.AddValue("Private_Country", Private_Country);
            SQL.AddValue("Private_State", Private_State);
            SQL.AddValue("Private_PostalCode", Private_PostalCode);
            SQL.AddValue("Private_City", Private_City);
            SQL.AddValue("Private_Street", Private_Street);
            SQL.AddValue("Private_Phone", Private_Phone);
            SQL.AddValue("Private_Fax", Private_Fax);
            SQL.AddValue("Private_Mobile", Private_Mobile);
            SQL.AddValue("Private_Homepage", Private_Homepage);
            SQL.AddValue("Business_Company", Business_Company);
            SQL.AddValue("Business_Title", Business_Title);
            SQL.AddValue("Business_Department", Business_Department);
            SQL.AddValue("Business_Office", Business_Office);
            SQL.AddValue("Business_Country", Business_Country);
            SQL.AddValue("Business_State", Business_State);
            SQL.AddValue("Business_PostalCode", Business_PostalCode);
            SQL.AddValue("Business_City", Business_City);
            SQL.AddValue("Business_Street", Business_Street);
            SQL.AddValue("Business_Phone", Business_Phone);
            SQL.AddValue("Business_Fax", Business_Fax);
            SQL.AddValue("Business_Pager", Business_Pager);
            SQL.AddValue("Business_IP_Phone", Business_IP_Phone);
            SQL.AddValue("Business_Homepage", Business_Homepage);
            SQL.AddValue("Comment", Comment);
            SQL.AddValue("Gender", Gender);
            // Birthday and Wedding_Day pass the raw object. It is null after Reset, DBNull after
            // loading an empty date, or a DateTime set by a caller.
            SQL.AddValue("Birthday", Birthday);
            SQL.AddValue("Wedding_Day", Wedding_Day);
            SQL.AddValue("Default_Address_Index", Default_Address_Index);
            SQL.AddValue("Send_Internet_Encoding", Send_Internet_Encoding);
            SQL.AddValue("User1", User1);
            SQL.AddValue("User2", User2);
            SQL.AddValue("User3", User3);
            SQL.AddValue("User4", User4);
            SQL.AddValue("User5", User5);
            // The creation stamp is added even on update, but there its column is inactive, so the
            // loaded value is not written.
            SQL.AddValue("Record_Created", Record_Created);
            SQL.AddValue("Record_Changed", Record_Changed);
            SQL.AddValue("Auswahl", Auswahl);
            SQL.AddValue("Status", Status);
        }


        /// <summary>
        /// Makes each column active only if its property was set since the last Reset.
        /// Record_Created and Record_Changed are left to the callers.
        /// </summary>
        private void SetColumnsActive()
        {
            // Follows the order of AddColumns. Because the stamps are not set here, their state
            // carries over between saves. Example: after InsertAddress turns Record_Created on, a
            // later UpdateAddress on the same instance turns it off again, while Record_Changed
            // stays on from the insert.
            SQL.SetColumnActive("Title", pTitleChanged);
            SQL.SetColumnActive("FirstName", pFirstNameChanged);
            SQL.SetColumnActive("SecondName", pSecondNameChanged);
            SQL.SetColumnActive("LastName", pLastNameChanged);
            SQL.SetColumnActive("NickName", pNickNameChanged);
            SQL.SetColumnActive("DisplayName", pDisplayNameChanged);
            SQL.SetColumnActive("EMail", pEMailChanged);
            SQL.SetColumnActive("Gruppe", pGruppeChanged);
            SQL.SetColumnActive("Private_Country", pPrivate_CountryChanged);
            SQL.SetColumnActive("Private_State", pPrivate_StateChanged);
            SQL.SetColumnActive("Private_PostalCode", pPrivate_PostalCodeChanged);
            SQL.SetColumnActive("Private_City", pPrivate_CityChanged);
            SQL.SetColumnActive("Private_Street", pPrivate_StreetChanged);
            SQL.SetColumnActive("Private_Phone", pPrivate_PhoneChanged);
            SQL.SetColumnActive("Private_Fax", pPrivate_FaxChanged);
            SQL.SetColumnActive("Private_Mobile", pPrivate_MobileChanged);
            SQL.SetColumnActive("Private_Homepage", pPrivate_HomepageChanged);
            SQL.SetColumnActive("Business_Company", pBusiness_CompanyChanged);
            SQL.SetColumnActive("Business_Title", pBusiness_TitleChanged);
            SQL.SetColumnActive("Business_Department", pBusiness_DepartmentChanged);
            SQL.SetColumnActive("Business_Office", pBusiness_OfficeChanged);
            SQL.SetColumnActive("Business_Country", pBusiness_CountryChanged);
            SQL.SetColumnActive("Business_State", pBusiness_StateChanged);
            SQL.SetColumnActive("Business_PostalCode", pBusiness_PostalCodeChanged);
            SQL.SetColumnActive("Business_City", pBusiness_CityChanged);
            SQL.SetColumnActive("Business_Street", pBusiness_StreetChanged);
            SQL.SetColumnActive("Business_Phone", pBusiness_PhoneChanged);
            SQL.SetColumnActive("Business_Fax", pBusiness_FaxChanged);
            SQL.SetColumnActive("Business_Pager", pBusiness_PagerChanged);
            SQL.SetColumnActive("Business_IP_Phone", pBusiness_IP_PhoneChanged);
            SQL.SetColumnActive("Business_Homepage", pBusiness_HomepageChanged);
            SQL.SetColumnActive("Comment", pCommentChanged);
            SQL.SetColumnActive("Gender", pGenderChanged);
            // Example: an object loaded by GetAddress has every flag raised, so all 44 columns set
            // here become active on the next update.
            SQL.SetColumnActive("Birthday", pBirthdayChanged);
            SQL.SetColumnActive("Wedding_Day", pWedding_DayChanged);
            SQL.SetColumnActive("Default_Address_Index", pDefault_Address_IndexChanged);
            SQL.SetColumnActive("Send_Internet_Encoding", pSend_Internet_EncodingChanged);
            SQL.SetColumnActive("User1", pUser1Changed);
            SQL.SetColumnActive("User2", pUser2Changed);
            SQL.SetColumnActive("User3", pUser3Changed);
            SQL.SetColumnActive("User4", pUser4Changed);
            SQL.SetColumnActive("User5", pUser5Changed);
            SQL.SetColumnActive("Auswahl", pAuswahlChanged);
            SQL.SetColumnActive("Status", pStatusChanged);
        }

        /// <summary>
        /// Inserts a new record into the database
        /// </summary>
        /// <returns>The ID of the new record</returns>
        public int InsertAddress()
        {
            // The builder must exist before any column can be made active.
            InitSQL();
            // Marks only the fields set since the last Reset. Example: a new object with just
            // LastName and EMail assigned makes those two columns active, plus both stamps; every
            // other column stays inactive.
            SetColumnsActive();
            // An insert always writes both stamps, whether or not any other field was set.
            SQL.SetColumnActive("Record_Created", true);
            SQL.SetColumnActive("Record_Changed", true);

            // DateTime.Now is read twice, so the two stamps can differ by a few ticks.
            Record_Created = DateTime.Now;
            Record_Changed = DateTime.Now;
            // SetData must come after the stamps are assigned, or the old null values would be
            // sent.
            SetData();

            // No affected rows returns 0, which callers can tell apart from a real identity.
            if (SQL.OLEDBInsertCommandObject(false).ExecuteNonQuery() == 0)
            { 
                // Reached when the insert affects no row. An exception from ExecuteNonQuery is not
                // caught in this method and reaches the caller instead.
                return 0;
            }

            // The identity is read right after the insert, through the same database object.
            return pDB.LastIdentity(TableName());
        }
        /// <summary>
        /// Updates an existing record in the database
        /// </summary>
        /// <returns>The number of records updated, should return 1</returns>
        public int UpdateAddress(int AddressID )
        {
            // Reuses the builder if this instance already has one and picks up the current
            // transaction, so the columns registered by an earlier save are still in place.
            InitSQL();
            // After GetAddress every flag is raised, so the whole row is written back. After a
            // fresh object and a few setters, only those columns change.
            SetColumnsActive();
            // The creation stamp is turned off so an update never overwrites it. Record_Changed
            // keeps whatever active state it already had.
            SQL.SetColumnActive("Record_Created", false);

            // Set before SetData so the new change time is the value that gets sent.
            Record_Changed = DateTime.Now;
            // SetData clears the builder's previous values and refills every column, including the
            // creation stamp that stays inactive.
            SetData();
            // Returns the affected row count, which is 0 when no row has that ID. AddressID is an
            // int, so the condition only ever holds digits.
            return SQL.OLEDBUpdateCommandObject("ID=" + AddressID.ToString()).ExecuteNonQuery();
        }

        /// <summary>
        /// Returns true when a row with that ID was read. When no row is found, the object holds
        /// the defaults and ID is 0. Example: GetAddress(42) runs select * from Adressen WHERE
        /// ID=42.
        /// </summary>
        public bool GetAddress(int AddressID)
        {
            // The ID is an int, so the text added to the statement is only a number.
            string strSQL = "select * from " + TableName() + " WHERE ID=" + AddressID.ToString();
            // GetAddressSQL starts with Reset, so any unsaved edits on this instance are discarded
            // even when no row is found.
            return GetAddressSQL(strSQL);
        }

        /// <summary>
        /// Returns true only when a row was read. When no row is found or an exception occurs, it
        /// returns false and leaves the defaults from Reset.
        /// </summary>
        private bool GetAddressSQL(string strSQL)
        {
            //Reset to default values
            Reset();

            // Stays false unless Read returns a row, and it is the value returned on the normal
            // path.
            bool blnGetAddress = false;
            // Declared outside the try block so the finally block can dispose it. It stays null
            // when ExecuteSQL throws.
            OleDbDataReader dr = null;
            // Set to 0 here so a failed or empty load never keeps the ID from an earlier load.
            pID = 0;
            try
            {
                // The text is run as given. If ExecuteSQL, Read or any conversion below throws,
                // control passes to the catch block.
                dr = pDB.ExecuteSQL(strSQL);
                // Only the first row is read. A select by ID expects at most one row, and any
                // further rows are ignored.
                if (dr.Read())
                {
                    // Set before the columns are copied. A failure during the copy still goes to
                    // the catch block, which returns false instead of this value.
                    blnGetAddress  = true;
                    // From here the values go through the property setters, which flags every
                    // column as changed. A later UpdateAddress therefore writes all columns, not
                    // only the ones edited after loading.
                    pID = (dr["ID"]).SafeInt();
                  
                    // Because pID has already been assigned above, a failure from here on returns
                    // false while ID already holds the loaded value.
                    Title = (dr["Title"]).SafeString();
                    FirstName = (dr["FirstName"]).SafeString();
                    SecondName = (dr["SecondName"]).SafeString();
                    LastName = (dr["LastName"]).SafeString();
                    NickName = (dr["NickName"]).SafeString();
                    DisplayName = (dr["DisplayName"]).SafeString();
                    EMail = (dr["EMail"]).SafeString();
                    // Falls back to 1, the same default Reset uses, when the column holds no
                    // usable number.
                    Gruppe = (dr["Gruppe"]).SafeInt(1);
                    Private_Country = (dr["Private_Country"]).SafeString();
                    Private_State = (dr["Private_State"]).SafeString();
                    Private_PostalCode = (dr["Private_PostalCode"]).SafeString();
                    Private_City = (dr["Private_City"]).SafeString();
                    Private_Street = (dr["Private_Street"]).SafeString();
                    Private_Phone = (dr["Private_Phone"]).SafeString();
                    Private_Fax = (dr["Private_Fax"]).SafeString();
                    Private_Mobile = (dr["Private_Mobile"]).SafeString();
                    Private_Homepage = (dr["Private_Homepage"]).SafeString();
                    Business_Company = (dr["Business_Company"]).SafeString();
                    Business_Title = (dr["Business_Title"]).SafeString();
                    Business_Department = (dr["Business_Department"]).SafeString();
                    Business_Office = (dr["Business_Office"]).SafeString();
                    Business_Country = (dr["Business_Country"]).SafeString();
                    Business_State = (dr["Business_State"]).SafeString();
                    Business_PostalCode = (dr["Business_PostalCode"]).SafeString();
                    Business_City = (dr["Business_City"]).SafeString();
                    Business_Street = (dr["Business_Street"]).SafeString();
                    Business_Phone = (dr["Business_Phone"]).SafeString();
                    Business_Fax = (dr["Business_Fax"]).SafeString();
                    Business_Pager = (dr["Business_Pager"]).SafeString();
                    Business_IP_Phone = (dr["Business_IP_Phone"]).SafeString();
                    Business_Homepage = (dr["Business_Homepage"]).SafeString();
                    Comment = (dr["Comment"]).SafeString();
                    // Gender and Send_Internet_Encoding use SafeInt without a fallback argument,
                    // unlike Gruppe and Default_Address_Index.
                    Gender = (dr["Gender"]).SafeInt();
                    // The raw reader value is stored, so an empty date arrives as DBNull, not
                    // null.
                    Birthday =  dr["Birthday"];
                    Wedding_Day =  dr["Wedding_Day"];
                    // Uses the same fallback of 1 as Gruppe, matching Reset and the AddColumns
                    // default.
                    Default_Address_Index = (dr["Default_Address_Index"]).SafeInt(1);
                    Send_Internet_Encoding = (dr["Send_Internet_Encoding"]).SafeInt();
                    User1 = (dr["User1"]).SafeString();
                    User2 = (dr["User2"]).SafeString();
                    User3 = (dr["User3"]).SafeString();
                    User4 = (dr["User4"]).SafeString();
                    User5 = (dr["User5"]).SafeString();
                    // Both booleans go through SafeBool and then the setter, so they are flagged
                    // as changed like the other columns.
                    Auswahl = dr["Auswahl"].SafeBool() ;
                    Status = dr["Status"].SafeBool() ;
                    // The stamps are raw reader values and have no flag. An update replaces
                    // Record_Changed and keeps Record_Created inactive, so the loaded creation
                    // time is only there for callers to read.
                    Record_Created = dr["Record_Created"];
                    Record_Changed = dr["Record_Changed"];
                }

                // The reader is closed on the normal path; the finally block disposes it on every
                // path.
                dr.Close();
                // False here means the select ran but found no row.
                return blnGetAddress;     

            }
            catch (Exception)
            {

                // Every exception is swallowed and reported the same way as a missing row.
                return false;
            }

            finally
            {
                // dr is null only when no reader was obtained. Otherwise it is disposed whether
                // the method returned normally or from the catch block.
                if (dr!=null)
                {
                    dr.Dispose();
                }
            }

           
        }
        
    }
}
