/*
 * Represents one feature on a features property page as a three-item drop-down, tracking a loaded
 * state against the user's current choice. Display texts come from resources keyed by category and
 * name, with the raw name as the fallback. Every set of State or InitialState notifies the page,
 * and IsDirty compares the two states. When a custom handler is supplied, the drop-down never
 * stays open, and the handler runs instead of a normal selection.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using LordeTo.UI;
using LordeTo.Properties;

namespace LordeTo.Features
{
	public class Feature
	{
		private readonly PropertyPages.FeaturesPropertyPage _page;
		private FeatureEnabledState? _initialState;
		private FeatureEnabledState? _state;

		public readonly string Category;
		public readonly string Name;

		public readonly string Key;

		public virtual FeatureEnabledState? State
		{
			get { return _state; }
			set
			{
				_state = value;
				UpdateDirty();
			}
		}

		public virtual FeatureEnabledState? InitialState
		{
			get { return _initialState; }
			set
			{
				// Setting the initial state also resets the current state, so the feature is not
				// dirty right afterwards.
				_state = _initialState = value;
				UpdateDirty();
			}
		}

		/// <summary>
		/// Joins the parts into a resource key; for example, category Net and name Proxy give
		/// Feature_Net_Proxy. A missing or empty string falls back to the last part.
		/// </summary>
		private string LookupString(params string[] parts)
		{
			string key = "Feature";
			foreach (var part in parts)
				key += "_" + part;

			var s = Resources.ResourceManager.GetString(key);

			if (!string.IsNullOrEmpty(s))
				return s;

			return parts.Last();
		}

		public Feature(PropertyPages.FeaturesPropertyPage page, string category, string name, string key = null)
		{
			_page = page;
			Category = LookupString(category);
			Name = LookupString(category, name);

			// Without an explicit key, the raw name in lower case is used rather than the
			// looked-up display text.
			Key = key ?? name.ToLower();
		}

		protected void UpdateDirty()
		{
			_page.OnFeatureChanged(this);
		}

		public virtual bool IsDirty
		{
			get { return _state != _initialState; }
		}

		public virtual bool ApplyChanges(Binding.Data data)
		{
			return false;
		}

		public virtual Control CreateControl()
		{
			return CreateControl(null);
		}

		protected Control CreateControl(System.Action customUIHandler)
		{
			var cb = new FeatureEnabler(customUIHandler != null);
			if (customUIHandler != null)
			{
				cb.Tag = customUIHandler;
				cb.DropDown += Control_DropDown;
			}

			// Item 0 stands for no state, and it shows the Conflict text only when the loaded
			// state was a conflict.
			if (_initialState != null && _initialState.Value == FeatureEnabledState.Conflict)
				cb.Items.Add(Resources.Conflict);
			else
				cb.Items.Add("");

			cb.Items.Add(Resources.Enabled);
			cb.Items.Add(Resources.Disabled);

			// The selection is set before the handler is attached, so filling the control does not
			// change State.
			cb.SelectedIndex = ToIndex(State);
			cb.SelectedIndexChanged += Control_SelectedIndexChanged;

			cb.Width = UIUtil.DropDownWidth(cb) + 18;

			return cb;
		}

		private void Control_DropDown(object sender, EventArgs e)
		{
			var cb = sender as FeatureEnabler;
			var action = cb?.Tag as System.Action;
			if (action != null)
			{
				action();
				// The handler may have changed State, so the selection is resynchronised before
				// focus moves to the enclosing list view.
				cb.SelectedIndex = ToIndex(State);
				UIUtil.FindAncestor<LordeTo.Controls.ControlListView>(cb).Focus();
				UIUtil.FindAncestor<LordeTo.Controls.ControlListView>(cb).Select();
			}
		}

		protected int ToIndex(FeatureEnabledState? state)
		{
			// Null and Conflict use item 0; other states use their numeric value plus one.
			if (state == null || state == FeatureEnabledState.Conflict)
				return 0;
			return (int)state + 1;
		}

		protected void Control_SelectedIndexChanged(object sender, EventArgs e)
		{
			var cb = sender as ComboBox;
			if (cb != null)
				State = FromIndex(cb.SelectedIndex);
		}

		protected FeatureEnabledState? FromIndex(int selectedIndex)
		{
			switch (selectedIndex)
			{
				case 1:
					return FeatureEnabledState.Enabled;
				case 2:
					return FeatureEnabledState.Disabled;
				default:
					// Item 0 restores Conflict only if the feature was loaded in conflict;
					// otherwise it clears the state.
					return (_initialState == FeatureEnabledState.Conflict) ? FeatureEnabledState.Conflict : (FeatureEnabledState?)null;
			}
		}

		private class FeatureEnabler : ComboBox
		{
			private bool _customUI;

			public FeatureEnabler(bool customUI)
			{
				_customUI = customUI;
				DropDownStyle = ComboBoxStyle.DropDownList;
				FlatStyle = FlatStyle.Flat;

				if (customUI)
					ForeColor = System.Drawing.SystemColors.GrayText;
			}

			protected override void OnDropDown(EventArgs e)
			{
				if (_customUI)
				{
					// Closing is deferred through BeginInvoke so it runs after the list has
					// opened, and the DropDown event raised afterwards runs the custom handler.
					BeginInvoke((System.Action)(() =>
					{
						DroppedDown = false;
						base.OnDropDown(e);
					}));
				}
				else
				{
					base.OnDropDown(e);
				}
			}

			protected override void OnKeyDown(KeyEventArgs e)
			{
				// With custom UI, keys are swallowed so the value cannot be changed except through
				// the handler.
				if (_customUI)
					e.Handled = true;
				else
					base.OnKeyDown(e);
			}
		}
	}
}
