/*
 * Holds a process-wide, string-keyed cache in a Hashtable, wrapping each value in a CacheItem and
 * taking one shared lock for every read and write. Callers either supply a key or get a new GUID
 * key back. Get touches an item before returning its value.
 */
using System;
using System.Collections.Generic;
using System.Collections;
namespace Teltetia.Framework.Caching
{
    public static class CacheManager
    {
        /// <summary>
        /// Every member that reads or writes this table locks syncObject first.
        /// </summary>
        static readonly Hashtable realCache = new Hashtable();
        static readonly object syncObject = new object();		

        public static void Add(string key, object value)
        {
            AddToRealCache(key, value, true);
        }
        /// <summary>
        /// The caller must keep the returned key, because it is the only way to read the value
        /// back.
        /// </summary>
        public static string Add(object value)
        {
            string key = Guid.NewGuid().ToString();
            AddToRealCache(key, value, false);
            return key;
        }

		/// <summary>
		/// A missing key and a stored null value both return null.
		/// </summary>
		public static object Get(string key)
		{
			lock (syncObject)
			{
				if (realCache[key] != null)
				{
					CacheItem item = (CacheItem)realCache[key];
					item.Touch();
					return item.Value;
				}
            }

			return null;
		}

        public static List<CacheItem> List()
		{
			List<CacheItem> list = null;

			lock (syncObject)
			{
                // Copies the items while the lock is held, so callers can enumerate the list
                // without holding the lock.
                list = new List<CacheItem>(realCache.Count);
				IDictionaryEnumerator enumerator = realCache.GetEnumerator();
				while(enumerator.MoveNext())
					list.Add((CacheItem)enumerator.Value);

			}

			return list;
		}	

		 public static void Remove(string key)
		 {
			 lock (syncObject)
			{
				if (realCache[key] != null)
				{
					realCache.Remove(key);
				}
			}
		}

		static void AddToRealCache(string key, object value, bool replace)
        {
			lock (syncObject)
			{
				// For an existing key, replace true stores a new CacheItem, and false changes only
				// the Value of the current item.
				if (realCache[key] != null)
				{
					if (replace)
					{
						CacheItem item = new CacheItem(key, value);
						realCache[key] = item;
                        System.Console.WriteLine("CacheManager.AddToRealCache: Replace item");
					} else
                    {
						((CacheItem)realCache[key]).Value = value;
                        System.Console.WriteLine("CacheManager.AddToRealCache: Add item");
					}

					return;
				}

				CacheItem cacheItem = new CacheItem(key, value);
				realCache.Add(key, cacheItem);
			}
		}
	}
}
