/*
 * UI tests that put the company quota and rights pages on real forms over FakeData and act on them
 * as a user would: through named child controls, focus changes and the object picker. They then
 * check what ApplyChanges writes back. Company builds one company with a quota override, a hard
 * limit of 2048 and one warning recipient. Passing other recipients gives a second company that
 * differs only there.
 */
using System.Linq;
using System.Windows.Forms;

using LordeTo.Controls;
using LordeTo.PropertyPages;
using Tulpep.ActiveDirectoryObjectPicker;
using Xunit;

namespace LordeTo.Tests
{
	public class CompanyPageTests
	{
		private static FakeData Company(string recipients = "CN=Ann,OU=Staff,DC=example,DC=com")
		{
			return new FakeData("CN=Acme", "LDAP://DC=example,DC=com", FakeData.Object(
				"lanmedorQuotaOverride", 1, "lanmedorQuotaHard", 2048, "lanmedorQuotaCompanyWarningRecipients", recipients));
		}

		[Fact]
		public void QuotaPageShowsStoredSizesAndWritesOnlyTheChangedOne()
		{
			var data = Company();
			var page = UITest.Show<CompanyQuotaPropertyPage>(data);
			var quota = page.Find<QuotaControl>("quotaCompany");
			var hard = quota.Find<StorageSizeInput>("sizeHardLimit");
			// The stored 2048 shows as the number 2 with the unit Gb.
			Assert.Equal(2048u, hard.Value);
			Assert.Equal("2", hard.Find<NumericUpDown>("numericValue").Text);
			Assert.Equal("Gb", hard.Find<ComboBox>("comboBoxUnit").Text);
			Assert.False(page.IsDirty);

			// Only the changed attribute is written, and the data is saved once. The page is clean
			// again because saving reads the data back into the page.
			hard.Value = 3072;
			Assert.True(page.IsDirty);
			Assert.True(page.ApplyChanges(true));
			Assert.Equal(new[] { "lanmedorQuotaHard" }, data.Written);
			Assert.Equal(3072, data.Objects[0]["lanmedorQuotaHard"]);
			Assert.Equal(1, data.Saves);
			Assert.False(page.IsDirty);
		}

		[Fact]
		public void HardLimitTakesWhatIsTypedWhenTheFocusLeaves()
		{
			var data = Company();
			var page = UITest.Show<CompanyQuotaPropertyPage>(data);
			var quota = page.Find<QuotaControl>("quotaCompany");
			var hardInput = quota.Find<StorageSizeInput>("sizeHardLimit");
			var hard = hardInput.Find<NumericUpDown>("numericValue").Find<TextBox>();
			var soft = quota.Find<StorageSizeInput>("sizeSoftLimit").Find<NumericUpDown>("numericValue").Find<TextBox>();

			// Clearing the field and moving the focus removes the attribute, since FakeData drops
			// empty values. The unit then falls back to Mb, and a typed 3 is stored as 3.
			UITest.Type(hard, "", soft);
			Assert.True(page.ApplyChanges(true));
			Assert.False(data.Objects[0].ContainsKey("lanmedorQuotaHard"));

			Assert.Equal("Mb", hardInput.Find<ComboBox>("comboBoxUnit").Text);
			UITest.Type(hard, "3", soft);
			Assert.Equal("3", hard.Text);
			Assert.True(page.ApplyChanges(true));
			Assert.Equal(3, data.Objects[0]["lanmedorQuotaHard"]);
		}

		[Fact]
		public void RecipientListAddsThroughThePickerSkipsDuplicatesAndRemoves()
		{
			var data = Company();
			var page = UITest.Show<CompanyQuotaPropertyPage>(data);
			var recipients = page.Find<ADObjectListControl>("adWarningRecipients");
			Assert.Equal(new[] { "CN=Ann,OU=Staff,DC=example,DC=com" }, recipients.GetItems());

			// The answer is queued before the click, because the click blocks in the modal picker.
			// Ann is already listed, so only Bob is added after her.
			UITest.Answer<DirectoryObjectPickerDialog>(picker =>
			{
				picker.Find<TextBox>("textNames").Text = "CN=Bob,OU=Staff,DC=example,DC=com\nCN=Ann,OU=Staff,DC=example,DC=com";
				picker.Find<Button>("buttonOK").PerformClick();
			});
			recipients.Find<Button>("buttonPick").PerformClick();
			Assert.Equal(new[] { "CN=Ann,OU=Staff,DC=example,DC=com", "CN=Bob,OU=Staff,DC=example,DC=com" }, recipients.GetItems());

			var list = recipients.Find<ListView>("listObjects");
			// Removing Ann leaves one recipient, which is stored as a bare string.
			list.Items[0].Selected = true;
			recipients.Find<Button>("buttonRemove").PerformClick();
			Assert.True(page.IsDirty);
			Assert.True(page.ApplyChanges(true));
			Assert.Equal(new[] { "lanmedorQuotaCompanyWarningRecipients" }, data.Written);
			Assert.Equal("CN=Bob,OU=Staff,DC=example,DC=com", data.Objects[0]["lanmedorQuotaCompanyWarningRecipients"]);
		}

		[Fact]
		public void SeveralCompaniesKeepQuotasEditableButNotTheLists()
		{
			// With two companies, the quota control stays editable but the recipient list is
			// disabled. The rights page re-enables its list when a single company is assigned,
			// since every Data assignment re-checks this.
			var data = new FakeData(null, null, Company().Objects[0], Company("CN=Bob").Objects[0]);
			var page = UITest.Show<CompanyQuotaPropertyPage>(data);
			Assert.True(page.Find<QuotaControl>("quotaCompany").Enabled);
			Assert.False(page.Find<ADObjectListControl>("adWarningRecipients").Enabled);

			var rights = UITest.Show<CompanyRightsPropertyPage>(data);
			Assert.False(rights.Find<ADObjectListControl>("adRemoteAdministrators").Enabled);
			rights.Data = Company();
			Assert.True(rights.Find<ADObjectListControl>("adRemoteAdministrators").Enabled);
		}

		[Fact]
		public void RightsPageListsBothPrivileges()
		{
			// The view privilege holds two values in an array and the admin privilege holds one
			// bare value. Both read back as lists.
			var data = new FakeData("CN=Acme", null, FakeData.Object(
				"lanmedorViewPrivilege", new object[] { "OU=A,DC=example,DC=com", "OU=B,DC=example,DC=com" }, "lanmedorAdminPrivilege", "CN=Ann,DC=example,DC=com"));
			var page = UITest.Show<CompanyRightsPropertyPage>(data);
			Assert.Equal(2, page.Find<ADObjectListControl>("adRemoteView").GetItems().Count());
			Assert.Equal(new[] { "CN=Ann,DC=example,DC=com" }, page.Find<ADObjectListControl>("adRemoteAdministrators").GetItems());
		}
	}
}
