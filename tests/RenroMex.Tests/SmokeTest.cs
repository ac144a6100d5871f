using Xunit;
using Zalsania.Kernel.Extensions;

namespace RenroMex.Tests
{
    public class SmokeTest
    {
        [Fact]
        public void IsTrueIgnoresCase()
        {
            Assert.True("TRUE".IsTrue());
            Assert.False(((string)null).IsTrue());
        }
    }
}
