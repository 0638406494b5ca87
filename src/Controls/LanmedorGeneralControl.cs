/*
 * Edits general account settings: an enable switch, hiding from the address book, a user class and
 * a resource capacity. The two checkboxes and the numeric field are bound directly through Bind,
 * while the user class combines three stored properties mapped to and from one UserClass value by
 * the nested PropertyUserClass. The code casts combo box indices to UserClass, so the item order
 * must match the enum numbers 0 to 5. The switch enables the other controls, and capacity is
 * enabled only for Room or Equipment.
 */
using LordeTo.Binding;
using LordeTo.UI;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using static LordeTo.Binding.Property;

namespace LordeTo.Controls
{
	public partial class LanmedorGeneralControl : ControlBase, HasLanmedorSwitch
	{
		/// <summary>
		/// Combo index after the last load; the dirty check and OnApplyChanges compare against it.
		/// </summary>
		private int _userClassInitial;
		#region class PropertyUserClass
		private enum UserClass
		{
			/// <summary>
			/// -1 matches a ComboBox SelectedIndex with no selection, used for mixed or
			/// unrecognized values.
			/// </summary>
			None = -1,
			ActiveUser = 0,
			SharedStore = 1,
			Room = 2,
			Equipment = 3,
			Administrator = 4,
			SystemAdministrator = 5,
		}
		private class PropertyUserClass : Property
		{
			private static readonly Bool PROPERTY_SHARED_STORE_ONLY = new Bool("SharedStoreOnly");
			private static readonly UInt PROPERTY_ADMIN = new UInt("Admin");
			private static readonly LordeTo.Binding.Property.String PROPERTY_RESOURCE_TYPE = new LordeTo.Binding.Property.String("ResourceType");

			public PropertyUserClass() : base(null, null, null) { }
			/// <summary>
			/// Drops information about individual errors.
			/// </summary>
			public UserClass GetValue(Data dataRaw)
			{
				if (dataRaw == null)
					return UserClass.None;
				if (dataRaw.Kind == DataKind.New)
					return UserClass.ActiveUser;

				UserClass? uc = null;
				foreach (Data data in dataRaw.IndividualDatas)
				{
					UserClass ucData = GetValueSingle(data);
					if (uc == null)
						uc = ucData;
					else if (ucData != uc.Value)
						return UserClass.None;
				}
				return uc ?? UserClass.None;
			}
			private UserClass GetValueSingle(Data data)
			{
				string resourceType = PROPERTY_RESOURCE_TYPE.GetValue(data);
				bool? sharedStoreOnly = PROPERTY_SHARED_STORE_ONLY.GetValue(data);
				uint? admin = PROPERTY_ADMIN.GetValue(data);

				// Resource type wins over SharedStoreOnly, which wins over Admin; "Room" with
				// SharedStoreOnly true gives Room, since the compare is case-insensitive.
				if (resourceType?.ToLower() == "room")
					return UserClass.Room;
				if (resourceType?.ToLower() == "equipment")
					return UserClass.Equipment;
				if (sharedStoreOnly == true)
					return UserClass.SharedStore;

				// A missing Admin value counts like 0, and any number above 2 gives None.
				switch (admin)
				{
					case 0:
						return UserClass.ActiveUser;
					case 1:
						return UserClass.Administrator;
					case 2:
						return UserClass.SystemAdministrator;
					case null:
						return UserClass.ActiveUser;
					default:
						return UserClass.None;
				}
			}
			/// <summary>
			/// Writes all three properties so that GetValueSingle reads the same class back; Room
			/// and Equipment also set SharedStoreOnly, and None writes nothing.
			/// </summary>
			public override void SetValue(Data data, object value)
			{
				UserClass uc = (UserClass?)value ?? UserClass.None;
				switch (uc)
				{
					case UserClass.ActiveUser:
					case UserClass.SharedStore:
						PROPERTY_ADMIN.SetValue(data, (uint?)0);
						PROPERTY_SHARED_STORE_ONLY.SetValue(data, uc == UserClass.SharedStore);
						PROPERTY_RESOURCE_TYPE.SetValue(data, null);
						break;
					case UserClass.Room:
					case UserClass.Equipment:
						PROPERTY_ADMIN.SetValue(data, (uint?)0);
						PROPERTY_SHARED_STORE_ONLY.SetValue(data, true);
						PROPERTY_RESOURCE_TYPE.SetValue(data, uc == UserClass.Room ? "room" : "equipment");
						break;
					case UserClass.Administrator:
					case UserClass.SystemAdministrator:
						PROPERTY_ADMIN.SetValue(data, uc == UserClass.Administrator ? 1 : 2);
						PROPERTY_SHARED_STORE_ONLY.SetValue(data, false);
						PROPERTY_RESOURCE_TYPE.SetValue(data, null);
						break;
					default:
						break;
				}
			}
		}
		#endregion class PropertyUserClass
		public static readonly Bool PROPERTY_ACCOUNT = new Bool("Account");
		public static readonly Bool PROPERTY_HIDDEN_AB = new Bool("Hidden");
		private static readonly UInt PROPERTY_RESOURCE_CAPACITY = new UInt("ResourceCapacity");
		private static PropertyUserClass PROPERTY_USER_CLASS = new PropertyUserClass();

		private bool _hasUserClass = true;
		[Category("Lanmedor")]
		public bool HasUserClass
		{
			get { return _hasUserClass; }
			set
			{
				_hasUserClass = value;
				// Hiding also makes OnDataChanged and OnApplyChanges skip the user class.
				comboBoxUserClass.Visible = labelCapacity.Visible = numericCapacity.Visible = value;
			}
		}

		public LanmedorGeneralControl()
		{
			InitializeComponent();

			checkBoxLanmedor.Bind(this, PROPERTY_ACCOUNT);
			checkBoxAddressBookHidden.Bind(this, PROPERTY_HIDDEN_AB);
			numericCapacity.Bind(this, PROPERTY_RESOURCE_CAPACITY);

			// Run once after binding so the enabled state and listeners match the initial switch
			// value.
			EnableControls();
			OnLanmedorEnabledChanged();
		}

		#region interface HasLanmedorSwitch
		public event EventHandler LanmedorEnabledChanged;
		protected void OnLanmedorEnabledChanged()
		{
			LanmedorEnabledChanged?.Invoke(this, new EventArgs());
		}

		[Category("Lanmedor")]
		[Localizable(true)]
		public string SwitchText
		{
			get { return checkBoxLanmedor.Text; }
			set { checkBoxLanmedor.Text = value; }
		}

		public bool LanmedorEnabled
		{
			get { return checkBoxLanmedor.Checked; }
			// When the value changes, CheckedChanged also raises the event, so listeners can
			// receive it twice.
			set { checkBoxLanmedor.Checked = value; OnLanmedorEnabledChanged(); }
		}
		#endregion interface HasLanmedorSwitch
		#region HideFromAB
		public bool HideFromAB
		{
			get
			{
				return checkBoxAddressBookHidden.Checked;
			}

			set
			{
				checkBoxAddressBookHidden.Checked = value;
			}
		}
		#endregion
		#region events
		private void checkBoxLanmedor_CheckedChanged(object sender, EventArgs e)
		{
			EnableControls();
			OnLanmedorEnabledChanged();
		}
		private void comboBoxUserClass_SelectedIndexChanged(object sender, EventArgs e)
		{
			EnableControls();
			UpdateDirtyUserClass();
		}
		#endregion
		#region widget logic
		private void EnableControls()
		{
			comboBoxUserClass.Enabled = checkBoxAddressBookHidden.Enabled = checkBoxLanmedor.Checked;
			// Example: switch on with Room (index 2) enables capacity; switch off disables
			// everything regardless of class.
			labelCapacity.Enabled = numericCapacity.Enabled = comboBoxUserClass.Enabled && HasCapacity;
		}
		private bool HasCapacity
		{
			get
			{
				return
					comboBoxUserClass.SelectedIndex == (int)UserClass.Room ||
					comboBoxUserClass.SelectedIndex == (int)UserClass.Equipment;
			}
		}
		#endregion
		#region binders logic

		protected override void OnDataChanged(Binding.Data data)
		{
			base.OnDataChanged(data);
			if (HasUserClass)
			{
				// Null or mixed data gives None, which sets index -1 and leaves nothing selected.
				comboBoxUserClass.SelectedIndex = (int)PROPERTY_USER_CLASS.GetValue(data);
				_userClassInitial = comboBoxUserClass.SelectedIndex;
				// Setting the index may already have fired the handler against the old initial
				// value, so the dirty flag is recomputed once the new initial value is stored.
				UpdateDirtyUserClass();
			}
			OnLanmedorEnabledChanged();
		}
		public override void OnApplyChanges(Data data)
		{
			base.OnApplyChanges(data);
			// Writing only on change keeps individual classes intact when several entries with
			// different classes show as None.
			if (HasUserClass && comboBoxUserClass.SelectedIndex != _userClassInitial)
				PROPERTY_USER_CLASS.SetValue(data, (UserClass)comboBoxUserClass.SelectedIndex);
		}
		private void UpdateDirtyUserClass()
		{
			UpdateDirty(comboBoxUserClass, comboBoxUserClass.SelectedIndex != _userClassInitial);
		}
		#endregion
	}
}
