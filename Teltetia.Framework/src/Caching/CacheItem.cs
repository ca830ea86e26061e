using System;
namespace Teltetia.Framework.Caching
{
    /// <summary>
    /// One entry of the CacheManager: the stored value under its key, and when it was last read.
    /// </summary>
    public class CacheItem
    {
        public CacheItem(string key, object value)
        {
            Key = key;
            Value = value;
            Touch();
        }

        public string Key { get; private set; }

        public object Value { get; set; }

        public DateTime LastAccessed { get; private set; }

        public void Touch()
        {
            LastAccessed = DateTime.Now;
        }
    }
}
