namespace LordeTo.Properties
{
	/// <summary>
	/// Strongly typed access to Resources.resx.
	/// </summary>
	internal static class Resources
	{
		private static System.Resources.ResourceManager resourceMan;

		internal static System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
					resourceMan = new System.Resources.ResourceManager("LordeTo.Properties.Resources", typeof(Resources).Assembly);
				return resourceMan;
			}
		}

		internal static System.Globalization.CultureInfo Culture { get; set; }

		private static string Get(string name) => ResourceManager.GetString(name, Culture);

		internal static string Validate_Empty => Get("Validate_Empty");
		internal static string EmailAddressDialog_Title => Get("EmailAddressDialog_Title");
		internal static string EmailAddressDialog_Caption => Get("EmailAddressDialog_Caption");
		internal static string EmailAddressDialog_ErrorEmpty => Get("EmailAddressDialog_ErrorEmpty");
		internal static string EmailAddressDialog_ErrorExists => Get("EmailAddressDialog_ErrorExists");
		internal static string EmailAddressDialog_ErrorDuplicate => Get("EmailAddressDialog_ErrorDuplicate");
		internal static string Conflict => Get("Conflict");
		internal static string Enabled => Get("Enabled");
		internal static string Disabled => Get("Disabled");
		internal static string NameInUse_Title => Get("NameInUse_Title");
		internal static string NameInUse_Message => Get("NameInUse_Message");
		internal static string GeneralHeader_Multiple => Get("GeneralHeader_Multiple");
		internal static string WizardCreate_Switch => Get("WizardCreate_Switch");
		internal static string WizardCreate_Summary => Get("WizardCreate_Summary");

		internal static System.Drawing.Bitmap Lanmedor => (System.Drawing.Bitmap)ResourceManager.GetObject("Lanmedor", Culture);
	}
}
