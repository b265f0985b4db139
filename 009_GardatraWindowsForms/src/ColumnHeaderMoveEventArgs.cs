using System;
using System.Windows.Forms;

namespace Gardatra.Windows.Forms {
	/// <summary>
	/// Holds the data for the <see cref="ExplorerListView.ColumnHeaderMoving"/> event.
	/// The canceling property signifies if the column headers should be moved.
	/// </summary>
	public class ColumnHeaderMoveEventArgs : EventArgs {
		/// <summary>
		/// Constructs a new instance of this class.
		/// </summary>
		public ColumnHeaderMoveEventArgs(ColumnHeader columnHeader, MouseButtons mouseButtons)
		{
			// The header and buttons are fixed at construction. Only Cancel can change.
			this.columnHeader = columnHeader;
			this.mouseButtons = mouseButtons;
		}

		/// <summary>
		/// Gets the column header instance that is being moved.
		/// </summary>
		public ColumnHeader ColumnHeader {
			get { return columnHeader; }
		}

		/// <summary>
		/// Gets or sets a value indicating if the event have been canceled.
		/// </summary>
		public bool Cancel {
			get { return cancel; }
			set { cancel = value; }
		}

		/// <summary>
		/// Gets which mouse buttons are pressed down during the event.
		/// </summary>
		public MouseButtons MouseButtons {
			get { return mouseButtons; }
		}

		#region Private fields
		ColumnHeader columnHeader;
		MouseButtons mouseButtons;
		/// <summary>
		/// Starts false. A handler sets it to true to keep the column headers where they are.
		/// </summary>
		bool cancel;
		#endregion
	}	
}
