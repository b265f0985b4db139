/*
 * Holds photo containers in the order they were supplied, as a read-only list with lookups by
 * position or by Id. Membership and position are matched on Id, not on reference.
 */
using System;
using System.Collections;
using Gardatra;

using AlmeLor.PhotoSharing.Data;

namespace AlmeLor.Data {
    public class SortedPhotoContainerCollection : ReadOnlyCollectionBase, IItemThumbnailProviderCollection {
        public SortedPhotoContainerCollection(ICollection collection) {
            // Each item is cast to IPhotoContainer, so a collection holding anything else fails
            // here; no sorting happens in this class.
            foreach (IPhotoContainer container in collection) {
                InnerList.Add(container);
            }
        }

        public IPhotoContainer this[int index] {
            get {
                return (IPhotoContainer)InnerList[index];
            }
        }

        /// <summary>
        /// Linear search by Id that returns null when no container matches.
        /// </summary>
        public IPhotoContainer this[Guid photoContainerId] {
            get {
                foreach (IPhotoContainer container in InnerList) {
                    if (photoContainerId == container.Id) return container;
                }

                return null;
            }
        }

        #region IItemThumbnailProviderCollection Members

        /// <summary>
        /// Two distinct objects with the same Id count as a match.
        /// </summary>
        public bool Contains(IPhotoContainer photoContainer) {
            foreach (IPhotoContainer container in InnerList) {
                if (photoContainer.Id == container.Id) return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the zero-based position of the first container with the same Id, or -1 when none
        /// matches.
        /// </summary>
        public int IndexOf(IPhotoContainer photoContainer) {
            int index = 0;
            foreach (IPhotoContainer container in InnerList) {
                if (photoContainer.Id == container.Id) return index;
                index++;
            }

            return -1;
        }

        #endregion
    }
}
