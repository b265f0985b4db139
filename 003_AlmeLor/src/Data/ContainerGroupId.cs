/*
 * Key identifying a group of photo containers by owner id, year and month, with value equality and
 * hashing so it can index hashed collections.
 */
using System;
using Gardatra;
using Gardatra.Collections;
using AlmeLor;
using AlmeLor.PhotoSharing.Data;

namespace AlmeLor.Data
{

	public class ContainerGroupId
	{
		private Guid owner;
		private int  year;
		private int  month;

		public ContainerGroupId(Guid owner, int year, int month)
		{
			this.owner = owner;
			this.year  = year;
			this.month = month;
		}

		public ContainerGroupId(IAuthor author, DateTime date)
		{
			// A null author maps to Guid.Empty.
			if (author != null)
				this.owner = author.Id;
			else
				this.owner = Guid.Empty;
			this.year  = date.Year;
			this.month = date.Month;
		}

		/// <summary>
		/// Month stays 0 here, so a whole-year key never equals a month key, whose month from a
		/// DateTime is 1 to 12.
		/// </summary>
		public ContainerGroupId(IAuthor author, int year)
		{
			if (author != null)
				this.owner = author.Id;
			else
				this.owner = Guid.Empty;
			this.year = year;
		}

		public override bool Equals(object obj)
		{
			ContainerGroupId o = obj as ContainerGroupId;

			if (o == null)
				return false;

			return GuidUtility.Equals(o.owner, owner) && o.year == year && o.month == month;
		}

		public override int GetHashCode()
		{
			return owner.GetHashCode() ^ year.GetHashCode() ^ month.GetHashCode();
		}

		public Guid Owner {get{return owner;}}
		public int  Year  {get{return year;}}
		public int  Month {get{return month;}}
	}
}
