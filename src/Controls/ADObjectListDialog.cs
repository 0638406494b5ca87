/*
 * A dialog around an ADObjectListControl, with a row for typing a value and OK and Cancel buttons.
 * A typed value goes through the list's AddItems, so blank values and values already listed are
 * not added.
 */
using System.Drawing;
using System.Windows.Forms;

namespace LordeTo.Controls
{
	/// <summary>
	/// Edits a list of directory object references: picked from the directory, or typed in and
	/// added with buttonAdd.
	/// </summary>
	public class ADObjectListDialog : Form
	{
		protected readonly ADObjectListControl list = new ADObjectListControl { Name = "list", Dock = DockStyle.Fill };
		protected readonly Label labelCaption = new Label { Name = "labelCaption", Text = "Name:", AutoSize = true, Anchor = AnchorStyles.Left };
		protected readonly TextBox textBoxValue = new TextBox { Name = "textBoxValue", Dock = DockStyle.Fill };
		protected readonly Button buttonAdd = new Button { Name = "buttonAdd", Text = "Add" };

		public ADObjectListDialog(string title)
		{
			Text = title;
			ClientSize = new Size(360, 260);
			MinimizeBox = MaximizeBox = ShowInTaskbar = false;
			// The middle column takes all the spare width, so the text box stretches between the
			// auto-sized label and the Add button.
			var typed = new TableLayoutPanel { Dock = DockStyle.Bottom, ColumnCount = 3, RowCount = 1, AutoSize = true };
			typed.ColumnStyles.Add(new ColumnStyle());
			typed.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			typed.ColumnStyles.Add(new ColumnStyle());
			typed.Controls.AddRange(new Control[] { labelCaption, textBoxValue, buttonAdd });
			var buttonOK = new Button { Name = "buttonOK", Text = "OK", DialogResult = DialogResult.OK };
			var buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
			buttons.Controls.AddRange(new Control[] { buttonCancel, buttonOK });
			// Docking places the last added control at the outer edge. The buttons therefore sit
			// at the bottom, the typed row above them, and the list fills the rest.
			Controls.Add(list);
			Controls.Add(typed);
			Controls.Add(buttons);
			// Enter presses OK and Escape presses Cancel, and each closes the dialog through its
			// DialogResult.
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;

			buttonAdd.Click += (sender, e) =>
			{
				list.AddItems(new[] { textBoxValue.Text.Trim() });
				// The box is cleared even when nothing was added.
				textBoxValue.Clear();
			};
		}
	}
}
