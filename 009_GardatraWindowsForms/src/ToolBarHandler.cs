/*
 * Extender provider that gives each toolbar button a Function property naming a MenuItem, and runs
 * that item's PerformClick when the button is clicked. One table maps buttons to menu items and
 * another counts mapped buttons per toolbar, so each toolbar's ButtonClick is hooked once and
 * unhooked when its count drops to zero.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;

namespace Gardatra.Windows.Forms
{
	[ProvideProperty("Function", typeof(Component))]
	public class ToolBarHandler : Component, IExtenderProvider
	{
		#region Data Members

		private Hashtable dictionnary = new Hashtable();
		/// <summary>
		/// Example: mapping two buttons of one toolbar stores 2 and one handler; clearing one
		/// leaves 1, clearing the other removes the entry and the handler.
		/// </summary>
		private Hashtable toolbars	  = new Hashtable();

		#endregion

		#region Constructeurs

		public ToolBarHandler()
		{
		}

		public ToolBarHandler(IContainer container)
		{
			if(container != null)
			{
				container.Add(this);
			}
		}

		#endregion

		#region Methods

		public void SetFunction(Component component, MenuItem handler)
		{
			ToolBarButton button = (ToolBarButton) component;
			// The toolbar is read from the button's Parent at call time, so counting follows
			// whichever toolbar holds it then.
			ToolBar toolbar = button.Parent;
			
			if(handler != null)
			{
				if(!dictionnary.Contains(component))
				{		
					if(!toolbars.Contains(toolbar))
					{
						toolbars.Add(toolbar, 1);
						toolbar.ButtonClick += new ToolBarButtonClickEventHandler(toolbar_ButtonClick);
					}
					else
					{
						toolbars[toolbar] = 1 + (int) toolbars[toolbar];
					}
					dictionnary.Add(component, handler);
				}
				else
				{
					// Remapping only swaps the menu item; the count stays.
					dictionnary[component] = handler;
				}

			}
			else
			{
				if(dictionnary.Contains(component))
				{
					dictionnary.Remove(component);
				
					if(toolbars.Contains(toolbar))
					{
						int counter = (int) toolbars[toolbar] - 1;
						
						if(counter == 0)
						{
							toolbars.Remove(toolbar);
							toolbar.ButtonClick -= new ToolBarButtonClickEventHandler(toolbar_ButtonClick);
						}
						else
						{
							toolbars[toolbar] = counter;
						}
					}

				}
			}
		}

		public MenuItem GetFunction(Component component)
		{
			return (MenuItem) dictionnary[component];
		}

		#region IExtenderProvider implementation

		bool IExtenderProvider.CanExtend(object extendee)
		{
			return extendee is System.Windows.Forms.ToolBarButton;
		}

		#endregion

		private void toolbar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			MenuItem handler = (MenuItem) dictionnary[e.Button];

			if(handler != null)
			{
				handler.PerformClick();
			}		
		}
	
		#endregion
	}
}
