/*
 * Tests the permission manager and its building blocks: named permissions loaded from XAML, lookup
 * by name ignoring case, fallback to user settings for unknown names, and the boolean, And, Or,
 * Not, Allow and Deny rules. Each permission is checked against a settings source, either the
 * profile given to the manager or one passed to IsAllowed. The XAML check runs in a separate
 * AppDomain, and its results come back as an object array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenroMex.Kernel.Permissions;
using RenroMex.Kernel.Security;
using RenroMex.Kernel.Settings;
using Xunit;

namespace RenroMex.Tests.Kernel004
{
    public class PermissionTests
    {
        /// <summary>
        /// Markup for the configured check: Edit needs CanEdit set and ReadOnly unset, View is
        /// marked LoadForAllUsers, Admin always allows, and Report has no rule of its own.
        /// </summary>
        const string Xaml = @"<PermissionManager xmlns='clr-namespace:RenroMex.Kernel.Permissions;assembly=RenroMex.Kernel'>
  <NamedPermission Name='Edit'>
    <And>
      <BooleanStrictPermission Setting='CanEdit' />
      <Not><BooleanStrictPermission Setting='ReadOnly' /></Not>
    </And>
  </NamedPermission>
  <NamedPermission Name='View' LoadForAllUsers='True'>
    <Or><Deny /><BooleanStrictPermission Setting='CanView' /></Or>
  </NamedPermission>
  <NamedPermission Name='Admin'><Allow /></NamedPermission>
  <NamedPermission Name='Report' />
</PermissionManager>";

        /// <summary>
        /// Builds a profile from alternating name and value arguments, and a later pair with the
        /// same name overwrites an earlier one.
        /// </summary>
        static UserProfile User(params string[] pairs)
        {
            var settings = new Dictionary<string, string>();
            for (var i = 0; i < pairs.Length; i += 2)
                settings[pairs[i]] = pairs[i + 1];
            return new UserProfile(Guid.NewGuid(), "login", "Ann", "Lee", "ann@example.org", settings);
        }

        /// <summary>
        /// Mono's XAML reader fails once its WindowsBase is loaded (it maps System.Windows.Media
        /// twice), and other tests load it, so the configured manager is checked in a fresh domain.
        /// </summary>
        public sealed class ConfiguredXamlCheck : MarshalByRefObject
        {
            /// <summary>
            /// Returns only strings and booleans so the results can cross back over the domain
            /// boundary.
            /// </summary>
            public object[] Run()
            {
                // The profile uses the lowercase name canedit, yet IsAllowed("edit") is true, so
                // both permission names and setting names match ignoring case.
                var manager = new PermissionManager(User("canedit", "1"));
                manager.Configure(Xaml);
                return new object[]
                {
                    string.Join(",", manager.Select(p => p.Name)),
                    manager.IsAllowed("edit"),
                    manager.IsAllowed("Edit", User("CanEdit", "1", "ReadOnly", "1")),
                    manager.IsAllowed("View"),
                    manager.IsAllowed("View", User("CanView", "1")),
                    manager.IsAllowed("Admin"),
                    manager.IsAllowed("Report"),
                    manager.IsAllowed("Report", User("Report", "0")),
                    string.Join(",", manager.GetSettingNamesUsedForAllUsers())
                };
            }
        }

        [Fact]
        public void ConfiguredXamlPermissionsAreCheckedAgainstUserSettings()
        {
            // The domain reuses the current setup so it can load the test assembly. Unload sits in
            // finally so the domain is freed even when the assertion fails.
            var domain = AppDomain.CreateDomain("xaml", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                var check = (ConfiguredXamlCheck)domain.CreateInstanceAndUnwrap(typeof(ConfiguredXamlCheck).Assembly.FullName, typeof(ConfiguredXamlCheck).FullName);
                // In order: names in markup order. Edit is allowed for the manager's profile and
                // refused once ReadOnly is set. View is refused without CanView and allowed with
                // it. Admin is allowed. Report is allowed when the setting is absent and refused
                // when it is 0. Only CanView is listed as used for all users.
                Assert.Equal(new object[] { "Edit,View,Admin,Report", true, false, false, true, true, true, false, "CanView" }, check.Run());
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        [Fact]
        public void BadXamlThrowsAndKeepsPermissionsAndUnknownNamesFallBackToSettings()
        {
            // The profile sets Edit to 0, yet the added Allow rule decides, so a named permission
            // takes precedence over a setting of the same name.
            var manager = new PermissionManager(User("Edit", "0"));
            manager.Add("Edit", new Allow());
            Assert.True(manager.IsAllowed("Edit"));

            // A failed configuration leaves the earlier permissions in place.
            Assert.ThrowsAny<Exception>(() => manager.Configure("<not xaml"));

            Assert.Single(manager);
            Assert.True(manager.IsAllowed("Edit"));
            // An unknown name with no setting is allowed, and both casings return the same
            // permission instance.
            Assert.True(manager.IsAllowed("Missing"));
            Assert.Same(manager.GetPermission("Missing"), manager.GetPermission("MISSING"));
        }

        [Fact]
        public void AddReplacesSameNamedPermissionAndIgnoresUnnamed()
        {
            var manager = new PermissionManager(new SimpleSettingProvider());
            // A name that differs only in case replaces the earlier entry, and null or empty names
            // are ignored. One permission remains, and it denies.
            manager.Add("Edit", new Allow());
            manager.Add(new NamedPermission("EDIT", new Deny()));
            manager.Add(new NamedPermission(null, new Allow()));
            manager.Add("", new Allow());

            Assert.False(manager.IsAllowed("edit"));
            Assert.Single(manager);

            // AddRange follows the same replace rule: Edit gets Allow back and X is added.
            manager.AddRange(new[] { new NamedPermission("Edit", new Allow()), new NamedPermission("X", new Deny()) });
            Assert.True(manager.IsAllowed("Edit"));
            Assert.Equal(2, manager.Count());
        }

        [Theory]
        [InlineData(null, true, false)]
        [InlineData("", true, false)]
        [InlineData("1", true, true)]
        [InlineData("true", false, false)]
        [InlineData("0", false, false)]
        public void BooleanPermissionsReadTheSetting(string value, bool expectedLenient, bool expectedStrict)
        {
            // The lenient BooleanPermission allows when the setting is missing, empty or 1, and
            // the strict form allows only on 1. Neither accepts the word true.
            var settings = new Dictionary<string, string>();
            if (value != null)
                settings["S"] = value;
            var provider = new SimpleSettingProvider(settings);

            Assert.Equal(expectedLenient, new BooleanPermission("S").IsAllowed(provider));
            Assert.Equal(expectedStrict, new BooleanStrictPermission("S").IsAllowed(provider));
        }

        [Fact]
        public void EmptyCompositesFollowTheirOwnDefaults()
        {
            // An empty And denies, while an empty Or and an empty Not allow. A null child does not
            // make And deny, so Allow alone decides.
            Assert.False(new And().IsAllowed(null));
            Assert.True(new Or().IsAllowed(null));
            Assert.True(new Not().IsAllowed(null));
            Assert.True(new And(new Allow(), null).IsAllowed(null));
            Assert.False(new Or(new Deny()).IsAllowed(null));
        }
    }
}
