using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

[assembly: CLSCompliant(true)]

namespace Gardatra.Net.WindowsAddressBook
{
	/// <summary>
	/// WAB property tags that can be read and written
	/// </summary>
	[Flags()]
	enum MAPIGetPropArrayFlags : ulong
	{
		/// <summary>
		/// Each value is a 32-bit property tag. The property id is in the high 16 bits and the type
		/// in the low 16 bits. The values are cast to uint in the WABMapping attributes, so each
		/// one must fit in 32 bits.
		/// </summary>
		PR_COMMENT                = 805568542,

		PR_DISPLAY_NAME           = 805371934,

		PR_TITLE                  = 974585886,

		PR_GIVEN_NAME             = 973471774,
		PR_SUR_NAME               = 974192670,
		PR_MIDDLE_NAME			  = 977535006,

		PR_NICKNAME				  = 978255902,
		PR_PERSONAL_HOME_PAGE     = 978321438,
		PR_PAGER_TELEPHONE_NUMBER = 975241246,
		PR_MOBILE_TELEPHONE_NUMBER = 974913566,

		PR_E_MAIL_ADDRESS         = 978718750,

		PR_SPOUSE_NAME			  = 977797150,
		PR_CHILDRENS_NAMES		  = 978849822,

		PR_COMPANY_NAME           = 974520350,
		PR_BUSINESS_HOME_PAGE     = 978386974,
		PR_BUSINESS_TELEPHONE_NUMBER = 973602846,
		PR_HOME_TELEPHONE_NUMBER = 973668382,
		PR_BUSINESS_FAX_NUMBER = 975437854,
		PR_HOME_FAX_NUMBER = 975503390,

		PR_DEPARTMENT_NAME		  = 974651422,
		PR_JOB_TITLE			  = 977666078,

		PR_GENDER				  = 978124802,

		PR_BIRTHDAY				  = 977403968,
		PR_WEDDING_ANNIVERSARY	  = 977338432,

		PR_BUSINESS_ADDRESS_STREET= 975765534,
		PR_BUSINESS_ADDRESS_CITY  = 975634462,
		PR_BUSINESS_ADDRESS_STATE = 975699998,
		PR_BUSINESS_ADDRESS_POSTAL_CODE = 975831070,
		PR_BUSINESS_ADDRESS_COUNTRY = 975568926,

		PR_HOME_ADDRESS_STREET     = 979173406,
		PR_HOME_ADDRESS_CITY       = 978911262,
		PR_HOME_ADDRESS_STATE      = 979107870,
		PR_HOME_ADDRESS_POSTAL_CODE = 979042334,
		PR_HOME_ADDRESS_COUNTRY     = 978976798,

		PR_INITIALS				  = 973733918
	};

	/// <summary>
	/// Internal string helpers
	/// </summary>
	internal static class StringHelpers
	{
		/// <summary>
		/// True if both strings are null or both are equal
		/// </summary>
		public static bool StringsMatch(string str1, string str2)
		{
			// Two nulls count as a match, and a null never matches a non-null string.
			if (str1 == null)
				return str2 == null;

			if (str2 == null)
				return false;

			// Uses ordinal, case-sensitive comparison.
			return str1.Equals(str2);
		}

		/// <summary>
		/// Copies the string to unmanaged memory as an ANSI string
		/// </summary>
		public static unsafe sbyte* StringToLPPSTR(string str)
		{
			// The returned pointer owns an HGlobal block. The caller must release it with
			// Marshal.FreeHGlobal or the memory leaks.
			IntPtr ptr = Marshal.StringToHGlobalAnsi(str);
			return (sbyte*)ptr.ToPointer();
		}
	}

	/// <summary>
	/// Internal attribute used to map WAB PropTags to Contact properties
	/// </summary>
	[AttributeUsage(AttributeTargets.All & ~AttributeTargets.GenericParameter)]
	class WABMappingAttribute : System.Attribute
	{
		/// <summary>
		/// Holds one value from MAPIGetPropArrayFlags, cast to uint. It links the annotated member
		/// to its address-book property.
		/// </summary>
		public uint mapping;

		public WABMappingAttribute(uint mapsTo)
		{
			this.mapping = mapsTo;
		}
	}

	/// <summary>
	/// Simple collection class for email addresses
	/// </summary>
	public class EmailAddressCollection
	{
		private ArrayList col;

		public EmailAddressCollection()
		{
			col = new ArrayList();
		}

		public int Count
		{
			get { return col.Count; }
		}

		/// <summary>
		///  Zero-based indexer into email address collection
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Prefixes")]
		public string this[int index]
		{
			get
			{
				// A null stored through the setter makes ToString throw here. An index outside
				// 0..Count-1 throws from the underlying list.
				return col[index].ToString();
			}
			set
			{
				// The setter stores the value as given, bypassing the lower-casing and duplicate
				// check in Add. After this, two entries can differ only in case.
				col[index] = value;
			}
		}

		/// <summary>
		/// Add an email address to the collection
		/// </summary>
		public void Add(string email)
		{
			// Addresses are stored lower-cased, so duplicates are detected without regard to case.
			// A null address throws here before anything is added.
			if (col.Contains(email.ToLower()) == false)
                col.Add(email.ToLower());
		}

		/// <summary>
		/// Clears all current addresses from the collection
		/// </summary>
		public void Clear()
		{
			col.Clear();
		}

		/// <summary>
		/// Remove a particular address from the collection
		/// </summary>
		/// <param name="email"></param>
		public void Remove(string email)
		{
			// Remove compares the string as given, without lower-casing it. A mixed-case argument
			// therefore matches nothing, and the call is silently ignored.
			col.Remove(email);
		}
	}

	/// <summary>
	/// WAB Contact - Details of contact from Windows Address Book.
	/// </summary>
	public class Contact : IComparable
	{
		private string m_fname;
		private string m_sname;
		private EmailAddressCollection m_email;
		private string m_dname;
		private string m_title;
		private string m_nname;
		private string m_mname;
		private string m_cname;
		private string m_hphone;
		private string m_hfax;
		private string m_mobile;
		private string m_bfax;
		private string m_bphone;

		private string m_initials;

		private string m_HomeAddressStreet;
		private string m_HomeAddressStateOrProvince;
		private string m_HomeAddressPostalCode;
		private string m_HomeAddressCountry;
		private string m_HomeAddressCity;

		private string m_PersonalHomePage;

		private string m_BusinessAddressStreet;
		private string m_BusinessAddressStateOrProvince;
		private string m_BusinessAddressPostalCode;
		private string m_BusinessAddressCountry;
		private string m_BusinessAddressCity;

		private string m_BusinessHomePage;

		private string m_JobTitle;
		private string m_Pager;

		private string m_SpouseName;
		private string m_ChildrensNames;
		private string m_Department;

		private Gender m_Gender;
		/// <summary>
		/// Birthday and WeddingAnniversary are value types, so an unset date is DateTime.MinValue
		/// rather than null.
		/// </summary>
		private DateTime m_Birthday;
		private DateTime m_WeddingAnniversary;

		private string m_Notes;

		/// <summary>
		/// Each WABMapping links the property below it to one address-book tag. Mapping two
		/// properties to the same tag would make them share one stored field.
		/// </summary>
		[WABMapping((uint) MAPIGetPropArrayFlags.PR_COMMENT)]
		public string Notes
		{
			get {return m_Notes;}
			set { m_Notes = value;}
		}


		[WABMapping((uint) MAPIGetPropArrayFlags.PR_WEDDING_ANNIVERSARY)]
		public DateTime WeddingAnniversary
		{
			get {return m_WeddingAnniversary;}
			set { m_WeddingAnniversary = value;}
		}

		[WABMapping((uint) MAPIGetPropArrayFlags.PR_BIRTHDAY)]
		public DateTime Birthday
		{
			get {	return m_Birthday;}
			set { m_Birthday = value;}
		}

		[WABMapping((uint) MAPIGetPropArrayFlags.PR_GENDER)]
		public Gender Gender
		{
			get {return m_Gender;}
			set {m_Gender = value;}
		}


		[WABMapping((uint) MAPIGetPropArrayFlags.PR_CHILDRENS_NAMES)]
		public string ChildrensNames
		{
			get { return m_ChildrensNames; }
			set { m_ChildrensNames = value; }
		}

		[WABMapping((uint) MAPIGetPropArrayFlags.PR_SPOUSE_NAME)]
		public string SpouseName
		{
			get { return m_SpouseName; }
			set { m_SpouseName = value;}
		}

		[WABMapping((uint) MAPIGetPropArrayFlags.PR_PAGER_TELEPHONE_NUMBER)]
		public string Pager
		{
			get { return m_Pager; }
			set { m_Pager = value; }
		}

		/// <summary>
		/// The attribute sits before the XML doc comment. Because the summary does not directly
		/// precede the member, the compiler does not attach it.
		/// </summary>
		[WABMapping((uint) MAPIGetPropArrayFlags.PR_JOB_TITLE)]
		/// <summary>
		/// Contact's business job title
		/// </summary>
		public string JobTitle
		{
			get { return m_JobTitle; }
			set { m_JobTitle = value;}
		}

		[WABMapping((uint) MAPIGetPropArrayFlags.PR_BUSINESS_HOME_PAGE)]
		public string BusinessHomePage
		{
			get { return m_BusinessHomePage; }
			set { m_BusinessHomePage = value; }
		}

		[WABMapping((uint) MAPIGetPropArrayFlags.PR_BUSINESS_ADDRESS_CITY)]
		public string BusinessAddressCity
		{
			get { return m_BusinessAddressCity; }
			set { m_BusinessAddressCity = value; }
		}

		[WABMapping((uint) MAPIGetPropArrayFlags.PR_BUSINESS_ADDRESS_COUNTRY)]
		public string BusinessAddressCountry
		{
			get { return m_BusinessAddressCountry; }
			set { m_BusinessAddressCountry = value; }
		}

		[WABMapping((uint) MAPIGetPropArrayFlags.PR_BUSINESS_ADDRESS_POSTAL_CODE)]
		public string BusinessAddressPostalCode
		{
			get { return m_BusinessAddressPostalCode;}
			set { m_BusinessAddressPostalCode = value; }
		}

		[WABMapping((uint)MAPIGetPropArrayFlags.PR_BUSINESS_ADDRESS_STATE)]
		public string BusinessAddressStateOrProvince
		{
			get { return m_BusinessAddressStateOrProvince; }
			set { m_BusinessAddressStateOrProvince = value; }
		}

		[WABMapping((uint)MAPIGetPropArrayFlags.PR_BUSINESS_ADDRESS_STREET)]
		public string BusinessAddressStreet
		{
			get { return m_BusinessAddressStreet;}
			set { m_BusinessAddressStreet = value; }
		}

		[WABMapping((uint) MAPIGetPropArrayFlags.PR_DEPARTMENT_NAME)]
		/// <summary>
		/// Contact's business given department
		/// </summary>
		public string Department
		{
			get { return m_Department; }
			set { m_Department = value; }
		}

		[WABMapping((uint) MAPIGetPropArrayFlags.PR_PERSONAL_HOME_PAGE)]
		public string PersonalHomePage
		{
			get { return m_PersonalHomePage; }
			set { m_PersonalHomePage = value;}
		}

		[WABMapping((uint) MAPIGetPropArrayFlags.PR_HOME_FAX_NUMBER)]
		public string HomeFax
		{
			get { return m_hfax; }
			set { m_hfax = value; }
		}

		[WABMapping((uint) MAPIGetPropArrayFlags.PR_HOME_ADDRESS_CITY)]
		public string HomeAddressCity
		{
			get { return m_HomeAddressCity; }
			set{ m_HomeAddressCity = value; }
		}

		[WABMapping((uint)MAPIGetPropArrayFlags.PR_HOME_ADDRESS_COUNTRY)]
		public string HomeAddressCountry
		{
			get { return m_HomeAddressCountry; }
			set { m_HomeAddressCountry = value; }
		}

		[WABMapping((uint)MAPIGetPropArrayFlags.PR_HOME_ADDRESS_POSTAL_CODE)]
		public string HomeAddressPostalCode
		{
			get { return m_HomeAddressPostalCode; }
			set { m_HomeAddressPostalCode = value; }
		}

		[WABMapping((uint)MAPIGetPropArrayFlags.PR_HOME_ADDRESS_STATE)]
		public string HomeAddressStateOrProvince
		{
			get { return m_HomeAddressStateOrProvince; }
			set { m_HomeAddressStateOrProvince = value; }
		}

		[WABMapping((uint)MAPIGetPropArrayFlags.PR_HOME_ADDRESS_STREET)]
		public string HomeAddressStreet
		{
			get { return m_HomeAddressStreet; }
			set { m_HomeAddressStreet = value; }
		}

		[WABMapping((uint) MAPIGetPropArrayFlags.PR_INITIALS)]
		/// <summary>
		/// Get/Set contact's initials
		/// </summary>
		public string Initials
		{
			get { return m_initials; }
			set { m_initials = value; }
		}

		[WABMapping((uint) MAPIGetPropArrayFlags.PR_GIVEN_NAME)]
		/// <summary>
		/// Get/Set Contact's given first name
		/// </summary>
		public string FirstName
		{
			get { return m_fname; }
			set { m_fname = value; }
		}

		[WABMapping((uint) MAPIGetPropArrayFlags.PR_SUR_NAME)]
		/// <summary>
		/// Get/Set Contact's surname
		/// </summary>
		public string Surname
		{
			get { return m_sname; }
			set { m_sname = value; }
		}

		/// <summary>
		/// All addresses are mapped to a single e-mail tag, while the collection holds many values.
		/// </summary>
		[WABMapping((uint) MAPIGetPropArrayFlags.PR_E_MAIL_ADDRESS)]
		/// <summary>
		/// Get/Set Contact's email addreses
		/// </summary>
		public EmailAddressCollection EmailAddresses
		{
			get { return m_email; }
			set { m_email = value; }
		}

		[WABMapping((uint) MAPIGetPropArrayFlags.PR_DISPLAY_NAME)]
		/// <summary>
		/// Get/Set WAB display name
		/// </summary>
		public string DisplayName
		{
			get { return m_dname; }
			set { m_dname = value; }
		}

		[WABMapping((uint) MAPIGetPropArrayFlags.PR_TITLE)]
		/// <summary>
		/// Get/Set the contact's title, for example Mr/Mrs/Miss
		/// </summary>
		public string Title
		{
			get { return m_title; }
			set { m_title = value; }
		}

		[WABMapping((uint) MAPIGetPropArrayFlags.PR_NICKNAME)]
		/// <summary>
		/// Get/Set the contact's nickname. Nicknames are useful if you pass this contact to a
		/// speech synthesis engine.
		/// </summary>
		public string NickName
		{
			get { return m_nname; }
			set { m_nname = value; }
		}

		[WABMapping((uint) MAPIGetPropArrayFlags.PR_MIDDLE_NAME)]
		/// <summary>
		/// Get/Set the contact's middle name
		/// </summary>
		public string MiddleName
		{
			get { return m_mname; }
			set { m_mname = value; }
		}

		[WABMapping((uint) MAPIGetPropArrayFlags.PR_COMPANY_NAME)]
		/// <summary>
		/// Get/Set the contact's business company name
		/// </summary>
		public string CompanyName
		{
			get { return m_cname; }
			set { m_cname = value; }
		}

		[WABMapping((uint) MAPIGetPropArrayFlags.PR_HOME_TELEPHONE_NUMBER)]
		/// <summary>
		/// Get/Set the contact's home phone number
		/// </summary>
		public string HomePhone
		{
			get { return m_hphone; }
			set { m_hphone = value; }
		}

		[WABMapping((uint) MAPIGetPropArrayFlags.PR_MOBILE_TELEPHONE_NUMBER)]
		/// <summary>
		/// Get/Set the contact's mobile phone number
		/// </summary>
		public string Mobile
		{
			get { return m_mobile; }
			set { m_mobile = value; }
		}

		[WABMapping((uint)MAPIGetPropArrayFlags.PR_BUSINESS_FAX_NUMBER)]
		/// <summary>
		/// Get/Set the contacts business fax number
		/// </summary>
		public string BusinessFax
		{
			get { return m_bfax; }
			set { m_bfax = value; }
		}

		[WABMapping((uint) MAPIGetPropArrayFlags.PR_BUSINESS_TELEPHONE_NUMBER)]
		/// <summary>
		/// Get/Set the contact's business phone number
		/// </summary>
		public string BusinessPhone
		{
			get { return m_bphone; }
			set { m_bphone = value; }
		}

		internal bool IsNew;

		/// <summary>
		/// Both cached values start null and are only read or set by internal code.
		/// </summary>
		internal string CachedPrimaryEmail = null;
        internal string CachedDisplayName = null;

		public Contact(string FirstName, string Surname, string Email)
		{
			m_fname     = FirstName;
			m_sname     = Surname;
			m_email     = new EmailAddressCollection();
			// Contact(a, b, null) throws from Add, because that method lower-cases its argument.
			m_email.Add(Email);

			// A contact built in code is marked new until the address book layer says otherwise.
			// That layer reads this flag through internal access.
			IsNew = true;

            // Gender is set explicitly rather than left at the enum's default value.
            m_Gender = Gender.Unspecified;
		}

		public Contact()
		{
			// The collection is created empty rather than left null, so EmailAddresses can be used
			// on a new contact without a null check.
			m_email = new EmailAddressCollection();
			IsNew   = true;

            // Gender is set explicitly rather than left at the enum's default value.
            m_Gender = Gender.Unspecified;
		}

		public virtual int CompareTo(object obj)
		{
			Contact c = obj as Contact;

			// Contacts are ordered by first name only. Two contacts with the same first name
			// compare as equal. A null first name sorts before any non-null one. If obj is not a
			// Contact, c is null and this line throws.
			return string.Compare(this.m_fname, c.m_fname);
		}

		/// <summary>
		/// Save the contact to the Windows Address Book.
		/// </summary>
		/// <returns>True on success, false on fail</returns>
        public bool Save()
        {
            // Success and failure come back as the returned bool; this method adds no exception
            // handling of its own.
            return Gardatra.Net.WindowsAddressBook.WAB.SaveContact(this);
        }

        /// <summary>
        /// This method deletes the contact from the WAB.
        /// </summary>
        /// <returns></returns>
        public bool Delete()
        {
            // Success and failure come back as the returned bool; this method adds no exception
            // handling of its own.
            return Gardatra.Net.WindowsAddressBook.WAB.DeleteContact(this);
        }
	}
}
