// Stand-in for the maker's library ReaderUtils: replaces FlowConnect, the client of the Flow
// server's preferences. The server cannot be had, so this reads a preferences XML document from the
// URL (http or a local path), as in stubs/flow-preferences.example.xml:
// <preferences><preference key="DBLocation" value="localhost" />...</preferences>
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using BLSoft;

namespace ReaderUtils
{
    public class FlowConnect
    {
        private readonly string url;

        public FlowConnect(string url)
        {
            this.url = url;
        }

        /// <summary>
        /// The preferences in the document; empty, after logging, when it cannot be read.
        /// </summary>
        public ICollection<FlowPreferenceItem> GetPreferences()
        {
            List<FlowPreferenceItem> items = new List<FlowPreferenceItem>();
            try
            {
                foreach (XElement element in XDocument.Load(this.url).Root.Elements("preference"))
                {
                    items.Add(new FlowPreferenceItem((string)element.Attribute("key"), (string)element.Attribute("value")));
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Log(ErrorLogType.Network, string.Format("FlowConnect {0}: {1}", this.url, ex.Message));
            }
            return items;
        }
    }

    public class FlowPreferenceItem
    {
        public FlowPreferenceItem(string key, string value)
        {
            this.Key = key;
            this.Value = value ?? string.Empty;
        }

        public string Key { get; private set; }

        public string Value { get; private set; }
    }

    public static class FlowPreferenceItemExtensions
    {
        /// <summary>
        /// The value of the preference with the key, "" when absent.
        /// </summary>
        public static string GetValue(this ICollection<FlowPreferenceItem> items, string key)
        {
            FlowPreferenceItem item = items.FirstOrDefault(i => i.Key == key);
            return item != null ? item.Value : string.Empty;
        }
    }
}
