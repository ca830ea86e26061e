/*
 * Checks two framework services on their own. The cache test runs one key through adding,
 * replacing and removing. The logging test points the local application data folder at a folder
 * that does not exist, then reads back the log text that logging an exception writes there.
 */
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
            // The cast picks the overload that takes only a value; it returns the key the value
            // was stored under, and the later calls reuse that key.
            string key = CacheManager.Add((object)"first");
            Assert.Equal("first", CacheManager.Get(key));
            Assert.Contains(CacheManager.List(), item => item.Key == key);

            // Adding under a key that is already present must replace the stored value, not keep
            // the first one.
            CacheManager.Add(key, "second");
            Assert.Equal("second", CacheManager.Get(key));

            CacheManager.Remove(key);
            Assert.Null(CacheManager.Get(key));
        }

        [Fact]
        public void ExceptionIsLoggedWithItsInnerExceptionsInANewUsersFolder()
        {
            // A new user's local application data folder (under Mono, XDG_DATA_HOME) does not exist yet.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "trace-" + Guid.NewGuid().ToString("N")));
            // The path is built after the variable is set, so it points into the new folder;
            // ReadAllText only succeeds if LogException created that folder itself.
            string log = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "trace.log");

            ExceptionManager.LogException(new InvalidOperationException("outer failure", new IOException("inner failure")));

            string text = File.ReadAllText(log);
            Assert.Contains("Message: outer failure", text);
            Assert.Contains("Severity: Error", text);
            // Inner exceptions are expected to be numbered from 0.
            Assert.Contains("Message(0): inner failure", text);
            Assert.DoesNotContain("EventId", text);
        }
    }
}
