/*
 * Exercises ApplicationState on fresh instances: content lookup that ignores case, settings
 * resolved through the user profile, account-specific keys and application settings, permissions
 * driven by settings, cached lists and users, phone formatting chosen by account country or user
 * language, and openers registered per base type. Each test builds its own state, so none touches
 * the shared instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenroMex.Kernel.Account;
using RenroMex.Kernel.Permissions;
using RenroMex.Kernel.Security;
using RenroMex.Wpf.Infrastructure.Caching;
using RenroMex.Wpf.Infrastructure.Formatters;
using RenroMex.Wpf.Infrastructure.Settings;
using Xunit;

namespace RenroMex.Tests.Wpf
{
    public class ApplicationStateTests
    {
        /// <summary>
        /// Stub user settings that answer only Language; any other name yields the caller's
        /// default.
        /// </summary>
        private class LanguageSettings : IUserSettings
        {
            public string Language;
            public void Reset() { }
            public void Reload() { }
            public void Save() { }
            public T SafeGetValue<T>(string settingName, T defaultValue = default(T))
            {
                return settingName == "Language" ? (T)(object)Language : defaultValue;
            }
            public void SafeSetValue<T>(string settingName, T value) { }
            public void SetEncrypted(IEnumerable<string> settingsNames) { }
        }

        /// <summary>
        /// Builds an account whose details carry the business system id under the key
        /// ApplicationState reads, with an optional country in its address.
        /// </summary>
        private static AccountBase Account(string businessSystemId, string country = null)
        {
            return new AccountBase(Guid.NewGuid(), new Address("", "", "", "", "", country, ""),
                new Dictionary<string, string> { { ApplicationState.AccountBusinessSystemIdKey, businessSystemId } });
        }

        [Fact]
        public void ContentIsFoundIgnoringCaseAndClearedByClear()
        {
            var state = new ApplicationState();
            state.SetContent(new Dictionary<string, string> { { "RenroMex.Global.ErrorMessage", "Oops" } });

            Assert.True(state.HasContent("renromex.global.errormessage"));
            Assert.Equal("Oops", state.FindContent("RENROMEX.GLOBAL.ERRORMESSAGE"));
            Assert.Null(state.FindContent("Missing"));

            state.Clear();
            Assert.False(state.HasContent("RenroMex.Global.ErrorMessage"));
        }

        [Fact]
        public void SettingsPreferProfileThenAccountOverride()
        {
            var state = new ApplicationState();
            state.Settings = new Dictionary<string, string> { { "Hidden", "a, b,,c" }, { "Hidden.BS_42", "x" }, { "Other", "1" } };

            // Splitting on a comma drops the empty entry but keeps the leading space: a, b,,c
            // gives a, then space-b, then c.
            Assert.Equal(new[] { "a", " b", "c" }, state.FindSetting("hidden", ","));
            Assert.False(state.HasSetting("Missing"));

            state.SelectedAccount = Account("42");
            // With business system 42 selected, the key suffixed .BS_42 overrides Hidden, while a
            // key without an override resolves as before.
            Assert.Equal("x", state.FindSetting("Hidden"));
            Assert.Equal("1", state.FindSetting("Other"));

            state.SelectedAccount = Account("7");
            // Account 7 has no override key, so the plain value comes back.
            Assert.Equal("a, b,,c", state.FindSetting("Hidden"));

            // The user's profile wins over application settings; a blank profile value does not.
            state.UserProfile = new UserProfile(Guid.NewGuid(), "u", "F", "L", "e@x.example",
                new Dictionary<string, string> { { "Other", "2" }, { "Hidden", " " } });
            Assert.Equal("2", state.FindSetting("Other"));
            Assert.Equal("a, b,,c", state.FindSetting("Hidden"));

            state.Clear();
            // Clear drops settings and profile; a missing setting is returned as an empty string,
            // not null.
            Assert.Equal("", state.FindSetting("Other"));
        }

        /// <summary>
        /// The plain permission allows when its setting is absent or 1 and denies on 0; the strict
        /// one is refused in every case, its setting never being given.
        /// </summary>
        [Theory]
        [InlineData(null, true)]
        [InlineData("1", true)]
        [InlineData("0", false)]
        public void PermissionsFollowTheirSetting(string setting, bool allowed)
        {
            var state = new ApplicationState();
            if (setting != null)
            {
                state.Settings = new Dictionary<string, string> { { "Crm.Notes.View", setting } };
            }
            state.AddPermissions(new NamedPermission("CanView", new BooleanPermission("Crm.Notes.View")),
                new NamedPermission("CanCreate", new BooleanStrictPermission("Crm.Notes.Create")));

            // Permission names are matched ignoring case.
            Assert.Equal(allowed, state.IsAllowed("canview"));
            Assert.False(state.IsAllowed("CanCreate"));
        }

        [Fact]
        public void ListsAndUsersAreCached()
        {
            var state = new ApplicationState();
            state.AddList("Priorities", new[] { 1, 2 });
            state.AddList<int>("Empty", null);

            Assert.True(state.HasList("Priorities"));
            // A null list counts as absent: HasList is false and FindList gives null.
            Assert.False(state.HasList("Empty"));
            Assert.Equal(new[] { 1, 2 }, state.FindList<int>("Priorities"));
            Assert.Null(state.FindList<int>("Empty"));

            var id = Guid.NewGuid();
            // The null entry is skipped and a repeated id keeps the later user, so one user, first
            // name C, remains.
            state.SaveUsers(new[] { new UserBase(id, new Name("A", "", "B"), null), null, new UserBase(id, new Name("C", "", "D"), null) });
            Assert.Single(state.Users);
            Assert.Equal("C", state.Users[id].Name.First);
        }

        /// <summary>
        /// Account country wins over language: US with en-AU still formats the US way. Without an
        /// account the language decides, and Australian landlines and mobiles are grouped
        /// differently.
        /// </summary>
        [Theory]
        [InlineData("AU", null, "0298765432", "02 9876 5432")]
        [InlineData(null, "en-AU", "0412345678", "0412 345 678")]
        [InlineData(null, "en-US", "5551234567", "555-123-4567")]
        [InlineData("US", "en-AU", "5551234567", "555-123-4567")]
        public void PhoneFormatterFollowsAccountCountryThenLanguage(string country, string language, string phone, string formatted)
        {
            var state = new ApplicationState { UserSettings = new LanguageSettings { Language = language } };
            if (country != null)
            {
                state.SelectedAccount = Account("1", country);
            }

            Assert.Equal(formatted, state.CreatePhoneFormatter().Format(phone));
        }

        [Fact]
        public void OpenerFindsBaseTypeAndSeesOptionsOnlyDuringTheCallback()
        {
            var state = new ApplicationState();
            var opened = new List<string>();
            // The option is read inside the callback, and the opener registered for Exception also
            // receives its subclasses.
            state.RegisterOpener<Exception>(e => opened.Add(e.Message + ":" + state.GetOpenerOption("ParentEditor", "none")));

            state.Open(new ArgumentException("note"), new Dictionary<string, object> { { "ParentEditor", "editor" } });
            // Open of object still dispatches on the runtime type, so the Exception opener runs,
            // seeing no options.
            state.Open<object>(new InvalidOperationException("task"));
            // A string has no opener and is ignored without error.
            state.Open("no opener for strings");

            Assert.Equal(new[] { "note:editor", "task:none" }, opened);
            // Once Open returns the options are gone, so the fallback value comes back.
            Assert.Equal("gone", state.GetOpenerOption("ParentEditor", "gone"));

            state.UnregisterOpener<Exception>();
            state.Open(new Exception("again"));
            // After unregistering, opening adds nothing.
            Assert.Equal(2, opened.Count);
        }
    }
}
