/*
 * Describes an untrusted contact by identifier, first and last name, nickname and country, and
 * keeps such descriptions in a typed list that only this assembly can construct.
 */
using System;
using System.Collections;

namespace Gardatra.AlmeLor.P2P
{
	public class UntrustedContactDescription
	{
		/// <summary>
		/// The only constructor takes every value and checks none of them, so null strings are
		/// stored as given and can be replaced later through the setters.
		/// </summary>
		public UntrustedContactDescription(Guid id, string firstName, string lastName, string nickname, string country)
		{
			this.id = id;
			this.firstName = firstName;
			this.lastName = lastName;
            this.nickname = nickname;
			this.country = country;
		}

		private Guid id;
		private string firstName;
        private string lastName;
        private string nickname;
		private string country;

		public Guid Id
		{
			get { return this.id; }
			set { this.id = value; }
		}
		public string FirstName
		{
			get { return this.firstName; }
			set { this.firstName = value; }
		}
		public string LastName
		{
			get { return this.lastName; }
			set { this.lastName = value; }
		}
		public string Nickname
		{
			get { return this.nickname; }
			set { this.nickname = value; }
		}
		public string Country
		{
			get { return this.country; }
			set { this.country = value; }
		}
	}

	/// <summary>
	/// Every method hands its argument straight to InnerList, so nothing rejects a null entry.
	/// </summary>
	public class UntrustedContactDescriptionCollection : CollectionBase
	{
		internal UntrustedContactDescriptionCollection()
		{ }

		public void Add(UntrustedContactDescription contact)
		{
			InnerList.Add(contact);
		}
		public void Insert(int index, UntrustedContactDescription contact)
		{
			InnerList.Insert(index, contact);
		}
		public int IndexOf(UntrustedContactDescription contact)
		{
			return InnerList.IndexOf(contact);
		}
		/// <summary>
		/// Contains, IndexOf and Remove compare by reference, since UntrustedContactDescription
		/// does not override Equals, so two descriptions with the same Id are different entries.
		/// </summary>
		public bool Contains(UntrustedContactDescription contact)
		{
			return InnerList.Contains(contact);
		}
		public void CopyTo(UntrustedContactDescription[] array, int index)
		{
			InnerList.CopyTo(array, index);
		}
		public void Remove(UntrustedContactDescription contact)
		{
			InnerList.Remove(contact);
		}
		public UntrustedContactDescription this [int index]
		{
			get { return (UntrustedContactDescription)InnerList[index]; }
			set { InnerList[index] = value; }
		}
	}
}
