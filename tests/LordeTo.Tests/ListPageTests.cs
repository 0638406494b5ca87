/*
 * UI tests of the distribution-list pages: editing addresses through EmailAddressDialog, the
 * account check box that enables the other controls, and the query pages' filter validation and
 * writes. List builds one list with a mail address, two otherMailbox addresses, a filter and a
 * search base. Addresses prefixes the bold item with "*", and the assertions show that this marks
 * the mail address, listed first.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using LordeTo.Controls;
using LordeTo.PropertyPages;
using LordeTo.UI;
using Xunit;

namespace LordeTo.Tests
{
	public class ListPageTests
	{
		private static FakeData List()
		{
			return new FakeData("CN=Sales", "LDAP://DC=example,DC=com", FakeData.Object(
				"lanmedorAccount", 1, "description", "Sales team", "mail", "sales@example.com",
				"otherMailbox", new object[] { "team@example.com", "vertrieb@example.com" },
				"lanmedorFilter", "(department=Sales)", "lanmedorSearchBase", "OU=Staff,DC=example,DC=com"));
		}

		private static string[] Addresses(Control page)
		{
			return page.Find<ListView>("listAddresses").Items.Cast<ListViewItem>().Select(i => i.Font.Bold ? "*" + i.Text : i.Text).ToArray();
		}

		[Fact]
		public void DistributionListPageEditsTheAddresses()
		{
			var data = List();
			var page = UITest.Show<DynamicDistListPropertyPage>(data);
			page.Find<EmailAddressesControl>("emailAddresses").CheckUnique = false;
			Assert.Equal("Sales", page.Find<Label>("labelName").Text);
			Assert.True(page.Find<CheckBox>("checkBoxLanmedor").Checked);
			Assert.Equal("Sales team", page.Find<TextBox>("description").Text);
			Assert.Equal(new[] { "*sales@example.com", "team@example.com", "vertrieb@example.com" }, Addresses(page));

			UITest.Answer<EmailAddressDialog>(dialog =>
			{
				dialog.Find<TextBox>("textValue").Text = "";
				dialog.Find<Button>("buttonOK").PerformClick();
				Assert.Equal("Enter an email address.", dialog.Find<Label>("labelError").Text);
				dialog.Find<TextBox>("textValue").Text = "Team@example.com";
				dialog.Find<Button>("buttonOK").PerformClick();
				Assert.Equal("This address is already in the list.", dialog.Find<Label>("labelError").Text);
				dialog.Find<TextBox>("textValue").Text = "all@example.com";
				dialog.Find<Button>("buttonOK").PerformClick();
			});
			page.Find<Button>("buttonAdd").PerformClick();
			var list = page.Find<ListView>("listAddresses");
			list.Items.Cast<ListViewItem>().Single(i => i.Text == "all@example.com").Selected = true;
			// The new default becomes bold and first, and the old default sales@ moves among the
			// others. Deleting team@ then leaves three.
			page.Find<Button>("buttonSetDefault").PerformClick();
			list.Items.Cast<ListViewItem>().Single(i => i.Text == "team@example.com").Selected = true;
			page.Find<Button>("buttonDelete").PerformClick();
			Assert.Equal(new[] { "*all@example.com", "sales@example.com", "vertrieb@example.com" }, Addresses(page));

			Assert.True(page.ApplyChanges(true));
			// The default goes to mail and the rest go to otherMailbox as an array. The filter on
			// the other page keeps its value.
			Assert.Equal("all@example.com", data.Objects[0]["mail"]);
			Assert.Equal(new object[] { "sales@example.com", "vertrieb@example.com" }, data.Objects[0]["otherMailbox"]);
			Assert.Equal("(department=Sales)", data.Objects[0]["lanmedorFilter"]);
		}

		[Fact]
		public void AccountSwitchDisablesTheOtherControls()
		{
			var page = UITest.Show<DynamicDistListPropertyPage>(List());
			// PropertyPageBase passes the switch state to every bound control that is not itself a
			// switch. The general control still stays enabled.
			page.Find<CheckBox>("checkBoxLanmedor").CheckState = CheckState.Unchecked;
			Assert.False(page.Find<EmailAddressesControl>("emailAddresses").Enabled);
			Assert.False(page.Find<CheckBox>("checkBoxAddressBookHidden").Enabled);
			Assert.True(page.Find<LanmedorObjectGeneralControl>("lanmedorObjectGeneralControl1").Enabled);
			Assert.True(page.IsDirty);

			// Checking the box again restores the value that was read, so the page is clean.
			page.Find<CheckBox>("checkBoxLanmedor").CheckState = CheckState.Checked;
			Assert.True(page.Find<EmailAddressesControl>("emailAddresses").Enabled);
			Assert.False(page.IsDirty);
		}

		[Fact]
		public void QueryPagesRefuseAnEmptyFilterAndWriteTheQuery()
		{
			var data = List();
			var page = UITest.Show<DynamicDistListPropertyQueryPage>(data);
			var filter = page.Find<TextBox>("textFilter");
			Assert.Equal("(department=Sales)", filter.Text);
			// Whitespace fails validation before anything is applied. The label turns red and the
			// tooltip carries the message.
			filter.Text = " ";
			Assert.False(page.ApplyChanges(true));
			Assert.Equal(Color.Red, page.Find<Label>("labelFilter").ForeColor);
			Assert.Equal("LDAP filter must not be empty.", page.ToolTip.GetToolTip(filter));

			filter.Text = "(department=Ops)";
			page.Find<TextBox>("textSearchBase").Text = "OU=Ops,DC=example,DC=com";
			Assert.True(page.ApplyChanges(true));
			// Only the two changed attributes are written, filter first.
			Assert.Equal(new[] { "lanmedorFilter", "lanmedorSearchBase" }, data.Written);
			Assert.Equal("OU=Ops,DC=example,DC=com", data.Objects[0]["lanmedorSearchBase"]);

			// With two objects, the name label reports a selection of several. ApplyChanges(false)
			// applies without saving, as a wizard page does, so Saves stays 0.
			var several = new FakeData(null, null, FakeData.Object(), FakeData.Object());
			var addressList = UITest.Show<AddressListPropertyQueryPage>(several);
			Assert.Equal("Several objects are selected.", addressList.Find<Label>("labelName").Text);
			Assert.True(addressList.ApplyChanges(false));
			Assert.Equal(0, several.Saves);
		}
	}
}
