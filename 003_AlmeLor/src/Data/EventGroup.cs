/*
 * Collection of events sharing a time range and an optional owner, exposed as a photo container
 * group.
 */
using System;
using System.Collections;
using Gardatra;
using AlmeLor;
using AlmeLor.PhotoSharing.Data;

namespace AlmeLor.Data
{

	public class EventGroup : PhotoContainerCollection, IPhotoContainerGroup
	{
		#region Constructors

		public EventGroup(TimeRange date, IAuthor author)
		{
			this.date   = date;
			this.author = author;
		}

		#endregion



		#region Public Properties

		private TimeRange date;
		public TimeRange Date
			{get{return date;}}

		private IAuthor author;
		public IAuthor Owner
			{get{return author;}}
		public IAuthor[] Authors
		{
			get
			{
				// With an owner set, that owner is the only author; otherwise the distinct authors
				// of all contained submissions are gathered.
				if (author != null)
					return new IAuthor[]{author};

				ArrayList list = new ArrayList();
				((IInternalPhotoContainerGroup)this).AddAuthors(list);
				IAuthor[] authors = new IAuthor[list.Count];
				list.CopyTo(authors);
				return authors;
			}
		}


		/// <summary>
		/// Rejects any value that is not an Event by throwing ArgumentException.
		/// </summary>
		protected override void OnValidate(Gardatra.Collections.IIded value)
		{
			if (!(value is Event))
				throw new ArgumentException();
		}
		#endregion
	}
}
