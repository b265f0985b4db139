/*
 * A public base Component, hidden from the property browser and allowed in toolboxes filtered to
 * "Component", that the Designer attribute pairs with a root designer in another assembly.
 */
using System.ComponentModel;
using System.ComponentModel.Design;

using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Gardatra.Windows.Forms {
	[
		ToolboxItemFilter(
			"Component",
			ToolboxItemFilterType.Allow
		),
		Designer(
			"Gardatra.Windows.Forms.Design.UserComponentDocumentDesigner,Gardatra.Windows.Forms.Design,PublicKeyToken=64b7625015fdb012", 
			typeof(IRootDesigner)
		),
		Browsable(false)
	]
	public class UserComponent : Component  {

		#region Constructors
		public UserComponent() {}
		#endregion
	}
}
