// Stand-in for the maker's library BLSoft (also referenced as MineRia): replaces CheckForUpdates
// and VersionInfo. There is no update server; the product list is read from UpdatesFile, e.g.
// <updates>
//   <product name="SYVIVO Promo Reader" version="1.2.0.0" installer="http://..." releaseNotes="http://..." />
// </updates>
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace BLSoft
{
    public static class CheckForUpdates
    {
        /// <summary>
        /// updates.xml in the company folder, the parent of Utilities.BaseCommonAppPath().
        /// </summary>
        public static string UpdatesFile
        {
            get { return Path.Combine(Directory.GetParent(Utilities.BaseCommonAppPath()).FullName, "updates.xml"); }
        }

        /// <summary>
        /// True when the product is listed and its listed version is not newer than version; false
        /// for a product that is not listed.
        /// </summary>
        public static bool IsUpToDate(string product, string version)
        {
            VersionInfo current = VersionInfo.Parse(GetCurrentVersion(product));
            VersionInfo running = VersionInfo.Parse(version);
            return current != null && running != null && running.CompareTo(current) >= 0;
        }

        /// <summary>
        /// The listed version of the product, "" when it is not listed.
        /// </summary>
        public static string GetCurrentVersion(string product)
        {
            return GetAttribute(product, "version");
        }

        public static string GetInstallerURL(string product)
        {
            return GetAttribute(product, "installer");
        }

        public static string GetReleaseNotesURL(string product)
        {
            return GetAttribute(product, "releaseNotes");
        }

        private static string GetAttribute(string product, string attribute)
        {
            try
            {
                if (File.Exists(UpdatesFile))
                {
                    XElement entry = XDocument.Load(UpdatesFile).Root.Elements("product").FirstOrDefault(e => (string)e.Attribute("name") == product);
                    if (entry != null)
                    {
                        return ((string)entry.Attribute(attribute) ?? string.Empty).Trim();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Log("CheckForUpdates " + UpdatesFile, ex);
            }
            return string.Empty;
        }
    }

    /// <summary>
    /// A dotted version such as 1.2.3.4; missing parts count as 0 when compared.
    /// </summary>
    public class VersionInfo : IComparable<VersionInfo>
    {
        private readonly int[] parts;

        private VersionInfo(int[] parts)
        {
            this.parts = parts;
        }

        /// <summary>
        /// Reads the leading dotted numbers ("1.0.0+abc" gives 1.0.0); null when there are none.
        /// </summary>
        public static VersionInfo Parse(string text)
        {
            Match match = Regex.Match(text ?? string.Empty, @"^\s*\d+(\.\d+)*");
            if (!match.Success)
            {
                return null;
            }
            return new VersionInfo(match.Value.Trim().Split('.').Select(int.Parse).ToArray());
        }

        public int CompareTo(VersionInfo other)
        {
            if (other == null)
            {
                return 1;
            }
            for (int i = 0; i < Math.Max(this.parts.Length, other.parts.Length); i++)
            {
                int a = i < this.parts.Length ? this.parts[i] : 0;
                int b = i < other.parts.Length ? other.parts[i] : 0;
                if (a != b)
                {
                    return a.CompareTo(b);
                }
            }
            return 0;
        }

        public override string ToString()
        {
            return string.Join(".", this.parts);
        }
    }
}
