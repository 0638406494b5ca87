/*
 * Lets an Active Directory-bound control ask the user to pick directory objects, and returns each
 * one as a string in the form chosen by Mode. ShowPickerSingle and ShowPickerMulti both go through
 * ShowPicker, which picks one of three UIs by ObjectType. AnyContainer uses the native container
 * browser, OrganizationalUnits uses the Windows common query window, and the other types use the
 * object picker dialog. Each path turns a chosen object into its name, path or distinguished name,
 * and gives null when nothing is picked. Setting ObjectType, PropertyName, Required or ErrorLabel
 * calls an empty virtual hook that subclasses override to react.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using LordeTo.Binding;
using LordeTo.UI;
using Tulpep.ActiveDirectoryObjectPicker;
using Cursors = System.Windows.Forms.Cursors;

namespace LordeTo.Controls
{
	public partial class ADObjectControlBase : ControlBase
	{
		/// <summary>
		/// Flag bits for DsBrowseInfo.Flags; of these, only ENTIREDIRECTORY and RETURN_FORMAT are
		/// set in this class.
		/// </summary>
		[Flags]
		private enum DSBI
		{
			NOBUTTONS = 0x00000001,
			NOLINES = 0x00000002,
			NOLINESATROOT = 0x00000004,
			CHECKBOXES = 0x00000100,
			NOROOT = 0x00010000,
			INCLUDEHIDDEN = 0x00020000,
			EXPANDONOPEN = 0x00040000,
			ENTIREDIRECTORY = 0x00090000,
			RETURN_FORMAT = 0x00100000,
			HASCREDENTIALS = 0x00200000,
			IGNORETREATASLEAF = 0x00400000,
			SIMPLEAUTHENTICATE = 0x00800000,
			RETURNOBJECTCLASS = 0x01000000,
			DONTSIGNSEAL = 0x02000000
		}

		/// <summary>
		/// Object kinds a control can be set to pick; AnyContainer and OrganizationalUnits have
		/// their own browse paths in ShowPicker, and the rest are mapped through PickerObjectType.
		/// </summary>
		public enum BrowsableObjectType
		{
			Users,
			Groups,
			UsersAndGroups,
			Computers,
			Contacts,
			BuiltInGroups,
			WellKnownPrincipals,
			ServiceAccounts,
			OrganizationalUnits,
			AnyContainer
		}

		/// <summary>
		/// How strictly references must come from the directory: Value lets computers be typed in
		/// by name, Free lets every object type be.
		/// </summary>
		public enum ObjectReferenceCheck
		{
			Strict = 0,
			Value = 1,
			Free = 2
		}

		private BrowsableObjectType _objectType = BrowsableObjectType.Users;

		public const int DSBI_ENTIREDIRECTORY = 0x00090000;

		/// <summary>
		/// Return formats for the container browser; ExecuteBrowseForContainer requests only LEAF,
		/// WINDOWS or WINDOWS_DN, chosen from Mode.
		/// </summary>
		private enum ADS_FORMAT
		{
			WINDOWS = 1,
			WINDOWS_NO_SERVER = 2,
			WINDOWS_DN = 3,
			WINDOWS_PARENT = 4,
			X500 = 5,
			X500_NO_SERVER = 6,
			X500_DN = 7,
			X500_PARENT = 8,
			SERVER = 9,
			PROVIDER = 10,
			LEAF = 11
		}

		/// <summary>
		/// Compared against the return value of DsBrowseForContainerW, where only BrowseOk counts
		/// as a successful pick.
		/// </summary>
		public enum BrowseStatus
		{
			BrowseError = -1,
			BrowseCancel = 2,
			BrowseOk = 1
		}

		/// <summary>
		/// Passed by reference to DsBrowseForContainerW; Size must hold the marshaled size of this
		/// struct and PathSize the capacity of the Path buffer.
		/// </summary>
		private struct DsBrowseInfo
		{
			public const int MAX_PATH = 256;
			public int Size;
			public IntPtr OwnerHandle;
			[MarshalAs(UnmanagedType.LPWStr)]
			public string Caption;
			[MarshalAs(UnmanagedType.LPWStr)]
			public string Title;
			[MarshalAs(UnmanagedType.LPWStr)]
			public string Root;
			[MarshalAs(UnmanagedType.LPWStr)]
			public string Path;
			public int PathSize;
			public DSBI Flags;
			public IntPtr Callback;
			public int Param;
			public ADS_FORMAT ReturnFormat;
			[MarshalAs(UnmanagedType.LPWStr)]
			public string UserName;
			[MarshalAs(UnmanagedType.LPWStr)]
			public string Password;
			[MarshalAs(UnmanagedType.LPWStr)]
			public string ObjectClass;
			public int ObjectClassSize;
		}

		/// <summary>
		/// ExecuteCommonQuery uses CLSID_DsQuery as the query handler and CLSID_DsFindContainer as
		/// the default form.
		/// </summary>
		private static readonly Guid CLSID_DsQuery = new Guid(0x8A23E65E, 0x31C2, 0x11D0, 0x89, 0x1C, 0x00, 0xA0, 0x24, 0xAB, 0x2D, 0xBB);
		private static readonly Guid CLSID_DsFindObjects = new Guid(0x83EE3FE1, 0x57D9, 0x11D0, 0xB9, 0x32, 0x00, 0xA0, 0x24, 0xAB, 0x2D, 0xBB);
		private static readonly Guid CLSID_DsFindPeople = new Guid(0x83EE3FE2, 0x57D9, 0x11D0, 0xB9, 0x32, 0x00, 0xA0, 0x24, 0xAB, 0x2D, 0xBB);
		private static readonly Guid CLSID_DsFindPrinter = new Guid(0xB577F070, 0x7EE2, 0x11D0, 0x91, 0x3F, 0x00, 0xAA, 0x00, 0xC1, 0x6E, 0x65);
		private static readonly Guid CLSID_DsFindComputer = new Guid(0x16006700, 0x87AD, 0x11D0, 0x91, 0x40, 0x00, 0xAA, 0x00, 0xC1, 0x6E, 0x65);
		private static readonly Guid CLSID_DsFindVolume = new Guid(0xC1B3CBF1, 0x886A, 0x11D0, 0x91, 0x40, 0x00, 0xAA, 0x00, 0xC1, 0x6E, 0x65);
		private static readonly Guid CLSID_DsFindContainer = new Guid(0xC1B3CBF2, 0x886A, 0x11D0, 0x91, 0x40, 0x00, 0xAA, 0x00, 0xC1, 0x6E, 0x65);
		private static readonly Guid CLSID_DsFindAdvanced = new Guid(0x83EE3FE3, 0x57D9, 0x11D0, 0xB9, 0x32, 0x00, 0xA0, 0x24, 0xAB, 0x2D, 0xBB);
		private static readonly Guid CLSID_DsFindDomainController = new Guid(0x538C7B7E, 0xD25E, 0x11D0, 0x97, 0x42, 0x00, 0xA0, 0xC9, 0x06, 0xAF, 0x45);
		private static readonly Guid CLSID_DsFindWriteableDomainController = new Guid(0x7CBEF079, 0xAA84, 0x444B, 0xBC, 0x70, 0x68, 0xE4, 0x12, 0x83, 0xEA, 0xBC);
		private static readonly Guid CLSID_DsFindFrsMembers = new Guid(0x94CE4B18, 0xB3D3, 0x11D1, 0xB9, 0xB4, 0x00, 0xC0, 0x4F, 0xD8, 0xD5, 0xB0);

		[DllImport("dsuiext.dll", CharSet = CharSet.Unicode)]
		private static extern int DsBrowseForContainerW(ref DsBrowseInfo info);

		private string _propertyName;
		private bool _required;
		private Control _errorLabel;

		[Category("Lanmedor")]
		public BrowsableObjectType ObjectType
		{
			get { return _objectType; }
			set
			{
				_objectType = value;
				OnObjectTypeChanged();
			}
		}

		protected virtual void OnObjectTypeChanged()
		{
		}

		[Category("Lanmedor")]
		public string PropertyName
		{
			get { return _propertyName; }
			set
			{
				_propertyName = value;
				OnPropertyChanged();
			}
		}

		[Category("Lanmedor")]
		public bool Required
		{
			get { return _required; }
			set
			{
				_required = value;
				OnPropertyChanged();
			}
		}

		[Category("Lanmedor")]
		public Control ErrorLabel
		{
			get { return _errorLabel; }
			set
			{
				_errorLabel = value;
				OnPropertyChanged();
			}
		}

		protected bool IsFreeEditable
		{
			// Computers become free-editable from the Value check level, every other object type
			// only from Free.
			get { return Constants.Global.OBJECT_REFERENCE_CHECK >= (ObjectType == BrowsableObjectType.Computers ? ObjectReferenceCheck.Value : ObjectReferenceCheck.Free); }
		}

		[Category("Lanmedor")]
		public PropertyMode Mode { get; set; }

		protected virtual void OnPropertyChanged()
		{
		}

		/// <summary>
		/// The cast holds because ShowPicker returns a single string, or null, when multi is false.
		/// </summary>
		protected string ShowPickerSingle()
		{
			return (string)ShowPicker(false);
		}

		protected string[] ShowPickerMulti()
		{
			return (string[])ShowPicker(true);
		}

		/// <summary>
		/// Every branch returns a string for a single pick, a string array for a multi pick, or
		/// null, which the two casting wrappers rely on.
		/// </summary>
		private object ShowPicker(bool multi)
		{
			// For containerbrowsing AD has an own build-in mode
			if (ObjectType == BrowsableObjectType.AnyContainer)
			{
				return ExecuteBrowseForContainer(multi);
			}

			if (ObjectType == BrowsableObjectType.OrganizationalUnits)
			{
				return ExecuteCommonQuery(multi);
			}

			// users, groups, users & groups, computers and contacts have an own UI for selecting
			var pickerDialog = new DirectoryObjectPickerDialog
			{
				AllowedObjectTypes = PickerObjectType,
				DefaultObjectTypes = PickerObjectType,
				AllowedLocations = Locations.All,
				DefaultLocations = Locations.JoinedDomain,
				MultiSelect = multi,
				ShowAdvancedView = true
			};

			if (pickerDialog.ShowDialog() == DialogResult.OK)
			{
				if (multi)
					return pickerDialog.SelectedObjects.Select(obj => GetObjectProperty(obj)).ToArray();
				return GetObjectProperty(pickerDialog.SelectedObject);
			}

			return null;
		}

		private object ExecuteBrowseForContainer(bool multi)
		{
			// A Mode outside the three handled values leaves format at 0.
			ADS_FORMAT format = 0;
			switch (Mode)
			{
				case PropertyMode.Name:
					format = ADS_FORMAT.LEAF;
					break;
				case PropertyMode.Path:
					format = ADS_FORMAT.WINDOWS;
					break;
				case PropertyMode.DistinguishedName:
					format = ADS_FORMAT.WINDOWS_DN;
					break;
			}

			// Path is pre-filled with MAX_PATH characters so the buffer length matches the
			// PathSize given to the native call.
			var browseInfo = new DsBrowseInfo
			{
				Size = Marshal.SizeOf(typeof(DsBrowseInfo)),
				PathSize = DsBrowseInfo.MAX_PATH,
				ReturnFormat = format,
				Flags = DSBI.ENTIREDIRECTORY | DSBI.RETURN_FORMAT,
				Root = "LDAP:",
				Path = new string(new char[DsBrowseInfo.MAX_PATH])
			};

			// Any other return, such as BrowseCancel (2) or BrowseError (-1), yields null.
			if (DsBrowseForContainerW(ref browseInfo) == (int)BrowseStatus.BrowseOk)
			{
				var path = browseInfo.Path;
				// The returned path is still passed through ADUtil.PathToDistinguishedName, as
				// GetObjectProperty does for the same Mode.
				if (Mode == PropertyMode.DistinguishedName)
					path = ADUtil.PathToDistinguishedName(path);

				// The container browser yields one container, so a multi pick gets a one-element
				// array.
				if (multi)
					return new[] { path };
				return path;
			}

			return null;
		}

		/// <summary>
		/// Handler parameters for the query window; ExecuteCommonQuery sets only the size and
		/// NOSAVE, leaving the scope, credential and server pointers zero.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 4)]
		private struct DSQUERYINITPARAMS
		{
			public int cbStruct;
			public DSQPF dwFlags;
			public IntPtr pDefaultScope;
			public IntPtr pDefaultSaveLocation;
			public IntPtr pUserName;
			public IntPtr pPassword;
			public IntPtr pServer;
		};

		/// <summary>
		/// Only OpenQueryWindow is declared; the interface is obtained by casting a new CommonQuery
		/// instance.
		/// </summary>
		[ComImport]
		[Guid("ab50dec0-6f1d-11d0-a1c4-00aa00c16e65")]
		[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		private interface ICommonQuery
		{
			void OpenQueryWindow(IntPtr hWndParent, ref OPENQUERYWINDOW pQueryWnd, out IntPtr pDataObject);
		}

		[ComImport]
		[Guid("8A23E65E-31C2-11D0-891C-00A024AB2DBB")]
		private class CommonQuery
		{
		}

		/// <summary>
		/// Describes the query window to open; pHandlerParameters is set to the address of the
		/// pinned DSQUERYINITPARAMS.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 4)]
		private struct OPENQUERYWINDOW
		{
			public int cbStruct;
			public OQWF dwFlags;
			public Guid clsidHandler;
			public IntPtr pHandlerParameters;
			public Guid clsidDefaultForm;
			public IntPtr pPersistQuery;
			public IntPtr pFormParameters;
		};

		[Flags]
		private enum DSQPF : uint
		{
			NOSAVE = 0x1,
			SAVELOCATION = 0x2,
			SHOWHIDDENOBJECTS = 0x4,
			ENABLEADMINFEATURES = 0x8,
			ENABLEADVANCEDFEATURES = 0x10,
			HASCREDENTIALS = 0x20,
			NOCHOOSECOLUMNS = 0x40
		};

		[Flags]
		private enum OQWF : uint
		{
			OKCANCEL = 0x00000001,
			DEFAULTFORM = 0x00000002,
			SINGLESELECT = 0x00000004,
			LOADQUERY = 0x00000008,
			REMOVESCOPES = 0x00000010,
			REMOVEFORMS = 0x00000020,
			ISSUEONOPEN = 0x00000040,
			SHOWOPTIONAL = 0x00000080,
			SAVEQUERYONOK = 0x00000200,
			HIDEMENUS = 0x00000400,
			HIDESEARCHUI = 0x00000800,
			PARAMISPROPERTYBAG = 0x80000000,
			NONE = 0
		};

		/// <summary>
		/// Opens the common query window on the container search form, runs the search on open, and
		/// converts the chosen entries with GetObjectProperty.
		/// </summary>
		private object ExecuteCommonQuery(bool multi)
		{
			var query = (ICommonQuery)new CommonQuery();

			// Prepare parameters
			DSQUERYINITPARAMS dsqip = new DSQUERYINITPARAMS();
			dsqip.cbStruct = Marshal.SizeOf(typeof(DSQUERYINITPARAMS));
			dsqip.dwFlags = DSQPF.NOSAVE;
			// The parameters are pinned so their address stays fixed while the native window reads
			// them; the finally block frees the handle on every exit.
			GCHandle hDSQIP = GCHandle.Alloc(dsqip, GCHandleType.Pinned);

			try
			{
				OPENQUERYWINDOW oqw = new OPENQUERYWINDOW();
				oqw.cbStruct = Marshal.SizeOf(typeof(OPENQUERYWINDOW));
				// SINGLESELECT is added only for single picks, so several rows can be chosen only
				// when multi is true.
				oqw.dwFlags = OQWF.OKCANCEL | OQWF.DEFAULTFORM | OQWF.REMOVEFORMS | OQWF.ISSUEONOPEN;
				if (!multi)
					oqw.dwFlags |= OQWF.SINGLESELECT;
				oqw.clsidHandler = CLSID_DsQuery;
				oqw.clsidDefaultForm = CLSID_DsFindContainer;
				oqw.pHandlerParameters = hDSQIP.AddrOfPinnedObject();

				IntPtr pDataObject;
				// The query window's parent is the handle of the Form returned by
				// UIUtil.FindAncestor for this control.
				var handle = UIUtil.FindAncestor<Form>(this).Handle;
				query.OpenQueryWindow(handle, ref oqw, out pDataObject);

				// A zero pointer means no selection came back, so null is returned.
				if (pDataObject == IntPtr.Zero)
					return null;

				// The wrapper holds its own reference, so the window's one is released.
				var dataObject = (System.Runtime.InteropServices.ComTypes.IDataObject)Marshal.GetObjectForIUnknown(pDataObject);
				Marshal.Release(pDataObject);
				using (var data = DataDirectoryEntry.FromDataObject(dataObject))
				{
					if (!multi)
					{
						// A single pick returns a value only when the data reports
						// DataKind.Single, and then it uses the first object.
						if (data.Kind != DataKind.Single)
							return null;
						return GetObjectProperty(data.Objects[0]);
					}

					return data.Objects.Select(item => GetObjectProperty(item)).ToArray();
				}
			}
			finally
			{
				hDSQIP.Free();
			}
		}

		/// <summary>
		/// Maps ObjectType to picker flags; UsersAndGroups combines two flags, while
		/// OrganizationalUnits and AnyContainer fall to None, though ShowPicker sends those
		/// elsewhere before reading this.
		/// </summary>
		private ObjectTypes PickerObjectType
		{
			get
			{
				switch (ObjectType)
				{
					case BrowsableObjectType.Users:
						return ObjectTypes.Users;
					case BrowsableObjectType.Groups:
						return ObjectTypes.Groups;
					case BrowsableObjectType.UsersAndGroups:
						return ObjectTypes.Users | ObjectTypes.Groups;
					case BrowsableObjectType.Computers:
						return ObjectTypes.Computers;
					case BrowsableObjectType.Contacts:
						return ObjectTypes.Contacts;
					case BrowsableObjectType.BuiltInGroups:
						return ObjectTypes.BuiltInGroups;
					case BrowsableObjectType.WellKnownPrincipals:
						return ObjectTypes.WellKnownPrincipals;
					case BrowsableObjectType.ServiceAccounts:
						return ObjectTypes.ServiceAccounts;
					default:
						return ObjectTypes.None;
				}
			}
		}

		/// <summary>
		/// Both overloads apply the same Mode rules: Name gives the object's name, Path its full
		/// path, and DistinguishedName the path converted by ADUtil.PathToDistinguishedName; any
		/// other value gives null.
		/// </summary>
		private string GetObjectProperty(System.DirectoryServices.DirectoryEntry obj)
		{
			switch (Mode)
			{
				case PropertyMode.Name:
					return obj.Name;
				case PropertyMode.DistinguishedName:
					return ADUtil.PathToDistinguishedName(obj.Path);
				case PropertyMode.Path:
					return obj.Path;
			}
			return null;
		}

		/// <summary>
		/// Same conversion for objects returned by the picker dialog.
		/// </summary>
		private string GetObjectProperty(DirectoryObject obj)
		{
			switch (Mode)
			{
				case PropertyMode.Name:
					return obj.Name;
				case PropertyMode.DistinguishedName:
					return ADUtil.PathToDistinguishedName(obj.Path);
				case PropertyMode.Path:
					return obj.Path;
			}
			return null;
		}

		/// <summary>
		/// Chooses which form of a picked object is returned and, for containers, which browser
		/// format is requested.
		/// </summary>
		public enum PropertyMode
		{
			Name,
			DistinguishedName,
			Path
		}
	}
}
