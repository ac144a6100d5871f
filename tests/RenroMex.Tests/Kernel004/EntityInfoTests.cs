/*
 * Checks the EntityInfo text round trip and equality, the emptiness rules for entities and
 * relationships, and URI query parameters in UriParsingHelper.
 */
using System;
using System.Collections.Generic;
using RenroMex.Kernel.Extensions;
using RenroMex.Kernel.Relationships;
using Xunit;

namespace RenroMex.Tests.Kernel004
{
    public class EntityInfoTests
    {
        [Fact]
        public void EntityInfoRoundTripsThroughItsText()
        {
            var info = new EntityInfo(Guid.NewGuid(), "Account");

            EntityInfo parsed;
            // ToString output parses back to an equal value. Equality ignores the case of the type
            // name but not the id.
            Assert.True(EntityInfo.TryParse(info.ToString(), out parsed));
            Assert.Equal(info, parsed);
            Assert.True(new EntityInfo(info.Id, "ACCOUNT") == parsed);
            Assert.False(new EntityInfo(Guid.NewGuid(), "Account") == parsed);
        }

        [Theory]
        [InlineData(null)]
        [InlineData("Account")]
        [InlineData("::abc")]
        [InlineData("A::B::C")]
        [InlineData("Account::not-a-guid!")]
        public void TryParseRejectsMalformedText(string text)
        {
            // Text without exactly one '::' separator, or with an id that is not a Guid, is
            // rejected, and the out value is set to null.
            EntityInfo parsed;
            Assert.False(EntityInfo.TryParse(text, out parsed));
            Assert.Null(parsed);
        }

        [Fact]
        public void BlankTypesAndSelfRelationshipsAreEmpty()
        {
            var id = Guid.NewGuid();
            Assert.True(EntityInfo.IsNullOrEmpty(new EntityInfo(id, " ")));
            // A relationship whose two ends share an id and have types equal ignoring case counts
            // as empty.
            Assert.True(RelationshipInfo.IsNullOrEmpty(new RelationshipInfo(new EntityInfo(id, "A"), new EntityInfo(id, "a"))));
        }

        [Fact]
        public void UriParametersWithoutCryptListPassAsTheyAre()
        {
            var uri = UriParsingHelper.AddParametersToUri(new Uri("http://127.0.0.1/page?a=1"),
                new Dictionary<string, string> { { "id", "Account::x y" }, { "a", "2&3" } });

            // Values come back unchanged, keys match ignoring case, and the new "a" replaces the
            // one already in the query. With null as the second argument the result is null.
            var read = UriParsingHelper.GetParameters(null, uri);
            Assert.Equal("Account::x y", read["ID"]);
            Assert.Equal("2&3", read["a"]);
            Assert.Null(UriParsingHelper.GetParameters(uri, null));
        }
    }
}
