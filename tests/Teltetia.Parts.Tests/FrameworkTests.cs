using System;
using System.IO;
using Teltetia.Framework.Caching;
using Teltetia.Framework.ExceptionManagement;
using Xunit;

namespace Teltetia.Parts.Tests
{
    public class FrameworkTests
    {
        [Fact]
        public void CacheAddsReplacesAndRemoves()
        {
            string key = CacheManager.Add((object)"first");
            Assert.Equal("first", CacheManager.Get(key));
            Assert.Contains(CacheManager.List(), item => item.Key == key);

            CacheManager.Add(key, "second");
            Assert.Equal("second", CacheManager.Get(key));

            CacheManager.Remove(key);
            Assert.Null(CacheManager.Get(key));
        }

        [Fact]
        public void ExceptionIsLoggedWithItsInnerExceptions()
        {
            string log = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "trace.log");
            long before = File.Exists(log) ? new FileInfo(log).Length : 0;

            ExceptionManager.LogException(new InvalidOperationException("outer failure", new IOException("inner failure")));

            string text;
            using (var stream = File.OpenRead(log))
            {
                stream.Seek(before, SeekOrigin.Begin);
                text = new StreamReader(stream).ReadToEnd();
            }
            Assert.Contains("Message: outer failure", text);
            Assert.Contains("Severity: Error", text);
            Assert.Contains("Message(0): inner failure", text);
            Assert.DoesNotContain("EventId", text);
        }
    }
}
