using System.Windows.Forms;

using LordeTo.Controls;

namespace LordeTo.UI
{
	/// <summary>
	/// A page of a new-object wizard: a header at the top that shows where the object is created,
	/// and a line for the wizard's summary.
	/// </summary>
	public class WizardPageBase : PropertyPageBase
	{
		public WizardPageBase()
		{
			Header = new WizardHeaderControl { Dock = DockStyle.Top };
			Controls.Add(Header);
		}

		public WizardHeaderControl Header { get; }

		public virtual string SummaryInfo => null;

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			// Docked first, so the page's own content fills the space below it.
			Header?.SendToBack();
		}
	}

	/// <summary>
	/// A wizard page whose create control gives the summary.
	/// </summary>
	public class WizardCreatePageBase : WizardPageBase
	{
		public new WizardCreateControl CreateControl { get; set; }

		public override string SummaryInfo => CreateControl?.SummaryInfo;
	}
}
