// Stand-in for the Tulpep.ActiveDirectoryObjectPicker package (not served here): a plain dialog
// where the user enters objects' distinguished names, one a line. Each line becomes a
// DirectoryObject with its path and its name (the first RDN value).
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Tulpep.ActiveDirectoryObjectPicker
{
	[Flags]
	public enum ObjectTypes
	{
		None = 0,
		Users = 0x1,
		Groups = 0x2,
		Computers = 0x4,
		Contacts = 0x8,
		BuiltInGroups = 0x10,
		WellKnownPrincipals = 0x20,
		ServiceAccounts = 0x40,
	}

	[Flags]
	public enum Locations
	{
		None = 0,
		JoinedDomain = 0x1,
		All = 0x7fff,
	}

	public class DirectoryObject
	{
		public DirectoryObject(string name, string path)
		{
			Name = name;
			Path = path;
		}

		public string Name { get; }
		public string Path { get; }
	}

	public class DirectoryObjectPickerDialog : Form
	{
		private readonly TextBox textNames = new TextBox { Name = "textNames", Multiline = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical };

		public DirectoryObjectPickerDialog()
		{
			Text = "Select objects";
			ClientSize = new Size(360, 160);
			var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
			var ok = new Button { Name = "buttonOK", Text = "OK", DialogResult = DialogResult.OK };
			var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			buttons.Controls.AddRange(new Control[] { cancel, ok });
			Controls.Add(textNames);
			Controls.Add(new Label { Text = "Distinguished names, one a line:", Dock = DockStyle.Top });
			Controls.Add(buttons);
			AcceptButton = ok;
			CancelButton = cancel;
		}

		/// <summary>
		/// This stub stores these four filters and the advanced-view switch but never reads them.
		/// The library's picker uses them to limit which objects and locations can be chosen.
		/// </summary>
		public ObjectTypes AllowedObjectTypes { get; set; }
		public ObjectTypes DefaultObjectTypes { get; set; }
		public Locations AllowedLocations { get; set; }
		public Locations DefaultLocations { get; set; }
		public bool MultiSelect { get; set; }
		public bool ShowAdvancedView { get; set; }

		public DirectoryObject[] SelectedObjects
		{
			get
			{
				var objects = textNames.Lines.Select(l => l.Trim()).Where(l => l.Length > 0).Select(dn => new DirectoryObject(FirstRdnValue(dn), "LDAP://" + dn));
				return (MultiSelect ? objects : objects.Take(1)).ToArray();
			}
		}

		public DirectoryObject SelectedObject => SelectedObjects.FirstOrDefault();

		private static string FirstRdnValue(string dn)
		{
			var rdn = dn.Split(',')[0];
			return rdn.Substring(rdn.IndexOf('=') + 1);
		}
	}
}
