using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using LordeTo.Properties;

namespace LordeTo.Controls
{
	/// <summary>
	/// Asks for one email address. OK takes only a non-empty address that is not in the list yet
	/// and, when the owner checks uniqueness, not in use in the directory.
	/// </summary>
	public class EmailAddressDialog : Form
	{
		private readonly EmailAddressesControl _owner;
		private readonly string _initial;
		private readonly string[] _existing;
		private readonly TextBox textValue = new TextBox { Name = "textValue", Dock = DockStyle.Top };
		private readonly Label labelError = new Label { Name = "labelError", Dock = DockStyle.Top, ForeColor = Color.Red, AutoSize = true };

		public EmailAddressDialog(EmailAddressesControl owner, string initial, bool isProposal, string[] existing)
		{
			_owner = owner;
			_initial = initial;
			_existing = existing ?? new string[0];

			Text = Resources.EmailAddressDialog_Title;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = ShowInTaskbar = false;
			ClientSize = new Size(320, 100);
			var buttonOK = new Button { Name = "buttonOK", Text = "OK" };
			var buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
			buttons.Controls.AddRange(new Control[] { buttonCancel, buttonOK });
			Controls.Add(labelError);
			Controls.Add(textValue);
			Controls.Add(new Label { Text = Resources.EmailAddressDialog_Caption, Dock = DockStyle.Top, AutoSize = true });
			Controls.Add(buttons);
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
			buttonOK.Click += buttonOK_Click;

			textValue.Text = initial ?? "";
			// A proposed address arrives selected, so typing replaces it.
			if (isProposal)
				Shown += (sender, e) => textValue.SelectAll();
		}

		public string Value => textValue.Text.Trim();

		private void buttonOK_Click(object sender, EventArgs e)
		{
			var error = Validate(Value);
			labelError.Text = error ?? "";
			if (error == null)
				DialogResult = DialogResult.OK;
		}

		private string Validate(string value)
		{
			if (value.Length == 0)
				return Resources.EmailAddressDialog_ErrorEmpty;
			// The address being edited may stay as it is.
			if (!string.Equals(value, _initial, StringComparison.OrdinalIgnoreCase) && _existing.Contains(value, StringComparer.OrdinalIgnoreCase))
				return Resources.EmailAddressDialog_ErrorExists;
			if (_owner != null && _owner.CheckUnique && EmailAddressControlBase.FindUserByEmail(value) != null)
				return Resources.EmailAddressDialog_ErrorDuplicate;
			return null;
		}
	}
}
