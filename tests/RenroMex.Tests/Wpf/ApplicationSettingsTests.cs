/*
 * Checks ApplicationSettings as a wrapper over an ApplicationSettingsBase store: names passed to
 * SetEncrypted are written to the store encrypted and read back plain, other names pass through,
 * and failed reads or writes fall back to a default or leave the stored value.
 */
using System.Configuration;
using RenroMex.Wpf.Infrastructure.Encryption;
using RenroMex.Wpf.Infrastructure.Settings;
using Xunit;

namespace RenroMex.Tests.Wpf
{
    public class ApplicationSettingsTests
    {
        /// <summary>
        /// The DefaultSettingValue strings are what the store holds before any write, such as 3 for
        /// MaxReconnectCount.
        /// </summary>
        private class TestSettings : ApplicationSettingsBase
        {
            [UserScopedSetting, DefaultSettingValue("")]
            public string UserName { get { return (string)this["UserName"]; } set { this["UserName"] = value; } }

            [UserScopedSetting, DefaultSettingValue("")]
            public string Password { get { return (string)this["Password"]; } set { this["Password"] = value; } }

            [UserScopedSetting, DefaultSettingValue("3")]
            public int MaxReconnectCount { get { return (int)this["MaxReconnectCount"]; } set { this["MaxReconnectCount"] = value; } }
        }

        [Fact]
        public void EncryptedSettingsAreStoredEncryptedAndReadPlain()
        {
            var store = new TestSettings();
            var settings = new ApplicationSettings(store);
            settings.SetEncrypted(new[] { "Password" });

            settings.SafeSetValue("Password", "s3cret");
            settings.SafeSetValue("UserName", "jane");

            Assert.NotEqual("s3cret", store.Password);
            Assert.False(string.IsNullOrEmpty(store.Password));
            // A fresh PersonalAesEncryptor must be able to reverse what the wrapper stored.
            Assert.Equal("s3cret", new PersonalAesEncryptor().Decrypt(store.Password));
            Assert.Equal("s3cret", settings.SafeGetValue<string>("Password"));
            Assert.Equal("jane", store.UserName);
            Assert.Equal("jane", settings.SafeGetValue<string>("UserName"));
        }

        [Fact]
        public void FailuresGiveTheDefaultOrLeaveTheValue()
        {
            var store = new TestSettings();
            var settings = new ApplicationSettings(store);

            Assert.Equal(3, settings.SafeGetValue("MaxReconnectCount", 0));
            Assert.Equal(7, settings.SafeGetValue("NoSuchSetting", 7));
            // A string setting read as int gives the type's default, 0, rather than throwing.
            Assert.Equal(0, settings.SafeGetValue<int>("UserName"));

            // A value that cannot become an int and an unknown name are both ignored, so the store
            // keeps its default 3.
            settings.SafeSetValue("MaxReconnectCount", "many");
            settings.SafeSetValue("NoSuchSetting", 1);
            Assert.Equal(3, store.MaxReconnectCount);
        }
    }
}
