using System.Windows.Forms;

using LordeTo.Binding;
using LordeTo.Controls;
using LordeTo.UI;

namespace LordeTo.PropertyPages
{
	/// <summary>
	/// A computer's Lanmedor server settings.
	/// </summary>
	public class ServerPropertyPage : PropertyPageBase
	{
		public ServerPropertyPage()
		{
			Controls.Add(new ServerGeneralControl { Dock = DockStyle.Fill });
		}
	}

	/// <summary>
	/// The server settings of a new computer, starting from the defaults.
	/// </summary>
	public class ServerWizardPage : WizardPageBase
	{
		private readonly ServerGeneralControl serverGeneralControl = new ServerGeneralControl { Dock = DockStyle.Fill };

		public ServerWizardPage()
		{
			Controls.Add(serverGeneralControl);
		}

		protected override void OnDataChanged(Data data)
		{
			base.OnDataChanged(data);
			serverGeneralControl.InitializeDefaults(data);
		}
	}
}
