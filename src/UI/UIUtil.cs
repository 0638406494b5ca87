/*
 * Extension helpers for WinForms: lazy, recursive walks of a control tree that return the root
 * before its descendants, a walk up the parent chain, a width measure for combo box items, and a
 * ListView add that skips text already present.
 */
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using System.Reflection;

namespace LordeTo.UI
{
	public static class UIUtil
	{
		/// <summary>
		/// Doesn't absorb exceptions. An individual control's iterator exception will abort the entire iteration.
		/// </summary>
		public static IEnumerable<T> GetControlsOfType<T>(this Control root)
			where T : Control
		{
			// The root comes first, then each child's subtree in Controls order, giving a
			// depth-first pre-order sequence built lazily as the caller enumerates.
			if (root is T)
				yield return (T)root;
			foreach (Control ctrl in root.Controls)
				foreach (T c in GetControlsOfType<T>(ctrl))
					yield return c;
		}

		/// <summary>
		/// T may be an interface or any class, so this finds controls implementing it.
		/// </summary>
		public static IEnumerable<T> GetControlsWithType<T>(this Control root)
			where T : class
		{
			if (root is T)
				yield return root as T;
			foreach (Control ctrl in root.Controls)
				foreach (T c in GetControlsWithType<T>(ctrl))
					yield return c;
		}

		public static ParentType FindAncestor<ParentType>(this Control root)
			where ParentType : Control
		{
			// The search starts at the parent, so root itself is never returned; null means no
			// ancestor matched.
			for (Control c = root.Parent; c != null; c = c.Parent)
				if (c is ParentType)
					return (ParentType)c;
			return null;
		}

		/// <summary>
		/// Scans all items in a combobox and determines the width for the dropdown portion.
		/// </summary>
		public static int DropDownWidth(this ComboBox comboBox)
		{
			var maxWidth = 0;
			foreach (var obj in comboBox.Items)
			{
				var itemText = obj.ToString();
				// When the item has a property named by DisplayMember, its value replaces the
				// ToString text; otherwise the ToString text is measured.
				if (comboBox.DisplayMember != null)
					if (obj != null)
					{
						var displayProperty = obj.GetType().GetProperty(comboBox.DisplayMember);
						if (displayProperty != null)
							itemText = System.Convert.ToString(displayProperty.GetValue(obj, null));
					}

				var width = TextRenderer.MeasureText(itemText, comboBox.Font).Width;
				if (width > maxWidth)
					maxWidth = width;
			}
			// An empty list gives 0; no padding or scrollbar width is added.
			return maxWidth;
		}

		public static void AddIfNotExists(this ListView.ListViewItemCollection items, string item)
		{
			// Matching compares Text exactly with a linear scan on each call.
			var existing = items.Cast<ListViewItem>().FirstOrDefault(i => i.Text == item);
			if (existing == null)
			{
				items.Add(item);
			}
		}
	}
}
