/*
 * Tests that take the directory console's part for the wizard extensions and the property sheet.
 * Start puts a display-info struct into unmanaged memory, calls Initialize, calls SetObject by
 * reflection and then builds the pages from the wrappers. Each wizard test then calls WriteData
 * with a commit phase and checks the NewObject's attributes and the summary text. Selection lays
 * out the "DsObjectNames" clipboard block by hand, so that DataDirectoryEntry and the sheet's
 * Initialize can read a selection of several objects.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Text;
using System.Windows.Forms;

using LordeTo.Binding;
using LordeTo.Example;
using LordeTo.Native;
using LordeTo.UI;
using Xunit;

namespace LordeTo.Tests
{
	public class WizardTests
	{
		/// <summary>
		/// Does the console's part: display info, Initialize, SetObject, then creates the pages.
		/// </summary>
		private static PropertyPageBase[] Start(WizardExtensionBase wizard, NewObject newObject, string container)
		{
			var info = new DSA_NEWOBJ_DISPINFO { lpszWizTitle = "New Object", lpszContDisplayName = container };
			// Initialize takes the display info as a pointer, so the struct is copied into an
			// HGLOBAL first.
			var pInfo = Marshal.AllocHGlobal(Marshal.SizeOf(info));
			Marshal.StructureToPtr(info, pInfo, false);
			wizard.Initialize(IntPtr.Zero, IntPtr.Zero, "class", null, pInfo);
			// The NewObject's transparent proxy is passed as the object being created.
			typeof(WizardExtensionBase).GetMethod("SetObject").Invoke(wizard, new[] { newObject.GetTransparentProxy() });
			return wizard.CreateWrappers().Select(w => w.CreatePage()).ToArray();
		}

		private static string Summary(WizardExtensionBase wizard)
		{
			string summary;
			wizard.GetSummaryInfo(out summary);
			return summary;
		}

		[Fact]
		public void AddressListWizardWritesTheSwitchAndItsSummary()
		{
			var wizard = new AddressListWizardExtension();
			var newObject = new NewObject("CN=Staff", "OU=Lists,DC=example,DC=com");
			var page = (WizardPageBase)Start(wizard, newObject, "OU=Lists,DC=example,DC=com").Single();
			Assert.Equal("OU=Lists,DC=example,DC=com", page.Header.Find<Label>("labelCreateInValue").Text);

			// PRECOMMIT is the phase that writes. With the check box left as it is, the account is
			// enabled and the summary gains a line that begins with a newline.
			wizard.WriteData(IntPtr.Zero, DSA_NEWOBJ_CTX.PRECOMMIT);
			Assert.Equal(1, newObject.Attributes["lanmedorAccount"]);
			Assert.Equal("\nLanmedor: enabled", Summary(wizard));

			wizard = new AddressListWizardExtension();
			newObject = new NewObject("CN=Staff", "OU=Lists,DC=example,DC=com");
			// Unchecking the box must leave no attributes and an empty summary.
			Start(wizard, newObject, "OU=Lists").Single().Find<CheckBox>("checkBoxLanmedor").CheckState = CheckState.Unchecked;
			wizard.WriteData(IntPtr.Zero, DSA_NEWOBJ_CTX.PRECOMMIT);
			Assert.Empty(newObject.Attributes);
			Assert.Equal("", Summary(wizard));
		}

		[Fact]
		public void ComputerWizardProposesTheServerSettings()
		{
			var wizard = new ComputerWizardExtension();
			var newObject = new NewObject("CN=srv1", "OU=Servers,DC=example,DC=com");
			Start(wizard, newObject, "OU=Servers,DC=example,DC=com");
			// COMMIT writes nothing here; only PRECOMMIT sets the proposed values.
			wizard.WriteData(IntPtr.Zero, DSA_NEWOBJ_CTX.COMMIT);
			Assert.Empty(newObject.Attributes);

			wizard.WriteData(IntPtr.Zero, DSA_NEWOBJ_CTX.PRECOMMIT);
			// The host address joins the common name srv1 with the DC parts of the parent path,
			// giving srv1.example.com.
			Assert.Equal("srv1.example.com", newObject.Attributes["lanmedorHostAddress"]);
			Assert.Equal(Constants.Server.HTTP_PORT, newObject.Attributes["lanmedorHttpPort"]);
			Assert.Equal(Constants.Server.FILE_PATH, newObject.Attributes["lanmedorFilePath"]);
			Assert.Equal(1, newObject.Attributes["lanmedorAccount"]);
		}

		/// <summary>
		/// The selection as the console hands it over: the clipboard block "DsObjectNames".
		/// </summary>
		private class Selection : System.Runtime.InteropServices.ComTypes.IDataObject
		{
			private readonly IntPtr _block;

			/// <summary>
			/// Builds a 20-byte header with the object count at byte 16, then one 16-byte record
			/// per object, then the UTF-16 strings. Bytes 8 and 12 of each record hold the offsets
			/// of the object's path and class, counted from the start of the block. A null entry
			/// keeps offset 0.
			/// </summary>
			public Selection(params string[][] objects)
			{
				const int header = 20, record = 16;
				var strings = new StringBuilder();
				var offsets = new int[objects.Length, 2];
				var offset = header + record * objects.Length;
				for (var i = 0; i < objects.Length; i++)
					for (var j = 0; j < 2; j++)
						if (objects[i][j] != null)
						{
							// strings.Length counts chars, and each char takes 2 bytes. For two
							// objects the strings start at 20 + 2 × 16 = 52, and each later string
							// starts twice its length plus its terminator after the one before.
							offsets[i, j] = offset + strings.Length * 2;
							strings.Append(objects[i][j]).Append('\0');
						}
				var bytes = new byte[offset + strings.Length * 2];
				BitConverter.GetBytes(objects.Length).CopyTo(bytes, 16);
				for (var i = 0; i < objects.Length; i++)
				{
					BitConverter.GetBytes(offsets[i, 0]).CopyTo(bytes, header + record * i + 8);
					BitConverter.GetBytes(offsets[i, 1]).CopyTo(bytes, header + record * i + 12);
				}
				Encoding.Unicode.GetBytes(strings.ToString()).CopyTo(bytes, offset);
				// GetData hands out this same HGLOBAL on every call.
				_block = Marshal.AllocHGlobal(bytes.Length);
				Marshal.Copy(bytes, 0, _block, bytes.Length);
			}

			public void GetData(ref FORMATETC format, out STGMEDIUM medium)
			{
				// Any format other than DsObjectNames fails the test.
				Assert.Equal((short)DataFormats.GetFormat("DsObjectNames").Id, format.cfFormat);
				medium = new STGMEDIUM { tymed = TYMED.TYMED_HGLOBAL, unionmember = _block };
			}

			public void GetDataHere(ref FORMATETC format, ref STGMEDIUM medium) { throw new NotImplementedException(); }
			public int QueryGetData(ref FORMATETC format) { throw new NotImplementedException(); }
			public int GetCanonicalFormatEtc(ref FORMATETC formatIn, out FORMATETC formatOut) { throw new NotImplementedException(); }
			public void SetData(ref FORMATETC formatIn, ref STGMEDIUM medium, bool release) { throw new NotImplementedException(); }
			public IEnumFORMATETC EnumFormatEtc(DATADIR direction) { throw new NotImplementedException(); }
			public int DAdvise(ref FORMATETC pFormatetc, ADVF advf, IAdviseSink adviseSink, out int connection) { throw new NotImplementedException(); }
			public void DUnadvise(int connection) { throw new NotImplementedException(); }
			public int EnumDAdvise(out IEnumSTATDATA enumAdvise) { throw new NotImplementedException(); }
		}

		[Fact]
		public void SelectionBlockGivesOneEntryPerObject()
		{
			var data = DataDirectoryEntry.FromDataObject(new Selection(
				new[] { "LDAP://CN=Ann,DC=example,DC=com", "user" },
				new[] { "LDAP://CN=Bob,DC=example,DC=com", null }));
			// Two records make the data Multi. The paths keep the order of the records, and a null
			// data object gives null.
			Assert.Equal(DataKind.Multi, data.Kind);
			Assert.Equal(new[] { "LDAP://CN=Ann,DC=example,DC=com", "LDAP://CN=Bob,DC=example,DC=com" }, data.Objects.Select(o => o.Path));
			Assert.Null(DataDirectoryEntry.FromDataObject(null));
		}

		[Fact]
		public void SheetOffersItsPagesForSeveralObjectsOnlyWhereAllowed()
		{
			IShellExtInit sheet = new CompanyPropertySheet();
			sheet.Initialize(IntPtr.Zero, new Selection(new[] { "LDAP://CN=A,DC=example,DC=com", null }, new[] { "LDAP://CN=B,DC=example,DC=com", null }), IntPtr.Zero);
			// With two objects selected, the sheet offers only the Quota and Rights pages.
			Assert.Equal(new[] { "Quota", "Rights" }, ((PropertySheetBase)sheet).CreateWrappers().Select(w => w.Title));
		}
	}
}
