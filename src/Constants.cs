using System.Collections.Generic;
using LordeTo.Controls;

namespace LordeTo
{
	/// <summary>
	/// Settings of this build of the plug-in.
	/// </summary>
	public static class Constants
	{
		public static class Global
		{
			/// <summary>
			/// Prefix of every Lanmedor attribute in the directory schema.
			/// </summary>
			public const string PREFIX = "lanmedor";
			/// <summary>
			/// Mail domain proposed for new addresses; null derives it from the directory.
			/// </summary>
			public const string EXPLICIT_DEFAULT_MAIL_DOMAIN = null;
			public const ADObjectControlBase.ObjectReferenceCheck OBJECT_REFERENCE_CHECK = ADObjectControlBase.ObjectReferenceCheck.Value;
			/// <summary>
			/// Whether a selection of several objects gets the pages, where a sheet doesn't say.
			/// </summary>
			public const bool MULTI_EDIT = true;
		}

		public static class Server
		{
			public const string FILE_PATH = "/var/lib/lanmedor";
			public const int HTTP_PORT = 80;
			public const int SSL_PORT = 443;
			public const bool ENABLED = true;
			public const bool INIT_ADDRESS = true;
		}

		public static class Features
		{
			/// <summary>
			/// Custom features: key as stored, then the name shown.
			/// </summary>
			public static readonly Dictionary<string, string> FEATURES = new Dictionary<string, string>();
		}
	}
}
