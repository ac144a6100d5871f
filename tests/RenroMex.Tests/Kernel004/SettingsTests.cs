/*
 * Tests settings and context services: case-insensitive profile settings, the simple setting
 * provider, the setting and list repositories, typed Pop on temporary storage, and localized
 * strings driven by context. The class belongs to an xUnit collection, so it does not run in
 * parallel with other tests in that collection. The localization test changes the shared Context
 * and StringContext values and restores them in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using RenroMex.Kernel.Context;
using RenroMex.Kernel.Extensions;
using RenroMex.Kernel.List;
using RenroMex.Kernel.Security;
using RenroMex.Kernel.Settings;
using RenroMex.Kernel.Storage;
using Xunit;
using StringContext = Zalsania.Kernel.Text.StringContext;

namespace RenroMex.Tests.Kernel004
{
    [Collection("StringContext.Language")]
    public class SettingsTests
    {
        [Fact]
        public void UserProfileFindsSettingsInAnyCaseAndSplitsLists()
        {
            // Blank values count as missing, list values are split with empty entries dropped, and
            // a missing setting gives an empty string or an empty array.
            var profile = new UserProfile(Guid.NewGuid(), "ann", "Ann", "Lee", "ann@example.org",
                new Dictionary<string, string> { { "Queues", "a,,b" }, { "Blank", " " } });

            Assert.True(profile.HasSetting("QUEUES"));
            Assert.Equal(new[] { "a", "b" }, profile.FindSetting("queues", ","));
            Assert.False(profile.HasSetting("Blank"));
            Assert.Equal("", profile.FindSetting("Missing"));
            Assert.Empty(profile.FindSetting("Missing", ","));
        }

        [Fact]
        public void SimpleSettingProviderTreatsBlankAndMissingAlike()
        {
            // Unlike UserProfile, this provider matches names by case: "A" is found but "a" is
            // not.
            var provider = new SimpleSettingProvider(new Dictionary<string, string> { { "A", "x;y" }, { "B", "\t" } });
            Assert.Equal(new[] { "x", "y" }, provider.FindSetting("A", ";"));
            Assert.False(provider.HasSetting("B"));
            Assert.False(provider.HasSetting("a"));
            Assert.Equal("", new SimpleSettingProvider().FindSetting("A"));
        }

        [Fact]
        public void SettingRepositoryReplacesOnSetAndOverwritesOnAdd()
        {
            // SetSettings replaces everything, while AddSettings merges and overwrites by key
            // through the given comparer. So b replaces B and three keys remain.
            var repository = new SettingRepository(StringComparer.OrdinalIgnoreCase);
            repository.SetSettings(new Dictionary<string, string> { { "A", "1" }, { "B", "2" } });
            repository.AddSettings(new Dictionary<string, string> { { "b", "3" }, { "C", "4" } });

            Assert.Equal("3", repository.FindById("B"));
            Assert.Equal(3, repository.FindAll().Count);

            repository.SetSettings(new Dictionary<string, string> { { "D", "5" } });
            Assert.False(repository.Contains("A"));
            Assert.True(repository.Contains("d"));
            Assert.False(repository.Contains(null));

            // A null dictionary clears the repository, and a new repository starts empty.
            repository.SetSettings(null);
            Assert.Empty(repository.FindAll());
            Assert.False(new SettingRepository().Contains("d"));
        }

        [Fact]
        public void ListRepositoryStoresListsByKey()
        {
            // Adding under an existing key replaces the list. An unknown key gives null, and a
            // null key throws ArgumentNullException.
            var repository = new ListRepository(null);
            repository.AddList("k", new object[] { 1 });
            repository.AddList("k", new object[] { 2, 3 });

            Assert.True(repository.Contains("k"));
            Assert.Equal(new object[] { 2, 3 }, repository.FindById("k"));
            Assert.Null(repository.FindById("other"));
            Assert.Throws<ArgumentNullException>(() => repository.AddList(null, new object[0]));
        }

        [Fact]
        public void PopConvertsTheStoredObject()
        {
            var storage = new SearchTests.Storage();
            var id = storage.Push("42");

            // Pop<T> converts the stored value, so the string 42 comes back as an int.
            Assert.Equal(42, storage.Pop<int>(id));

            var culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // The culture is switched to one with a comma decimal separator and restored
                // afterwards, and the decimal still comes back as 1.5.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                Assert.Equal(1.5, storage.Pop<double>(storage.Push(1.5m)));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void LocalizedFollowsTheLanguageContextValue()
        {
            // Both spellings are read here and restored later, LANGUAGE first and Language last,
            // so the original Language value is the one left in place.
            var before = Context.Instance.Read("Language");
            var beforeUpper = Context.Instance.Read("LANGUAGE");
            var language = StringContext.Instance.Language;
            // Each piece is tagged with a context value and the pieces are joined with ♥.
            // Localized picks the piece whose context matches the current language.
            var text = "Hello".WithDefaultContext() + "♥" + "Hallo".WithContext("de") + "♥" + "Salut".WithContext("fr-FR");
            try
            {
                // de-AT selects the piece tagged de.
                Context.Instance.Register("Language", "de-AT");
                Assert.Equal("de-AT", Context.Instance.Read("Language"));
                Assert.Equal("Hallo", text.Localized());

                Context.Instance.Register("LANGUAGE", "fr-FR");
                // Registering under the upper-case key changes what Localized reads, so it is
                // treated as the same key.
                Assert.Equal("Salut", text.Localized());

                Context.Instance.Register("Language", "it");
                // it matches no tag, so the default piece is used. Text with no tags comes back
                // unchanged.
                Assert.Equal("Hello", text.Localized());
                Assert.Equal("plain", "plain".Localized());
                // Context values keep their order, with de second.
                Assert.Equal("de", text.GetContextValues().Keys.ElementAt(1));
            }
            finally
            {
                Context.Instance.Register("LANGUAGE", beforeUpper);
                Context.Instance.Register("Language", before);
                StringContext.Instance.Language = language;
            }
        }
    }
}
