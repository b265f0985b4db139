using System;
using System.Reflection;
using System.Windows.Forms;
using AlmeLor.Client.Controls.Menus;
using Xunit;

namespace AlmeLor.Client.Controls.Tests
{
	public class ToolBarSizeContextMenuTests
	{
		private static MenuItem Item(ToolBarSizeContextMenu menu, string name)
		{
			return (MenuItem)typeof(ToolBarSizeContextMenu).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(menu);
		}

		/// <summary>
		/// The menu builds its items from its .resx; a click changes only its own group of the
		/// mode and tells the tool bar.
		/// </summary>
		[Fact]
		public void ClickKeepsTheOtherGroupAndRaisesChanged()
		{
			Gardatra.Windows.Forms.Tests.TestDisplay.Ensure();
			ToolBarSizeContextMenu menu = new ToolBarSizeContextMenu(null, ToolBarMode.LargeIcons | ToolBarMode.TextUnder, ToolBarOptions.All);
			typeof(ToolBarSizeContextMenu).GetMethod("InitializeComponent", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, null);
			int raised = 0;
			menu.ToolBarSizeChanged += delegate { raised++; };

			Item(menu, "smallIconMenu").PerformClick();
			Assert.Equal(ToolBarMode.SmallIcons | ToolBarMode.TextUnder, menu.ToolBarMode);
			Item(menu, "noTextMenu").PerformClick();
			Assert.Equal(ToolBarMode.SmallIcons | ToolBarMode.NoText, menu.ToolBarMode);
			Assert.Equal(2, raised);
			Assert.Equal("Small icons", Item(menu, "smallIconMenu").Text);
		}
	}
}
