/*
 * Derives default values for directory objects from their names, using the cn part of the object's
 * name and the DC parts of its parent's path. InitEmailAddress and InitServerName fill a field
 * only when asked to initialise it and it is still blank. Both rely on GetName for the cn and on
 * GetDomainName for the suffix. Any exception along the way yields an empty string.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;

namespace LordeTo.Binding
{
    public static class ADUtil
    {
        private const string PREFIX_PATH = "ldap://";

        public static string PathToDistinguishedName(string path)
        {
            if (path.ToLower().StartsWith(PREFIX_PATH))
            {
                path = path.Substring(PREFIX_PATH.Length);
            }

            var slashIndex = path.IndexOf('/');
            if (slashIndex >= 0)
            {
                path = path.Substring(slashIndex + 1);
            }
            return path;
        }

        public static IEnumerable<string> ExtractParts(string dn, string partName)
        {
            var parts = dn.Split(',');
            // Matching ignores case and keeps the order of appearance; for "CN=srv1,OU=Servers"
            // and partName "cn" the sequence yields "srv1". Results are lazy, so nothing runs
            // until the sequence is enumerated.
            var expectedPrefix = partName.ToLower() + "=";
            foreach (var p in parts)
            {
                if (p.ToLower().StartsWith(expectedPrefix))
                {
                    yield return p.Substring(expectedPrefix.Length);
                }
            }
        }

        public static string InitEmailAddress(Data data, string current, bool init)
        {
            if (!init || !string.IsNullOrWhiteSpace(current))
            {
                // Data entered already or shouldn't change.
                return current;
            }

            try
            {
                var userPrincipalName = (string) data.GetValue("userPrincipalName").RawValue;

                if (string.IsNullOrEmpty(userPrincipalName))
                {
                    userPrincipalName = GetName(data);
                }

                if (userPrincipalName != null)
                {
                    var atIndex = userPrincipalName.IndexOf('@');
                    if (atIndex >= 0)
                    {
                        userPrincipalName = userPrincipalName.Substring(0, atIndex);
                    }

                    var domainName = GetDomainName(data);
                    if (!string.IsNullOrWhiteSpace(domainName))
                    {
                        userPrincipalName += "@" + domainName;
                    }

                    return userPrincipalName;
                }
            }
            catch (Exception) { }
            return "";
        }

        /// <summary>
        /// Proposes a host name as cn plus the domain; for example, "srv1" under
        /// DC=corp,DC=ex,DC=com gives "srv1.corp.ex.com".
        /// </summary>
        public static string InitServerName(Data data, string current, bool init)
        {
            if (!init || !string.IsNullOrWhiteSpace(current))
            {
                // Data entered already or shouldn't change.
                return current;
            }

            try
            {
                var name = GetName(data);
                if (!string.IsNullOrWhiteSpace(name))
                {
                    var domainName = GetDomainName(data);
                    if (!string.IsNullOrWhiteSpace(domainName))
                    {
                        name += "." + domainName;
                    }

                    return name;
                }
            }
            catch (Exception) { }
            return "";
        }

        private static string GetName(Data data)
        {
            var path = data.Name;
            if (!string.IsNullOrWhiteSpace(path))
            {
                // First throws when the name has no cn part, and the callers' catch turns that
                // into an empty result.
                return ADUtil.ExtractParts(path, "cn").First();
            }
            return null;
        }

        private static string GetDomainName(Data data)
        {
            // A non-blank configured domain takes precedence over the parent path, for e-mail
            // addresses and server names alike.
            var forcedDomainName = Constants.Global.EXPLICIT_DEFAULT_MAIL_DOMAIN;
            if (!string.IsNullOrWhiteSpace(forcedDomainName))
            {
                return forcedDomainName;
            }
            else
            {
                var parent = data.Parent;
                if (string.IsNullOrWhiteSpace(parent))
                {
                    return null;
                }

                var parentDn = ADUtil.PathToDistinguishedName(parent);
                var parts = ADUtil.ExtractParts(parentDn, "DC");
                // All DC components are joined: DC=corp,DC=ex,DC=com yields "corp.ex.com".
                return string.Join(".", parts);
            }
        }
    }
}
