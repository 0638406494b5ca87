/*
 * xUnit tests that open property pages on FakeData objects through UITest.Show, find their
 * controls by name, change them, call ApplyChanges and then read the objects' attribute
 * dictionaries to see what was written. Each test builds its own FakeData, so no state passes
 * between tests. Computer supplies the server-like object for the server page tests. States turns
 * the features list into "label state" strings so that a whole list can be compared in one
 * assertion.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using LordeTo.Controls;
using LordeTo.Features;
using LordeTo.PropertyPages;
using Xunit;

namespace LordeTo.Tests
{
	public class PageTests
	{
		/// <summary>
		/// Each call builds a new FakeData holding one object, with a name, a container path and
		/// attributes given as name/value pairs.
		/// </summary>
		private static FakeData Computer()
		{
			return new FakeData("CN=srv1", "LDAP://DC=example,DC=com", FakeData.Object(
				"lanmedorAccount", 1, "lanmedorHostAddress", "mail.example.com", "lanmedorHttpPort", 8080, "lanmedorSslPort", 8443,
				"lanmedorFilePath", "/srv/mail", "lanmedorProxyURL", "http://proxy"));
		}

		[Fact]
		public void ServerPageShowsRefusesAnEmptyAddressAndWritesTheChangedPort()
		{
			var data = Computer();
			var page = UITest.Show<ServerPropertyPage>(data);
			var address = page.Find<TextBox>("textAddress");
			Assert.Equal("mail.example.com", address.Text);
			Assert.Equal("8080", page.Find<NumericUpDown>("numericHTTPPort").Text);
			Assert.Equal("/srv/mail", page.Find<TextBox>("textFilePath").Text);
			Assert.Equal("http://proxy", page.Find<TextBox>("textProxyURL").Text);

			// An empty address fails validation: ApplyChanges returns false, the address label
			// turns red and nothing at all is written.
			address.Text = "";
			Assert.False(page.ApplyChanges(true));
			Assert.Equal(Color.Red, page.Find<Label>("labelAddress").ForeColor);
			Assert.Empty(data.Written);

			// The address is restored first so that validation passes. After that only the SSL
			// port differs from the loaded values, so Written holds that one attribute name.
			address.Text = "mail.example.com";
			((UI.NullableNumericUpDown)page.Find<NumericUpDown>("numericSSLPort")).Value = 9443;
			Assert.True(page.ApplyChanges(true));
			Assert.Equal(new[] { "lanmedorSslPort" }, data.Written);
			Assert.Equal(9443, data.Objects[0]["lanmedorSslPort"]);
		}

		[Fact]
		public void ServerPageHidesSingleObjectFieldsForSeveralComputers()
		{
			// Two objects and no single name or path make up a selection of several computers, so
			// fields that belong to one object are hidden while shared ones like the file path
			// stay visible.
			var page = UITest.Show<ServerPropertyPage>(new FakeData(null, null, Computer().Objects[0], Computer().Objects[0]));
			Assert.False(page.Find<TextBox>("textAddress").Visible);
			Assert.False(page.Find<Label>("labelAddress").Visible);
			Assert.False(page.Find<CheckBox>("checkPublicStore").Visible);
			Assert.True(page.Find<TextBox>("textFilePath").Visible);
		}

		[Fact]
		public void UserPageMapsTheUserClassBothWays()
		{
			var data = new FakeData("CN=Room 1", null, FakeData.Object(
				"lanmedorAccount", 1, "lanmedorResourceType", "Room", "lanmedorSharedStoreOnly", 1, "lanmedorResourceCapacity", 12));
			var page = UITest.Show<LanmedorPropertyPage>(data);
			var userClass = page.Find<ComboBox>("comboBoxUserClass");
			var capacity = page.Find<NumericUpDown>("numericCapacity");
			Assert.Equal("Room", userClass.Text);
			Assert.True(capacity.Enabled);
			Assert.Equal("12", capacity.Text);

			// Index 4 is Administrator. It sets lanmedorAdmin, clears lanmedorSharedStoreOnly,
			// removes the resource type entirely and disables the capacity box.
			userClass.SelectedIndex = 4;
			Assert.False(capacity.Enabled);
			Assert.True(page.ApplyChanges(true));
			Assert.Equal(1, data.Objects[0]["lanmedorAdmin"]);
			Assert.Equal(0, data.Objects[0]["lanmedorSharedStoreOnly"]);
			Assert.False(data.Objects[0].ContainsKey("lanmedorResourceType"));
			Assert.Equal("Administrator", userClass.Text);

			// Index 3 maps back to a resource. The type is stored in lower case as "equipment",
			// shared store only is set again and the admin flag goes back to 0.
			userClass.SelectedIndex = 3;
			Assert.True(page.ApplyChanges(true));
			Assert.Equal("equipment", data.Objects[0]["lanmedorResourceType"]);
			Assert.Equal(1, data.Objects[0]["lanmedorSharedStoreOnly"]);
			Assert.Equal(0, data.Objects[0]["lanmedorAdmin"]);
		}

		/// <summary>
		/// Pairs each combo box with the list item at the same index, so this relies on the combos
		/// being added in row order. A row with no state keeps a trailing space, as in "Mobile ".
		/// </summary>
		private static string[] States(FeaturesPropertyPage page)
		{
			var list = page.Find<ControlListView>("listFeatures");
			return list.Controls.OfType<ComboBox>().Select((c, i) => list.Items[i].Text + " " + c.Text).ToArray();
		}

		[Fact]
		public void FeaturesPageShowsAndWritesTheFeatureLists()
		{
			var data = new FakeData("CN=Ann", null, FakeData.Object(
				"lanmedorEnabledFeatures", "imap", "lanmedorDisabledFeatures", "pop3", "lanmedorUserArchiveServers", "arch1"));
			var page = UITest.Show<FeaturesPropertyPage>(data);
			// Archiving reads Enabled because an archive server is set, not because of the feature
			// lists. Known features come in a fixed order, and features in neither list show an
			// empty state.
			Assert.Equal(new[] { "Archiving Enabled", "IMAP Enabled", "POP3 Disabled", "Mobile ", "Outlook ", "Web app " }, States(page));

			var combos = page.Find<ControlListView>("listFeatures").Controls.OfType<ComboBox>().ToArray();
			// Row 3 (Mobile) goes to index 1 and row 1 (IMAP) to index 0. The expected writes show
			// that index 1 means Enabled and index 0 means no state, which drops imap from both
			// lists.
			combos[3].SelectedIndex = 1;
			combos[1].SelectedIndex = 0;
			Assert.True(page.IsDirty);
			Assert.True(page.ApplyChanges(true));
			Assert.Equal("mobile", data.Objects[0]["lanmedorEnabledFeatures"]);
			Assert.Equal("pop3", data.Objects[0]["lanmedorDisabledFeatures"]);
			Assert.Equal("arch1", data.Objects[0]["lanmedorUserArchiveServers"]);
		}

		[Fact]
		public void FeaturesListShowsOnlyTheControlsOfTheRowsInView()
		{
			// Forty custom features make the list taller than its view, so the rows at the bottom
			// start out scrolled away.
			var keys = Enumerable.Range(1, 40).Select(i => (object)("custom" + i)).ToArray();
			var page = UITest.Show<FeaturesPropertyPage>(new FakeData("CN=Ann", null, FakeData.Object("lanmedorEnabledFeatures", keys)));
			var list = page.Find<ControlListView>("listFeatures");
			var combos = list.Controls.OfType<ComboBox>().ToArray();
			Application.DoEvents();
			Assert.True(combos.First().Visible);
			Assert.False(combos.Last().Visible);

			// Scrolling to the last row must, after the next paint, hide the first row's combo and
			// show the last row's.
			list.EnsureVisible(combos.Length - 1);
			Application.DoEvents();
			Assert.False(combos.First().Visible);
			Assert.True(combos.Last().Visible);
		}

		[Fact]
		public void FeaturesOfSeveralUsersMergeIntoConflictsThatStayUntouched()
		{
			var data = new FakeData(null, null,
				FakeData.Object("lanmedorEnabledFeatures", new object[] { "imap", "outlook" }),
				FakeData.Object("lanmedorEnabledFeatures", "outlook", "lanmedorDisabledFeatures", new object[] { "imap", "custom1" }));
			var page = UITest.Show<FeaturesPropertyPage>(data);
			// A feature that agrees across both users shows its state. IMAP is enabled for one
			// user and disabled for the other, and custom1 is disabled for only one, so both show
			// as conflicts.
			Assert.Equal(new[] { "Archiving Disabled", "IMAP (conflict)", "POP3 ", "Mobile ", "Outlook Enabled", "Web app ", "custom1 (conflict)" }, States(page));

			// Setting POP3 (row 2) to index 2 adds pop3 to each user's disabled list. The conflict
			// rows stay untouched, so each user keeps its own imap and custom1 entries, and a
			// single value is stored as a plain string.
			page.Find<ControlListView>("listFeatures").Controls.OfType<ComboBox>().ElementAt(2).SelectedIndex = 2;
			Assert.True(page.ApplyChanges(true));
			Assert.Equal(new object[] { "imap", "outlook" }, data.Objects[0]["lanmedorEnabledFeatures"]);
			Assert.Equal("pop3", data.Objects[0]["lanmedorDisabledFeatures"]);
			Assert.Equal(new object[] { "imap", "custom1", "pop3" }, data.Objects[1]["lanmedorDisabledFeatures"]);
		}

		[Fact]
		public void ArchivingDropDownEditsTheArchiveServers()
		{
			var data = new FakeData("CN=Ann", null, FakeData.Object("lanmedorUserArchiveServers", "arch1"));
			var page = UITest.Show<FeaturesPropertyPage>(data);
			// The handler is registered before the drop-down opens an ArchiverDialog. It adds
			// arch2 to the list and confirms.
			UITest.Answer<ArchiverDialog>(dialog =>
			{
				dialog.Find<TextBox>("textBoxValue").Text = "arch2";
				dialog.Find<Button>("buttonAdd").PerformClick();
				dialog.Find<Button>("buttonOK").PerformClick();
			});
			// The list shows its controls when it paints.
			Application.DoEvents();
			page.Find<ControlListView>("listFeatures").Controls.OfType<ComboBox>().First().DroppedDown = true;
			// The dialog's result arrives later, so the loop pumps messages for about two seconds
			// (100 × 20 ms) at most, until the page reports a change.
			for (var i = 0; i < 100 && !page.IsDirty; i++)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
			Assert.True(page.ApplyChanges(true));
			Assert.Equal(new object[] { "arch1", "arch2" }, data.Objects[0]["lanmedorUserArchiveServers"]);
		}
	}
}
