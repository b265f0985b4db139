/*
 * Event argument types for picture items: a plain item carrier, painting arguments that add an
 * item, a paint bag or both to PaintEventArgs, and a tooltip request whose text starts empty and
 * can be set by a handler. The mouse arguments carry positions relative to both the control and
 * the item.
 */
namespace Gardatra.Windows.Forms {
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	#region ViewItemEvents
	public class PictureViewItemEventArgs : EventArgs {
		private PictureViewItem item;
		
		public PictureViewItemEventArgs(PictureViewItem item) {
			this.item = item;
		}
		
		public PictureViewItem Item { 
			get { return item; }
		}
	}

	public class PictureViewItemPaintEventArgs : PaintEventArgs {
		private PictureViewItem item;

		public PictureViewItemPaintEventArgs(Graphics graphics, Rectangle rectangle, PictureViewItem item) : base(graphics, rectangle) {
			this.item = item;
		}
	
		public PictureViewItem Item { 
			get { return item; }
		}
	}
	#endregion

	#region PictureView/Item PaintBag Events

	public class PictureViewPaintBagEventArgs : PaintEventArgs {
		private PictureViewPaintBag bag;

		public PictureViewPaintBagEventArgs(Graphics graphics, Rectangle rectangle, PictureViewPaintBag bag) : base(graphics, rectangle) {
			this.bag = bag;
		}

		public PictureViewPaintBag Bag {
			get { return bag; }
		}
	}

	public class PictureViewItemPaintBagEventArgs : PictureViewPaintBagEventArgs {
		private PictureViewItem item;

		public PictureViewItemPaintBagEventArgs(Graphics graphics, Rectangle rectangle, PictureViewPaintBag bag, PictureViewItem item) : base(graphics, rectangle, bag) {
			this.item = item;
		}

		public PictureViewItem Item {
			get { return item; }
		}
	}
	#endregion

	#region ViewItemTooltip
	public class PictureViewItemTooltipEventArgs : PictureViewItemEventArgs {
		private string tooltipText = "";

		public PictureViewItemTooltipEventArgs(PictureViewItem item) : base(item){
		}

		public string TooltipText {
			get { return tooltipText; }
			set { tooltipText = value; }
		}
	}
	#endregion

	#region ViewItemMouseEvent
	public class PictureViewItemMouseEventArgs : PictureViewItemEventArgs {
		private Point controlPos;
		private MouseButtons button;
		private Point itemPos;

		/// <summary>
		/// Takes both positions as given, with no check that they agree.
		/// </summary>
		public PictureViewItemMouseEventArgs(PictureViewItem item, Point controlPos, Point itemPos, MouseButtons button) : base(item) {
			this.itemPos = itemPos;
			this.controlPos = controlPos;
			this.button = button;
		}

		public PictureViewItemMouseEventArgs(PictureViewItem item, Point controlPos, MouseButtons button) : base(item) {

			itemPos = controlPos;
			// Derives the item-relative position by subtracting the item rectangle's origin:
			// control point (130,80) with an item rectangle at (100,50) gives (30,30). The item
			// must belong to a view, since its PictureView is dereferenced.
			Rectangle rc = item.PictureView.GetItemRectangle(item.Index);

			itemPos.Offset(-rc.X, -rc.Y);

			this.controlPos = controlPos;
			this.button = button;
		}

		public Point ItemPosition {
			get { return itemPos; }
		}

		public Point ContainerPosition {
			get { return controlPos; }
		}

		public MouseButtons Button {
			get { return button; }
		}
	}
	#endregion
}
