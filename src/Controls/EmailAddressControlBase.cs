/*
 * Provides email address properties bound to the directory "mail" attribute, with or without a
 * required value and with or without a uniqueness check. The uniqueness check runs a directory
 * search for the address in either mail or otherMailbox and reports a duplicate error when any
 * entry matches.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;
using System.Text;
using LordeTo.Binding;
using LordeTo.UI;
using LordeTo.Properties;

namespace LordeTo.Controls {
	public class EmailAddressControlBase : ControlBase {
		private static EmailInUseValidator EmailInUse = new EmailInUseValidator();

		/// <summary>
		/// These four variants pair a required value and a uniqueness check in every combination.
		/// </summary>
		protected static readonly Binding.Property.String PROPERTY_MAIL = new Binding.Property.String("mail", null, new Validator.Multi(new Validator[] { Validator.NotEmpty, EmailInUse }));
		protected static readonly Binding.Property.String PROPERTY_MAIL_OPTIONAL = new Binding.Property.String("mail", null, EmailInUse);
		protected static readonly Binding.Property.String PROPERTY_MAIL_NOT_UNIQUE = new Binding.Property.String("mail", null, Validator.NotEmpty);
		protected static readonly Binding.Property.String PROPERTY_MAIL_OPTIONAL_NOT_UNIQUE = new Binding.Property.String("mail", null, Validator.Any);
		protected static readonly Binding.Property.List<string> PROPERTY_OTHER_MAILBOX = new Binding.Property.List<string>("otherMailbox", null);

		public static string FindUserByEmail(string email) {
			using (var searcher = new DirectorySearcher()) {
				// Escaping backslash, asterisk, parentheses and NUL keeps typed text from changing
				// the filter syntax; "a*b" becomes "a\2ab".
				var escaped = EscapeLdapFilterValue(email);
				searcher.Filter = "(|(mail=" + escaped + ")(otherMailbox=" + escaped + "))";

				var result = searcher.FindOne();
				if (result == null)
					return null;
				// Returns the path of the first matching entry, or null when none matches.
				return result.Path;
			}
		}

		private static string EscapeLdapFilterValue(string value) {
			if (value == null)
				return null;
			var builder = new StringBuilder();
			foreach (var c in value) {
				switch (c) {
					case '\\':
						builder.Append("\\5c");
						break;
					case '*':
						builder.Append("\\2a");
						break;
					case '(':
						builder.Append("\\28");
						break;
					case ')':
						builder.Append("\\29");
						break;
					case '\0':
						builder.Append("\\00");
						break;
					default:
						builder.Append(c);
						break;
				}
			}
			return builder.ToString();
		}

		public EmailAddressControlBase() {

		}

		private class EmailInUseValidator : Validator {
			public override string ValidateData(string name, object value, bool isMultiEdit) {
				// An absent value passes without a search.
				if (value == null)
					return null;
				var existingPath = FindUserByEmail(value.ToString());
				// Any entry already holding the address in either attribute makes the value
				// invalid.
				if (existingPath != null)
					return Resources.EmailAddressDialog_ErrorDuplicate;
				return null;
			}
		}
	}
}
