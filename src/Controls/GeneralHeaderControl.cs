using System.Drawing;
using System.Windows.Forms;

using LordeTo.Binding;
using LordeTo.Properties;
using LordeTo.UI;

namespace LordeTo.Controls
{
	/// <summary>
	/// The icon and the edited object's name, or a note that several objects are edited.
	/// </summary>
	public class GeneralHeaderControl : ControlBase
	{
		private readonly Label labelName = new Label { Name = "labelName", AutoSize = true, Location = new Point(44, 10) };

		public GeneralHeaderControl()
		{
			Controls.Add(new PictureBox { Image = Resources.Lanmedor, Size = new Size(32, 32), Location = new Point(4, 2) });
			Controls.Add(labelName);
		}

		protected override void OnDataChanged(Data data)
		{
			base.OnDataChanged(data);
			if (data == null)
				labelName.Text = "";
			else if (data.Kind == DataKind.Multi)
				labelName.Text = Resources.GeneralHeader_Multiple;
			else
				// The name is the relative name, such as CN=Sales; its value is shown.
				labelName.Text = data.Name?.Substring(data.Name.IndexOf('=') + 1);
		}
	}
}
