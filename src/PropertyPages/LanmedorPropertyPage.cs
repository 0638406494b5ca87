/*
 * A page whose only content is a LanmedorGeneralControl filling it.
 */
using System.Windows.Forms;

using LordeTo.Controls;
using LordeTo.UI;

namespace LordeTo.PropertyPages
{
	/// <summary>
	/// A user's Lanmedor account.
	/// </summary>
	public class LanmedorPropertyPage : PropertyPageBase
	{
		public LanmedorPropertyPage()
		{
			Controls.Add(new LanmedorGeneralControl { Dock = DockStyle.Fill });
		}
	}
}
