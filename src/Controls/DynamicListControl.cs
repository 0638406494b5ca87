/*
 * Two text boxes bound to the Filter and SearchBase properties. The ControlBase bindings load
 * them, track their dirty state, validate them and write them back.
 */
using System.Windows.Forms;

using LordeTo.Binding;
using LordeTo.UI;

namespace LordeTo.Controls
{
	/// <summary>
	/// The query of a dynamic list: its LDAP filter and the base it searches from.
	/// </summary>
	public class DynamicListControl : ControlBase
	{
		/// <summary>
		/// Only the filter has a validator. Because it is bound with its label, an empty filter
		/// fails validation, while the search base may stay empty.
		/// </summary>
		private static readonly Binding.Property.String PROPERTY_FILTER = new Binding.Property.String("Filter", Validator.NotEmpty);
		private static readonly Binding.Property.String PROPERTY_SEARCH_BASE = new Binding.Property.String("SearchBase");

		public DynamicListControl()
		{
			var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 2 };
			var labelFilter = new Label { Name = "labelFilter", Text = "LDAP filter:", AutoSize = true, Anchor = AnchorStyles.Left };
			var textFilter = new TextBox { Name = "textFilter", Dock = DockStyle.Fill };
			var textSearchBase = new TextBox { Name = "textSearchBase", Dock = DockStyle.Fill };
			// The first column is sized to the labels, and the second takes the remaining width.
			layout.ColumnStyles.Add(new ColumnStyle());
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			layout.Controls.Add(labelFilter, 0, 0);
			layout.Controls.Add(textFilter, 1, 0);
			layout.Controls.Add(new Label { Text = "Search base:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
			layout.Controls.Add(textSearchBase, 1, 1);
			Controls.Add(layout);

			textFilter.Bind(this, PROPERTY_FILTER, labelFilter);
			textSearchBase.Bind(this, PROPERTY_SEARCH_BASE);
		}
	}
}
