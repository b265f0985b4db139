/*
 * GroupEventArgs describes a change to a group: the group, the action taken and the reason. All
 * three are fixed at construction.
 */
namespace AlmeLor.PhotoSharing.Data {
	using System;
	using Gardatra;
	using Gardatra.Collections;

	public class GroupEventArgs {
		private Group					group;
		private ItemAction				action;
		private ChangeReason			reason;

		internal GroupEventArgs(Group group, ItemAction action, ChangeReason reason) {
			this.group = group;
			this.action = action;
			this.reason = reason;
		}

		public Group Group {
			get { return group; }
		}

		public ItemAction Action {
			get { return action; }
		}

		public ChangeReason Reason {
			get { return reason; }
		}
	}
}
