/*
 * Holds the stored details of one user account and derives the folder names shown for it. Fields
 * are set in the constructors and changed only through the Update and Set methods, apart from the
 * public AuthorConflictHint setter. The two display folder names are built on first read and
 * cached; Update with contact details and the two Set methods clear the cache so the next read
 * rebuilds them. The full folder path is rebuilt on every read by AccountHelper.
 * AccountInfoCollection is a list of accounts looked up by user id that only the assembly can
 * change.
 */
namespace AlmeLor.PhotoSharing.Data {
    using System;
    using System.IO;
    using System.Text;
    using System.Globalization;

    using Gardatra;
    using Gardatra.Collections;
    using Gardatra.AlmeLor;
    using AlmeLor.PhotoSharing.Data.Helpers;

	/// <summary>
	/// Marked serializable, so the cached folder names are serialized along with the other fields.
	/// </summary>
	[ Serializable ]
    public class AccountInfo : IIded {
        /// <summary>
        /// {1:d} prints the conflict hint as a decimal number. For example, nickname "Ann" with
        /// hint 3 gives "AlmeLor - Ann (3)".
        /// </summary>
        private const string AccountDirectoryConflictFormat = "AlmeLor - {0} ({1:d})";
        /// <summary>
        /// Used when the account conflict hint is 0 or 1, giving "AlmeLor - Ann" for nickname
        /// "Ann".
        /// </summary>
        private const string AccountDirectoryFormat = "AlmeLor - {0}";

        private Guid userId;
        private string email;
        private string password;
        private string nickname;

        private string firstName;
        private string lastName;
        private RegionInfo country;

        private int userNumber;

        private UserFlags flags;
        private byte userIconVersion;

        /// <summary>
        /// Hints above 1 add a numbered suffix to the matching folder name; 0 and 1 leave it plain.
        /// </summary>
        private int accountConflictHint;
        private int authorConflictHint;

        private string authorFolderName;
        private string accountFolderName;

        internal AccountInfo( Guid userId, string email, string password, string nickname, string firstName, string lastName, RegionInfo country, int userNumber, UserFlags flags, byte userIconVersion, int accountConflictHint, int authorConflictHint ) {
            this.userId = userId;
            this.email = email;
            this.password = password;
            this.nickname = nickname;
            this.firstName = firstName;
            this.lastName = lastName;
            this.country = country;
            this.userNumber = userNumber;
            this.flags = flags;
            this.userIconVersion = userIconVersion;
            this.accountConflictHint = accountConflictHint;
            this.authorConflictHint = authorConflictHint;
        }

        /// <summary>
        /// Converts the country name with new RegionInfo, which throws ArgumentException for a name
        /// it does not recognise; the last argument becomes the author conflict hint.
        /// </summary>
        internal AccountInfo( Guid userId, string email, string password, string nickname, string firstName, string lastName, string country, int userNumber, UserFlags flags, byte userIconVersion, int accountConflictHint, int contactConflictHint ) : this( userId, email, password, nickname, firstName, lastName, new RegionInfo( country ), userNumber, flags, userIconVersion, accountConflictHint, contactConflictHint ) {
        }

        public System.Guid UserId {
            get {
                return this.userId;
            }
        }

        public string Email {
            get {
                return this.email;
            }
        }

        public string Password {
            get {
                return this.password;
            }
        }

        public string Nickname {
            get {
                return this.nickname;
            }
        }

        public string FirstName {
            get {
                return this.firstName;
            }
        }

        public string LastName {
            get {
                return this.lastName;
            }
        }

        public RegionInfo Country {
            get {
                return this.country;
            }
        }

        public int UserNumber {
            get {
                return this.userNumber;
            }
        }

        public UserFlags Flags {
            get {
                return this.flags;
            }
        }

        public byte UserIconVersion {
            get {
                return this.userIconVersion;
            }
        }

        public int AccountConflictHint {
            get {
                return this.accountConflictHint;
            }
        }

        public int AuthorConflictHint {
            get {
                return this.authorConflictHint;
            }
            set {
                this.authorConflictHint = value;
            }
        }

        /// <summary>
        /// Exposes the user id as the IIded id.
        /// </summary>
        Guid IIded.Id {
            get {
                return UserId;
            }
        }

        internal string AccountDisplayFolderName {
            get {
                if( this.accountFolderName == null ) {
                    // Built once and cached until Update or SetAccountConflictHint clears it;
                    // nickname "Ann" with hint 2 gives "AlmeLor - Ann (2)", while hint 1 gives
                    // "AlmeLor - Ann". The nickname goes through GetSafeFileName with "Unknown" as
                    // its second argument.
                    this.accountFolderName = string.Format( CultureInfo.InvariantCulture, ( this.accountConflictHint <= 1 ? AccountDirectoryFormat : AccountDirectoryConflictFormat ), Gardatra.IO.File.GetSafeFileName( this.nickname, "Unknown" ), this.accountConflictHint );
				}
				return this.accountFolderName;
            }
        }

        internal string AuthorDisplayFolderName {
            get {
                if( this.authorFolderName == null ) {
                    // Same caching scheme without the prefix: hint 1 gives "Ann" and hint 3 gives
                    // "Ann (3)". Cleared by Update and SetAuthorConflictHint.
                    this.authorFolderName = string.Format( CultureInfo.InvariantCulture, ( this.AuthorConflictHint <= 1 ? "{0}" : "{0} ({1})" ), Gardatra.IO.File.GetSafeFileName( this.Nickname, "Unknown" ), this.AuthorConflictHint );
				}
				return this.authorFolderName;
            }
        }

        internal string AccountDisplayFolderPath {
            get {
                // 260 is only the starting capacity; the builder grows if AccountHelper appends
                // more.
                StringBuilder builder = new StringBuilder( 260 );

                AccountHelper.BuildAccountDisplayFolderPath( builder, this );

                return builder.ToString();
            }
        }

        /// <summary>
        /// Both cached folder names depend on the nickname, so they are cleared here and rebuilt on
        /// the next read.
        /// </summary>
        internal void Update( ContactInfo contactInfo, UserFlags newFlags ) {
            this.nickname = contactInfo.Nickname;
            this.firstName = contactInfo.FirstName;
            this.lastName = contactInfo.LastName;
            this.country = contactInfo.Country;
            this.flags = newFlags;
            this.userIconVersion = contactInfo.UserIconVersion;
            this.accountFolderName = null;
            this.authorFolderName = null;
        }

        /// <summary>
        /// Email and password feed no cached name, so no cache is cleared.
        /// </summary>
        internal void Update( string newEmail, string newPassword ) {
            this.email = newEmail;
            this.password = newPassword;
        }

        /// <summary>
        /// Clears the cached account folder name so the next read includes the new hint.
        /// </summary>
        internal void SetAccountConflictHint( int value ) {
            this.accountConflictHint = value;
            this.accountFolderName = null;
        }

        internal void SetAuthorConflictHint( int value ) {
            this.authorConflictHint = value;
            this.authorFolderName = null;
        }
    }

    public class AccountInfoCollection : IdedReadOnlyCollectionBase {
        internal AccountInfoCollection() {
        }

        internal void Add( AccountInfo info ) {
            this.InnerList.Add( info );
        }

        internal void Remove( AccountInfo info ) {
            this.InnerList.Remove( info );
        }

        /// <summary>
        /// Looks up the account by user id in the base class's inner list and casts the result to
        /// AccountInfo.
        /// </summary>
        public AccountInfo this[ Guid id ] {
            get {
                return (AccountInfo) this.InnerList[ id ];
            }
        }
    }
}
