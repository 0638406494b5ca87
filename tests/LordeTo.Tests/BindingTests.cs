/*
 * Unit tests of the binding layer over FakeData: how list properties store values, how mail and
 * server names are proposed, the NotEmpty validator, and check-box bindings over one or several
 * objects. The assertions show that a property named "Items" is stored as "lanmedorItems". Each
 * test builds its own data, and only the static list property is shared.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using LordeTo.Binding;
using LordeTo.UI;
using Xunit;

namespace LordeTo.Tests
{
	public class BindingTests
	{
		private static readonly Property.List<string> LIST = new Property.List<string>("Items");

		[Fact]
		public void AddValueStoresBareThenArrayAndSkipsDuplicates()
		{
			var data = new FakeData("CN=a", null, FakeData.Object());
			// One value is stored bare, not as a one-element array. Adding "x" again changes
			// nothing, and a second distinct value turns the storage into an array.
			LIST.AddValue(data, "x");
			Assert.Equal("x", data.Objects[0]["lanmedorItems"]);
			LIST.AddValue(data, "x");
			Assert.Equal("x", data.Objects[0]["lanmedorItems"]);
			LIST.AddValue(data, "y");
			Assert.Equal(new object[] { "x", "y" }, data.Objects[0]["lanmedorItems"]);
			LIST.AddValue(data, "y");
			LIST.AddValue(data, "z");
			Assert.Equal(new object[] { "x", "y", "z" }, data.Objects[0]["lanmedorItems"]);
		}

		[Fact]
		public void RemoveValueKeepsTheStorageShape()
		{
			// Removing shrinks the array, and a single survivor is stored bare. An absent value
			// changes nothing, and removing the last value deletes the key.
			var data = new FakeData("CN=a", null, FakeData.Object("lanmedorItems", new object[] { "x", "y", "z" }));
			LIST.RemoveValue(data, "y");
			Assert.Equal(new object[] { "x", "z" }, data.Objects[0]["lanmedorItems"]);
			LIST.RemoveValue(data, "x");
			Assert.Equal("z", data.Objects[0]["lanmedorItems"]);
			LIST.RemoveValue(data, "absent");
			Assert.Equal("z", data.Objects[0]["lanmedorItems"]);
			LIST.RemoveValue(data, "z");
			Assert.False(data.Objects[0].ContainsKey("lanmedorItems"));
		}

		[Fact]
		public void ListChangesApplyToEachObjectOnItsOwn()
		{
			// Each object is changed on its own. Object 0 holds a bare "a", loses it and then
			// holds a bare "c". Object 1 goes from ["a","b"] to "b" and then to ["b","c"].
			var data = new FakeData(null, null, FakeData.Object("lanmedorItems", "a"), FakeData.Object("lanmedorItems", new object[] { "a", "b" }));
			LIST.RemoveValue(data, "a");
			LIST.AddValue(data, "c");
			Assert.Equal("c", data.Objects[0]["lanmedorItems"]);
			Assert.Equal(new object[] { "b", "c" }, data.Objects[1]["lanmedorItems"]);
		}

		[Fact]
		public void DomainProposalsJoinAllDomainComponents()
		{
			var computer = new FakeData("CN=srv1", "LDAP://dc1/OU=Servers,DC=example,DC=com", FakeData.Object());
			// "srv1" plus the parent's DC values, joined with dots, gives "srv1.example.com"; the
			// OU and the server part "dc1" are dropped. A value already present is kept, and false
			// proposes nothing.
			Assert.Equal("srv1.example.com", ADUtil.InitServerName(computer, "", true));
			Assert.Equal("kept", ADUtil.InitServerName(computer, "kept", true));
			Assert.Equal("", ADUtil.InitServerName(computer, "", false));

			var user = new FakeData("CN=Jane Doe", "LDAP://OU=Staff,DC=example,DC=com", FakeData.Object("userPrincipalName", "jane@corp.local"));
			// The part of userPrincipalName before the @ is joined with the parent's domain. Once
			// the attribute is cleared, the object's name "Jane Doe" is used as it is, space
			// included.
			Assert.Equal("jane@example.com", ADUtil.InitEmailAddress(user, null, true));
			user.Objects[0].Clear();
			Assert.Equal("Jane Doe@example.com", ADUtil.InitEmailAddress(user, null, true));
		}

		[Fact]
		public void NotEmptyRefusesBlankValuesExceptForSeveralObjects()
		{
			// Null and whitespace are refused with "<name> must not be empty.". Passing true for
			// several objects lets "" through, and 0 counts as filled. Combined with Any,
			// NotEmpty's refusal still stands.
			Assert.Equal("Filter must not be empty.", Validator.NotEmpty.ValidateData("Filter", null, false));
			Assert.NotNull(Validator.NotEmpty.ValidateData("Filter", "  ", false));
			Assert.Null(Validator.NotEmpty.ValidateData("Filter", "", true));
			Assert.Null(Validator.NotEmpty.ValidateData("Port", 0, false));
			var multi = new Validator.Multi(Validator.Any, Validator.NotEmpty);
			Assert.NotNull(multi.ValidateData("Filter", "", false));
		}

		[Fact]
		public void CheckBoxesShowConflictsAndInvertedValues()
		{
			var control = new ControlBase();
			var check = new CheckBox();
			var inverted = new CheckBox();
			control.Controls.Add(check);
			control.Controls.Add(inverted);
			check.Bind(control, new Property.Bool("Hidden"));
			inverted.BindNot(control, new Property.Bool("Account"));

			// Hidden differs (1 and 0), so the box shows Indeterminate. Account is 1 on both, so
			// the inverted box shows Unchecked. Loading leaves the control clean.
			control.Data = new FakeData(null, null, FakeData.Object("lanmedorHidden", 1, "lanmedorAccount", 1), FakeData.Object("lanmedorHidden", 0, "lanmedorAccount", 1));
			Assert.Equal(CheckState.Indeterminate, check.CheckState);
			Assert.Equal(CheckState.Unchecked, inverted.CheckState);
			Assert.False(control.IsDirty);

			// A missing attribute reads as false. Unchecking the inverted box stores 1, and only
			// that changed property is written.
			var single = new FakeData("CN=a", null, FakeData.Object());
			control.Data = single;
			Assert.Equal(CheckState.Unchecked, check.CheckState);
			Assert.Equal(CheckState.Checked, inverted.CheckState);
			inverted.CheckState = CheckState.Unchecked;
			Assert.True(control.IsDirty);
			control.ApplyChanges(single);
			Assert.Equal(new[] { "lanmedorAccount" }, single.Written);
			Assert.Equal(1, single.Objects[0]["lanmedorAccount"]);
		}
	}
}
