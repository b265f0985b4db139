/*
 * GroupCollection is a read-only, id-keyed list of groups. Only code in the same assembly can
 * change it, through Add, Remove and Clear. The copy constructor copies the elements one by one.
 */
namespace AlmeLor.PhotoSharing.Data {
	using System;
	using Gardatra;
	using Gardatra.Collections;
	
	public class GroupCollection : IdedReadOnlyCollectionBase {

		internal GroupCollection() {
		}

		internal GroupCollection(GroupCollection collection) {
			foreach (Group group in collection) {
				InnerList.Add(group);
			}
		}

		internal void Clear() {
			InnerList.Clear();
		}

		internal void Add(Group group) {
			InnerList.Add(group);
		}

		internal void Remove(Group group) {
			InnerList.Remove(group);
		}

		internal void Remove(Guid id) {
			InnerList.Remove(id);
		}	

		public new Group this[Guid id] {
			get {
				return (Group) InnerList[id];
			}
		}

		/// <summary>
		/// Returns the first group the enumeration yields, or null when the collection is empty.
		/// </summary>
		public Group First {
			get {
				foreach (Group group in this) {
					return group;
				}
				return null;
			}
		}
	}
}
