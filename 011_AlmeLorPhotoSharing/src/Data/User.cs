/*
 * Represents the signed-in user as an author. Identity fields are read live from the wrapped
 * AccountInfo, while status and the editable submission collection are held here. Methods hand out
 * helpers and new controllers for editing the account, and IsSame compares the user against a
 * ContactInfo to detect changes.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Text;

using Gardatra;
using Gardatra.Collections;
using Gardatra.AlmeLor;

using AlmeLor.PhotoSharing.Data.Helpers;
using AlmeLor.PhotoSharing.Data.Controllers;
using AlmeLor.PhotoSharing.Data.Collections;

namespace AlmeLor.PhotoSharing.Data
{
	public class User : IAuthor, IIded
	{
		internal User(AccountInfo accountInfo)
		{
			// A null AccountInfo is rejected up front because most properties forward to it.
			if (accountInfo == null)
			{
				throw new ArgumentNullException("accountInfo");
			}

			this.accountInfo = accountInfo;
		}

		public ContactStatus Status
		{
			get { return this.status; }
		}
		
		Guid IIded.Id
		{
			get { return this.UserId; }
		}

		public Guid UserId
		{
			get { return this.accountInfo.UserId; }
		}

		public string Nickname
		{
			get { return this.accountInfo.Nickname; }
		}

		public string FirstName
		{
			get { return this.accountInfo.FirstName; }
		}

		public string LastName
		{
			get { return this.accountInfo.LastName; }
		}

		public RegionInfo Country
		{
			get { return this.accountInfo.Country; }
		}

		public int UserNumber
		{
			get { return this.accountInfo.UserNumber; }
		}

		internal byte UserIconVersion
		{
			get { return this.accountInfo.UserIconVersion; }
		}
		
		public UserFlags Flags
		{
			get { return this.accountInfo.Flags; }
		}
		
		public int AccountConflictHint
		{
			get { return this.accountInfo.AccountConflictHint; }
		}

		/// <summary>
		/// Taken from the account's AuthorConflictHint and also returned as IAuthor.ConflictHint.
		/// </summary>
		public int ContactConflictHint
		{
			get { return this.accountInfo.AuthorConflictHint; }
		}

		int IAuthor.ConflictHint
		{
			get { return this.ContactConflictHint; }
		}
		
		/// <summary>
		/// Always the nickname; ToString returns the same text.
		/// </summary>
		public string DisplayName
		{
			get { return this.accountInfo.Nickname; }
		}
		
		public EditableSubmissionCollection Submissions
		{
			get { return this.submissions; }
		}

		/// <summary>
		/// Same instance as Submissions, exposed through the IAuthor interface type.
		/// </summary>
		SubmissionCollection IAuthor.Submissions
		{
			get { return this.submissions; }
		}
		
		public string AccountDisplayFolderPath
		{
			get
			{
				// 260 is only the builder's starting capacity; it grows if the helper appends
				// more.
				StringBuilder filter = new StringBuilder(260);
				AccountHelper.BuildAccountDisplayFolderPath(filter, this.accountInfo);
				return filter.ToString();
			}
		}
		
		public AccountInfo AccountInfo
		{
			get { return this.accountInfo; }
		}

		public string AccountDisplayFolderName
		{
			get { return this.accountInfo.AccountDisplayFolderName; }
		}

		public string AuthorDisplayFolderName
		{
			get { return this.accountInfo.AuthorDisplayFolderName; }
		}
		
		public string AuthorDisplayFolderPath
		{
			get
			{
				StringBuilder filter = new StringBuilder(260);
				ContactHelper.BuildAuthorDisplayFolderPath(filter, this);
				return filter.ToString();
			}
		}

		public bool IsCurrentUser
		{
			// Constant true for every User instance.
			get { return true; }
		}

		public bool IsOnline
		{
			// Online exactly when the application's session state is Connected; status is not
			// consulted.
			get { return Context.Current.SessionState == SessionState.Connected; }
		}

		public Image GetUserIcon()
		{
			return UserIconHelper.GetUserIcon(this.UserId);
		}

		public CameraCollection GetCameras()
		{
			return CameraHelper.GetAuthorCameras(this);
		}

		/// <summary>
		/// Each of these factory methods returns a new controller on every call; only
		/// RemoveCamerasController receives this user.
		/// </summary>
		public EditSubmissionController CreateSubmission(EditSubmissionOptions options)
		{
			return new EditSubmissionController(options);
		}

		public EditPasswordController EditPassword()
		{
			return new EditPasswordController();
		}

		public EditEmailController EditEmail()
		{
			return new EditEmailController();
		}

		public UserIconController EditUserIcon()
		{
			return new UserIconController();
		}

		public EditProfileController EditProfile()
		{
			return new EditProfileController();
		}

		public RemoveCamerasController RemoveCameras()
		{
			return new RemoveCamerasController(this);
		}

		public VisibilitySummary GetSubmissionSummary()
		{
			return ContactHelper.GetSubmissionSummary(this);
		}

		public VisibilitySummary GetPhotoSummary()
		{
			return ContactHelper.GetPhotoSummary(this);
		}

		public SortedSubmissionCollection GetSortedSubmissions(bool sortAscending)
		{
			return this.submissions.SortByDate(sortAscending);
		}
		
		public override string ToString()
		{
			return this.DisplayName;
		}
		
		/// <summary>
		/// Compares id, names, number, icon version and country by RegionInfo.Name, so two
		/// RegionInfo objects for the same region match; Flags are compared only by the
		/// two-argument overload.
		/// </summary>
		internal bool IsSame(ContactInfo userInfo)
		{
			return this.UserId == userInfo.UserId
				&& this.Nickname == userInfo.Nickname
				&& this.FirstName == userInfo.FirstName
				&& this.LastName == userInfo.LastName
				&& this.Country.Name == userInfo.Country.Name
				&& this.UserNumber == userInfo.UserNumber
				&& this.UserIconVersion == userInfo.UserIconVersion;
		}

		internal bool IsSame(ContactInfo userInfo, UserFlags flags)
		{
			return this.IsSame(userInfo)
				&& this.Flags == flags;
		}
		
		internal void SetStatus(ContactStatus value)
		{
			this.status = value;
		}
		
		public string UserIconPath
		{
			get { return UserIconHelper.GetUserIconPath(this.UserId); }
		}

		private AccountInfo accountInfo;
		/// <summary>
		/// Starts with Application and Firewalled set until SetStatus replaces the whole value.
		/// </summary>
		private ContactStatus status = ContactStatus.Application | ContactStatus.Firewalled;

		/// <summary>
		/// Created empty with the user and never replaced, so callers always see the same
		/// collection.
		/// </summary>
		private EditableSubmissionCollection submissions = new EditableSubmissionCollection();
	}
}
