/*
 * Keeps the set of entities granted access to an item: a flag for everyone, plus group and
 * identity collections that are created on first add and set back to null once a removal empties
 * them, so null means none. AddEntity and RemoveEntity sort each entity by its runtime type into
 * one of these three places. The query methods search to different depths: IsGranted matches ids
 * directly, IsIdentityGranted also searches the members of granted groups through GroupHelper, and
 * IsEntityGranted picks between them. GetGrantedEntities and GetSummary flatten the state in the
 * order everyone, groups, identities.
 */
namespace AlmeLor.PhotoSharing.Data {
    using System;

	using Gardatra.Collections;
    using Gardatra.AlmeLor;
    using AlmeLor.PhotoSharing.Data.Helpers;
    
    public class AccessRights {
        private bool isEveryoneGranted;
        /// <summary>
        /// Null whenever no identity is granted; every reader checks for null before use.
        /// </summary>
        private TrustedIdentityCollection grantedIdentities = null;
        private GroupCollection grantedGroups = null;

        internal AccessRights() {
		}

        /// <summary>
        /// Any entity that is neither the everyone entity nor a Group is cast to ITrustedIdentity,
        /// so an entity of another kind throws InvalidCastException here.
        /// </summary>
        internal void AddEntity( ITrustedEntity entity ) {
            if( entity is EveryoneEntity ) {
                this.isEveryoneGranted = true;
            } else if( entity is Group ) {
                if( this.grantedGroups == null ) {
                    this.grantedGroups = new GroupCollection();
                }
                this.grantedGroups.Add( (Group) entity );
            } else {
                if( this.grantedIdentities == null ) {
                    this.grantedIdentities = new TrustedIdentityCollection();
                }
                this.grantedIdentities.Add( (ITrustedIdentity) entity );
            }
        }

        internal void RemoveEntity( ITrustedEntity entity ) {
            if( entity is EveryoneEntity ) {
                this.isEveryoneGranted = false;
            } else if( entity is Group ) {
                if( this.grantedGroups != null ) {
                    this.grantedGroups.Remove( (Group) entity );
                    // Dropping the emptied collection keeps the rule that null, not an empty
                    // collection, stands for no grants.
                    if( this.grantedGroups.Count == 0 ) {
                        this.grantedGroups = null;
                    }
                }
            } else if( this.grantedIdentities != null ) {
                this.grantedIdentities.Remove( (ITrustedIdentity) entity );
                if( this.grantedIdentities.Count == 0 ) {
                    this.grantedIdentities = null;
                }
            }
        }

        internal TrustedEntityCollection GetGrantedEntities() {
            TrustedEntityCollection grantedEntities = new TrustedEntityCollection();

            if( this.isEveryoneGranted ) {
                // The flag stores no entity, so the everyone entity is fetched from the current
                // session's contact list on each call.
                grantedEntities.Add( Context.Current.Session.ContactList.Everyone );
            }

            if( this.grantedGroups != null ) {
                grantedEntities.AddRange( this.grantedGroups );
            }

            if( this.grantedIdentities != null ) {
                grantedEntities.AddRange( this.grantedIdentities );
            }

            return grantedEntities;
        }

        internal void GrantEveryone() {
            this.isEveryoneGranted = true;
        }

        internal void DenyEveryone() {
            this.isEveryoneGranted = false;
        }

        public bool IsGranted( ITrustedEntity entity ) {
            // The everyone flag only answers a query about the everyone entity itself; other
            // entities need a direct id match below, and a member of a granted group is not found
            // by this method.
            if( this.isEveryoneGranted && entity is EveryoneEntity ) {
                return true;
            }
            if( this.grantedGroups != null && this.grantedGroups.Contains( entity.Id ) ) {
                return true;
            }
            return this.grantedIdentities != null && this.grantedIdentities.Contains( entity.Id );
        }

        public bool IsEntityGranted( ITrustedEntity entity ) {
            // With everyone granted, any entity passes; otherwise identities get the
            // group-expanding check, and groups or the everyone entity get the direct id check.
            if( this.isEveryoneGranted ) {
                return true;
            } else if( entity is ITrustedIdentity ) {
                return this.IsIdentityGranted( (ITrustedIdentity) entity );
            } else {
                return this.IsGranted( entity );
            }
        }

        public bool IsIdentityGranted( ITrustedIdentity identity ) {
            if( this.isEveryoneGranted ) {
                return true;
            }
            if( this.grantedIdentities != null && this.grantedIdentities.Contains( identity ) ) {
                return true;
            }
            if( this.grantedGroups != null ) {
                // Walks the granted groups until one contains the identity; with three granted
                // groups and the identity only in the last, all three are checked.
                foreach( Group group in this.grantedGroups ) {
                    if( GroupHelper.Contains( group, identity ) ) {
                        return true;
                    }
                }
            }
            return false;
        }

        public string[] GetSummary() {
            // A grant to everyone hides the individual grants, so the summary is then the single
            // localized everyone label.
            if( this.isEveryoneGranted ) {
                return new string[] { Messages.Message[ ResEveryoneEntity.DisplayName ] };
            }

            // Sized to the group count plus the identity count and filled groups first; two groups
            // and one identity give three labels, and no grants give an empty array.
            string[] labels = new string[ ( this.grantedGroups != null ? this.grantedGroups.Count : 0 ) + ( this.grantedIdentities != null ? this.grantedIdentities.Count : 0 ) ];

            int i = 0;
            if( this.grantedGroups != null ) {
                foreach(Group group in this.grantedGroups ) {
                    labels[i++] = group.Name;
                }
            }
            if( this.grantedIdentities != null ) {
                foreach(ITrustedIdentity identity in this.grantedIdentities ) {
                    labels[i++] = identity.DisplayName;
                }
            }

            return labels;
        }

        public bool IsEveryoneGranted {
            get {
                return this.isEveryoneGranted;
            }
        }

        public bool ContainsGroup( Group group ) {
            if( this.grantedGroups == null ) {
                return false;
            }

            return this.grantedGroups.Contains( group );
        }

        public bool ContainsIdentity( ITrustedIdentity identity ) {
            if( this.grantedIdentities == null ) {
                return false;
            }

            return this.grantedIdentities.Contains( identity );
        }

        /// <summary>
        /// Resets to the same state as a newly constructed instance.
        /// </summary>
        internal void Clear() {
            this.isEveryoneGranted = false;
            this.grantedGroups = null;
            this.grantedIdentities = null;
        }
    }
}
