/*
 * Exercises the account kernel types through xUnit: country and state lookup, address formatting,
 * the e-mail and name value objects, and the external-user validator. Each test builds its inputs
 * inline and checks results only through public members, so the tests share no state. The
 * validator test depends on the nested repository stub, which accepts one user and password pair
 * and nothing else.
 */
using System;
using System.IdentityModel.Tokens;
using System.Linq;
using System.ServiceModel;
using RenroMex.Kernel.Account;
using RenroMex.Kernel.Repositories;
using RenroMex.Kernel.Security;
using Xunit;

namespace RenroMex.Tests.Kernel004
{
    public class AccountTests
    {
        [Fact]
        public void InternationalizerGroupsStatesUnderTheirCountry()
        {
            // Country codes match ignoring case and the first entry wins, so the lowercase
            // duplicate is dropped and the count stays at 2. The state under the unknown code XX
            // is not reachable through any country.
            var internationalizer = new AddressInternationalizer(
                new[] { new Country("US", "United States", "1"), new Country("us", "Duplicate"), new Country("DE", "Germany", "49") },
                new[] { new State("US", "CA", "California"), new State("us", "ny", "New York"), new State("US", "NY", "Again"), new State("XX", "Q", "Nowhere") });

            Assert.Equal("United States", internationalizer.Countries["us"].Name);
            Assert.Equal(2, internationalizer.Countries.Count);
            Assert.True(internationalizer.HasCountry("de"));
            Assert.False(internationalizer.HasCountry("XX"));
            Assert.False(internationalizer.HasCountry(null));
            Assert.True(internationalizer.HasStates("US"));
            // DE has a country entry but no states, so HasStates is false even though HasCountry
            // is true.
            Assert.False(internationalizer.HasStates("DE"));
            Assert.Equal("New York", internationalizer.GetStates("US")["NY"].Name);
            // State codes also match ignoring case with the first entry kept, so the later "NY"
            // duplicate does not replace "ny", and the key keeps its first casing.
            Assert.Equal(new[] { "CA", "ny" }, internationalizer.GetStates("us").Keys.OrderBy(k => k));
            Assert.Empty(internationalizer.GetStates("XX"));
        }

        [Fact]
        public void AddressTextSkipsBlankAndExcludedParts()
        {
            // The second street line is empty and is left out of the text, and the spaces around
            // the first line are trimmed.
            var address = new Address(" 1 Main St ", "", "c/o Lee", "Cook", "Chicago", "IL", "US", "60601");

            Assert.Equal("1 Main St, c/o Lee, Chicago, Cook, IL, US, 60601", address.ToString());
            // With these four flags the care-of line, the county and the country are left out,
            // while the order of the remaining parts is kept.
            Assert.Equal("1 Main St, Chicago, IL, 60601", address.ToString(false, false, true, false));
            Assert.Equal(address, new Address(" 1 Main St ", "", "c/o Lee", "Cook", "Chicago", "IL", "US", "60601"));
            // This overload gets seven parts instead of eight, and the result is unequal to the
            // eight-part address, so equality compares the parts and not only the text.
            Assert.NotEqual(address, new Address(" 1 Main St ", "", "c/o Lee", "Chicago", "IL", "US", "60601"));
        }

        [Theory]
        [InlineData(" ann@example.org ", true)]
        [InlineData("a@b", true)]
        [InlineData("@b", false)]
        [InlineData("a@", false)]
        [InlineData("a@b@c", false)]
        [InlineData(" ", false)]
        public void EmailAddressParsesOneInnerAt(string text, bool valid)
        {
            // A valid address has exactly one '@' with text on both sides once trimmed. Invalid
            // text makes Parse throw ArgumentException rather than return null.
            Assert.Equal(valid, EmailAddress.CanParse(text));
            if (!valid)
                Assert.Throws<ArgumentException>(() => EmailAddress.Parse(text));
        }

        [Fact]
        public void EmailAddressKeepsValueInStepWithItsParts()
        {
            var email = new EmailAddress(" ann@example.org ");
            Assert.Equal("ann", email.Username);
            Assert.Equal("example.org", email.Domain);

            // Setting Domain rebuilds Value from the parts. Assigning text that does not parse to
            // Value is ignored and keeps the previous address.
            email.Domain = "example.com";
            Assert.Equal("ann@example.com", email.Value);
            email.Value = "not an address";
            Assert.Equal("ann@example.com", email.Value);
            Assert.Equal(new EmailAddress("ann", "example.com"), email);
            // Parts are checked on construction: a username that already holds an '@' is rejected.
            Assert.Throws<ArgumentException>(() => new EmailAddress("a@b", "c"));
        }

        [Fact]
        public void NameTrimsPartsAndSkipsBlanks()
        {
            // Null and blank parts are skipped when Full is built, so no double space appears.
            var name = new Name(" Ann ", null, "Lee ");

            Assert.Equal("Ann Lee", name.Full);
            // CompareTo ignores case and treats a null middle part like an empty one, giving 0,
            // and any name sorts after null. Equals is stricter and tells these names apart, so a
            // zero from CompareTo does not mean equal.
            Assert.Equal(0, name.CompareTo(new Name("ann", "", "LEE")));
            Assert.Equal(1, name.CompareTo(null));
            Assert.NotEqual(name, new Name("ann", "", "LEE"));
        }

        [Fact]
        public void ExternalUserValidatorAcceptsOnlyKnownUsers()
        {
            // Validate returns normally for the known pair. An empty password or a null user fails
            // with SecurityTokenException, while a wrong password or a null repository fails with
            // FaultException.
            var validator = new ExternalUserValidator(new Users());

            validator.Validate("ann", "secret");
            Assert.Throws<FaultException>(() => validator.Validate("ann", "wrong"));
            Assert.Throws<SecurityTokenException>(() => validator.Validate("ann", ""));
            Assert.Throws<SecurityTokenException>(() => validator.Validate(null, "secret"));
            Assert.Throws<FaultException>(() => new ExternalUserValidator(null).Validate("ann", "secret"));
        }

        /// <summary>
        /// Repository stub that accepts only one fixed user and password pair.
        /// </summary>
        class Users : IExternalUserRepository
        {
            public bool IsKnownUser(string user, string password) { return user == "ann" && password == "secret"; }
        }
    }
}
