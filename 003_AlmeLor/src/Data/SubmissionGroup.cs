/*
 * Represents submissions grouped under one time range and an optional author. Storage comes from
 * the PhotoContainerCollection base. Validation lets only Submission values into the group, and
 * Authors falls back to collecting authors from the members when no single author is set.
 */
using System;
using System.Collections;

using Gardatra;
using Gardatra.Collections;
using AlmeLor.PhotoSharing.Data;

namespace AlmeLor.Data {
    public class SubmissionGroup : PhotoContainerCollection, IPhotoContainerGroup {
        private TimeRange date;
        private IAuthor author;

        public SubmissionGroup(TimeRange date, IAuthor author) {
            this.date = date;
            this.author = author;
        }

        #region IPhotoContainerGroup Members

        public TimeRange Date {
            get {
                return date;
            }
        }

        public IAuthor Owner {
            get {
                return author;
            }
        }
        /// <summary>
        /// A fixed author wins. Otherwise the distinct authors are collected through the internal
        /// AddAuthors pass, in first-seen order.
        /// </summary>
        public IAuthor[] Authors {
            get {
                if (author != null) return new IAuthor[] { author };

                ArrayList authorList = new ArrayList();
                ((IInternalPhotoContainerGroup)this).AddAuthors(authorList);
                IAuthor[] authors = new IAuthor[authorList.Count];
                authorList.CopyTo(authors);
                return authors;
            }
        }
        #endregion

        /// <summary>
        /// Runs on each value the base collection validates, and throws ArgumentException for
        /// anything that is not a Submission.
        /// </summary>
        protected override void OnValidate(IIded value) {
            if (!(value is Submission)) throw new ArgumentException();
        }
    }
}
