/*
 * COM-visible classes, each with a fixed Guid and an ADRegister naming its directory class. Each
 * class passes its page types to either the property sheet base or the wizard extension base. The
 * example host finds a wizard extension by matching the ADRegister object name. Because of this,
 * the computer class and the address list class each have both a sheet and a wizard.
 */
using System.Runtime.InteropServices;

using LordeTo.Install;
using LordeTo.PropertyPages;
using LordeTo.UI;

namespace LordeTo
{
	// The classes that the directory admin console creates, one per object class and kind.

	[ComVisible(true), Guid("3B7E0C52-9A41-4F1E-8C2D-5E6A7B8C9D01"), ADRegister("user")]
	public class UserPropertySheet : PropertySheetBase
	{
		public UserPropertySheet() : base(typeof(LanmedorPropertyPage), typeof(FeaturesPropertyPage)) { }
	}

	[ComVisible(true), Guid("3B7E0C52-9A41-4F1E-8C2D-5E6A7B8C9D02"), ADRegister("computer")]
	public class ComputerPropertySheet : PropertySheetBase
	{
		public ComputerPropertySheet() : base(typeof(ServerPropertyPage)) { }
	}

	/// <summary>
	/// Registered for the same class as the computer sheet. Its separate Guid keeps the two COM
	/// objects distinct.
	/// </summary>
	[ComVisible(true), Guid("3B7E0C52-9A41-4F1E-8C2D-5E6A7B8C9D03"), ADRegister("computer")]
	public class ComputerWizardExtension : WizardExtensionBase
	{
		public ComputerWizardExtension() : base(typeof(ServerWizardPage)) { }
	}

	/// <summary>
	/// PREFIX is a constant, so the class name is joined at compile time. Changing PREFIX renames
	/// the company, dynamic list and address list classes together.
	/// </summary>
	[ComVisible(true), Guid("3B7E0C52-9A41-4F1E-8C2D-5E6A7B8C9D04"), ADRegister(Constants.Global.PREFIX + "Company")]
	public class CompanyPropertySheet : PropertySheetBase
	{
		public CompanyPropertySheet() : base(typeof(CompanyQuotaPropertyPage), typeof(CompanyRightsPropertyPage)) { }
	}

	[ComVisible(true), Guid("3B7E0C52-9A41-4F1E-8C2D-5E6A7B8C9D05"), ADRegister(Constants.Global.PREFIX + "DynamicDistList")]
	public class DynamicDistListPropertySheet : PropertySheetBase
	{
		public DynamicDistListPropertySheet() : base(typeof(DynamicDistListPropertyPage), typeof(DynamicDistListPropertyQueryPage)) { }
	}

	[ComVisible(true), Guid("3B7E0C52-9A41-4F1E-8C2D-5E6A7B8C9D06"), ADRegister(Constants.Global.PREFIX + "AddressList")]
	public class AddressListPropertySheet : PropertySheetBase
	{
		public AddressListPropertySheet() : base(typeof(AddressListPropertyQueryPage)) { }
	}

	[ComVisible(true), Guid("3B7E0C52-9A41-4F1E-8C2D-5E6A7B8C9D07"), ADRegister(Constants.Global.PREFIX + "AddressList")]
	public class AddressListWizardExtension : WizardExtensionBase
	{
		public AddressListWizardExtension() : base(typeof(AddressListWizardCreatePage)) { }
	}
}
