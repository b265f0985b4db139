using System.Windows.Forms;
using System.Resources;

using AlmeLor.Client.Forms;

namespace AlmeLor.Client.Wizards
{
	public enum ManageGroupsAction
	{
		/// <summary>
		/// All opens every group page; the others open one action.
		/// </summary>
		All,
		Create,
		Edit,
		Delete,
		/// <summary>
		/// No action: WizardManageGroupControl refuses it.
		/// </summary>
		None,
	}
}
