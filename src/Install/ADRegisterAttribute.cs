using System;

namespace LordeTo.Install {
	/**
	 * Attribute for registered classes which should be added to AD schema
	 */
	public class ADRegisterAttribute : Attribute {
		/** LDAP name of AD class */
		public readonly string ObjectName;
		/**
		 * True to enable editing multiple objects at once, null for system default
		 */
		public bool? MultiEdit { get; set; }
		
		/**
		 * Get name of class, fetching from resources (same as AD schema)
		 */
		public string ClassDisplayName { get { return Properties.Resources.ResourceManager.GetString("ClassDisplay_" + ObjectName); } }

		/**
		 * Create ADRegistration attribute
		 */
		public ADRegisterAttribute(string objectName) {
			// ObjectName also forms the resource key "ClassDisplay_" + ObjectName; with no such
			// resource entry, ClassDisplayName is null.
			ObjectName = objectName;
		}
	}
}
