/*
 * Keeps a map from names to timestamps, which can be serialized through BLSoft's dictionary type.
 * Each method here takes the same private lock before touching the map, so calls from different
 * threads do not interleave inside it.
 */
using BLSoft;
using System.Collections.Generic;
using System.Linq;

namespace CylaLio
{
    public class ScheduleFileInfo
    {
        /// <summary>
        /// Reading or replacing the map through this property is not covered by TimeStampLock.
        /// </summary>
        public SerializableDictionary<string, System.DateTime> TimeStamp { get; set; }
        private object TimeStampLock = new object();

        public ScheduleFileInfo()
        {
            TimeStamp = new SerializableDictionary<string, System.DateTime>();
        }

        public void Clear()
        {
            lock(TimeStampLock)
            {
                TimeStamp.Clear();
            }
        }

        /// <summary>
        /// Returns true only if at least one key was removed; names in keepKeys that are absent
        /// from the map are ignored.
        /// </summary>
        public bool ClearAllExcept(List<string> keepKeys)
        {
            var retVal = false;

            lock(TimeStampLock)
            {
                // ToList copies the keys first, so removing entries does not alter the collection
                // being enumerated.
                foreach (var k in TimeStamp.Keys.Except(keepKeys).ToList())
                {
                    if(TimeStamp.Remove(k))
                    {
                        retVal = true;
                    }
                }
            }

            return retVal;
        }
        public bool ContainsKey(string keyName)
        {
            lock(TimeStampLock)
            {
                return TimeStamp.ContainsKey(keyName);
            }
        }

        public bool TryGet(string keyName, out System.DateTime val)
        {
            lock(TimeStampLock)
            {
                return TimeStamp.TryGetValue(keyName, out val);
            }
        }

        /// <summary>
        /// Only overwrites a key that already exists; an unknown key is ignored and not added.
        /// </summary>
        public void Update(string keyName, System.DateTime val)
        {
            lock(TimeStampLock)
            {
                if (TimeStamp.ContainsKey(keyName))
                    TimeStamp[keyName] = val;
            }
        }

        /// <summary>
        /// Dictionary.Add throws on a key already present, so an existing name needs Update
        /// instead.
        /// </summary>
        public void Add(string keyName, System.DateTime lastUpdateTime)
        {
            lock (TimeStampLock)
            {
                TimeStamp.Add(keyName, lastUpdateTime);
            }
        }

        public void Remove(string keyName)
        {
            lock(TimeStampLock)
            {
                TimeStamp.Remove(keyName);
            }
        }
    }
}
