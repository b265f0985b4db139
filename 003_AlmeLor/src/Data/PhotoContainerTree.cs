/*
 * Models a tree of photo containers for one time range and an optional owner, held in a hashtable
 * whose values are child groups or single containers. Most queries walk the direct children and
 * treat each one in one of two ways. A single container answers for itself, while a nested group
 * recurses into its own children. Visibility, seen state, load state, counts and summaries are all
 * combined this way. GetSortedPhotoContainers flattens the children into one sorted list, and the
 * ICollection and IEnumerable members expose the children's values.
 */
using System;
using System.Collections;
using Gardatra;

using AlmeLor.PhotoSharing.Data;
using PhotoLoadState = AlmeLor.PhotoSharing.Data.LoadState;

namespace AlmeLor.Data {
    public class PhotoContainerTree : IPhotoContainerGroup, IInternalPhotoContainerGroup {
        private IAuthor author;
        /// <summary>
        /// Keyed by the child itself, so each key maps to itself; the child's hash and equality
        /// decide what counts as a duplicate.
        /// </summary>
        private Hashtable containers = new Hashtable();
        private TimeRange date = TimeRange.Empty;

        public PhotoContainerTree(TimeRange range, IAuthor author) {
            this.date = range;
            this.author = author;
        }

        /// <summary>
        /// Exposed to derived and assembly code, so values other than the groups added by Add may
        /// appear; every walk below tests for both container and group and skips values that are
        /// neither.
        /// </summary>
        protected internal Hashtable Containers {
            get {
                return containers;
            }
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
        /// With an owner set, the answer is just that owner. Otherwise the authors are gathered
        /// from the whole subtree with duplicates removed, in first-seen order.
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

        /// <summary>
        /// True as soon as any direct container or nested group is visible, so an empty tree is not
        /// visible.
        /// </summary>
        public bool Visible {
            get {
                foreach (object inner in Containers.Values) {
                    IPhotoContainer container = inner as IPhotoContainer;
                    IPhotoContainerGroup group = inner as IPhotoContainerGroup;
                    if (container != null && container.Visible) return true;
                    if (group != null && group.Visible) return true;
                }

                return false;
            }
        }

        /// <summary>
        /// The reverse of Visible: one unseen child makes the tree unseen, and an empty tree counts
        /// as seen.
        /// </summary>
        public bool Seen {
            get {
                foreach (object inner in Containers.Values) {
                    IPhotoContainer container = inner as IPhotoContainer;
                    IPhotoContainerGroup group = inner as IPhotoContainerGroup;
                    if (container != null && !container.Seen) return false;
                    if (group != null && !group.Seen) return false;
                }

                return true;
            }
        }

        /// <summary>
        /// A submission qualifies only if it is by someone other than the current user, has a
        /// masked load state of exactly Loaded, and is not yet seen.
        /// </summary>
        public bool MarkableAsSeen {
            get {
                foreach (object inner in Containers.Values) {
                    Submission submission = inner as Submission;
                    Event ev = inner as Event;
                    IPhotoContainerGroup group = inner as IPhotoContainerGroup;
                    if (submission != null && !submission.Author.IsCurrentUser &&
                        ((submission.LoadState & PhotoLoadState.LoadStateMask) == PhotoLoadState.Loaded) && !submission.Seen)
                        return true;
                    // An event is judged only through its own submissions under the same rule. The
                    // continue stops it from also being tested as a group.
                    if (ev != null) {
                        foreach (Submission eventSubmission in ev.Submissions) {
                            if (!eventSubmission.Author.IsCurrentUser &&
                                ((eventSubmission.LoadState & PhotoLoadState.LoadStateMask) == PhotoLoadState.Loaded) && !eventSubmission.Seen)
                                return true;
                        }
                        continue;
                    }
                    if (group != null && group.MarkableAsSeen) return true;
                }

                return false;
            }
        }

        /// <summary>
        /// True if any single container has begun loading (its masked state is not None), or if any
        /// nested group reports Loaded.
        /// </summary>
        public bool Loaded {
            get {
                foreach (object inner in Containers.Values) {
                    IPhotoContainer container = inner as IPhotoContainer;
                    IPhotoContainerGroup group = inner as IPhotoContainerGroup;
                    if (container != null && (container.LoadState & PhotoLoadState.LoadStateMask) != PhotoLoadState.None) return true;
                    if (group != null && group.Loaded) return true;
                }

                return false;
            }
        }

        /// <summary>
        /// A value that is both a container and a group is summed only as a container; values that
        /// are neither add nothing.
        /// </summary>
        public int PhotoCount {
            get {
                int total = 0;
                foreach (object inner in containers.Values) {
                    IPhotoContainer container = inner as IPhotoContainer;
                    IPhotoContainerGroup group = inner as IPhotoContainerGroup;
                    if (container != null) {
                        total += container.PhotoCount;
                    }
                    else if (group != null) {
                        total += group.PhotoCount;
                    }
                }

                return total;
            }
        }

        /// <summary>
        /// Each single container counts as one event, whatever photos it holds, and nested groups
        /// add their own event counts. For example, two containers plus a group reporting 3 gives
        /// 5.
        /// </summary>
        public int EventCount {
            get {
                int total = 0;
                foreach (object inner in containers.Values) {
                    IPhotoContainer container = inner as IPhotoContainer;
                    IPhotoContainerGroup group = inner as IPhotoContainerGroup;
                    if (container != null) {
                        total++;
                    }
                    else if (group != null) {
                        total += group.EventCount;
                    }
                }

                return total;
            }
        }

        /// <summary>
        /// True when either the photo's submission or its event is found anywhere in the tree.
        /// </summary>
        public bool Contains(Photo photo) {
            return Contains(photo.Submission) || Contains(photo.Event);
        }

        /// <summary>
        /// Matches by reference against the direct containers, then asks each nested group to
        /// search its own subtree.
        /// </summary>
        public bool Contains(IPhotoContainer container) {
            foreach (object inner in Containers.Values) {
                IPhotoContainer innerContainer = inner as IPhotoContainer;
                IPhotoContainerGroup group = inner as IPhotoContainerGroup;
                if (innerContainer == container) return true;
                if (group != null && group.Contains(container)) return true;
            }

            return false;
        }

        #endregion

        #region IInternalPhotoContainerGroup Members

        /// <summary>
        /// Groups are handled first and recurse, then events add each submission's author, then
        /// plain submissions add their author. ArrayList.Contains uses Equals, so an author reached
        /// through several paths is listed once.
        /// </summary>
        void IInternalPhotoContainerGroup.AddAuthors(ArrayList authorList) {
            foreach (object inner in Containers.Values) {
                Submission submission = inner as Submission;
                Event ev = inner as Event;
                IInternalPhotoContainerGroup group = inner as IInternalPhotoContainerGroup;
                if (group != null) {
                    group.AddAuthors(authorList);
                }
                else if (ev != null) {
                    foreach (Submission eventSubmission in ev.Submissions) {
                        if (!authorList.Contains(eventSubmission.Author)) {
                            authorList.Add(eventSubmission.Author);
                        }
                    }
                }
                else if (submission != null && !authorList.Contains(submission.Author)) {
                    authorList.Add(submission.Author);
                }
            }
        }

        #endregion

        /// <summary>
        /// Hashtable.Add throws ArgumentException if the same group is already present.
        /// </summary>
        public void Add(IPhotoContainerGroup photoContainerGroup) {
            containers.Add(photoContainerGroup, photoContainerGroup);
        }

        public void Remove(IPhotoContainerGroup photoContainerGroup) {
            containers.Remove(photoContainerGroup);
        }

        /// <summary>
        /// Checks only the direct children, unlike the container overload of Contains, which
        /// searches the whole subtree.
        /// </summary>
        public bool Contains(IPhotoContainerGroup photoContainerGroup) {
            return containers.Contains(photoContainerGroup);
        }

        /// <summary>
        /// Totals are summed across children, and a value that is neither container nor group adds
        /// an empty summary.
        /// </summary>
        public VisibilitySummary GetPhotoSummary() {
            int total = 0;
            int visible = 0;
            foreach (object inner in containers.Values) {
                IPhotoContainer container = inner as IPhotoContainer;
                IPhotoContainerGroup group = inner as IPhotoContainerGroup;
                VisibilitySummary summary;
                if (container != null) {
                    summary = container.GetPhotoSummary();
                }
                else if (group != null) {
                    summary = group.GetPhotoSummary();
                }
                else {
                    summary = VisibilitySummary.Empty;
                }

                total += summary.TotalCount;
                visible += summary.VisibleCount;
            }

            return new VisibilitySummary(total, visible);
        }

        /// <summary>
        /// Each direct container adds one to the total and one to the visible count if it is
        /// visible; nested groups add their own container summaries.
        /// </summary>
        public VisibilitySummary GetPhotoContainerSummary() {
            int total = 0;
            int visible = 0;
            foreach (object inner in containers.Values) {
                IPhotoContainer container = inner as IPhotoContainer;
                IPhotoContainerGroup group = inner as IPhotoContainerGroup;
                if (container != null) {
                    total++;
                    if (container.Visible) visible++;
                }
                else if (group != null) {
                    VisibilitySummary summary = group.GetPhotoContainerSummary();
                    total += summary.TotalCount;
                    visible += summary.VisibleCount;
                }
            }

            return new VisibilitySummary(total, visible);
        }

        /// <summary>
        /// Direct containers are taken as they are. For a nested group, only the containers its
        /// enumerator yields directly are taken, so groups two levels down add nothing.
        /// </summary>
        public SortedPhotoContainerCollection GetSortedPhotoContainers(bool sortAscending) {
            ArrayList containerList = new ArrayList();
            foreach (object inner in containers.Values) {
                IPhotoContainer photoContainer = inner as IPhotoContainer;
                IPhotoContainerGroup photoContainerGroup = inner as IPhotoContainerGroup;
                if (photoContainer != null) {
                    containerList.Add(inner);
                }
                else if (photoContainerGroup != null) {
                    foreach (object photoGroupInner in photoContainerGroup) {
                        IPhotoContainer photoGroupContainer = photoGroupInner as IPhotoContainer;
                        if (photoGroupContainer != null) containerList.Add(photoGroupContainer);
                    }
                }
            }

            // Hashtable enumeration order is unspecified, so this sort is what gives the result a
            // stable order.
            containerList.Sort(new PhotoContainerCollection.PhotoContainerComparer(sortAscending));
            return new SortedPhotoContainerCollection(containerList);
        }

        #region ICollection Members

        public bool IsSynchronized {
            get {
                return containers.IsSynchronized;
            }
        }

        public int Count {
            get {
                return containers.Count;
            }
        }

        /// <summary>
        /// Hashtable.CopyTo writes DictionaryEntry pairs, not the child values.
        /// </summary>
        public void CopyTo(Array array, int index) {
            containers.CopyTo(array, index);
        }

        /// <summary>
        /// Copies the child values instead of the pairs; each value must fit the array's element
        /// type.
        /// </summary>
        public void CopyTo(PhotoContainerTree[] array, int index) {
            containers.Values.CopyTo(array, index);
        }

        public object SyncRoot {
            get {
                return containers.SyncRoot;
            }
        }

        #endregion

        #region IEnumerable Members

        /// <summary>
        /// Enumerating the tree yields its children, which is how GetSortedPhotoContainers reads
        /// the containers inside a nested group.
        /// </summary>
        public IEnumerator GetEnumerator() {
            return containers.Values.GetEnumerator();
        }

        #endregion
    }
}
