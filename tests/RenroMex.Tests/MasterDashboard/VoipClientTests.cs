using System;
using System.Threading.Tasks;
using RenroMex.MasterDashboard.Wpf.Model;
using Xunit;

namespace RenroMex.Tests.MasterDashboard
{
    public class VoipClientTests
    {
        [Fact]
        public void ConnectHandsAnUnreachableHubErrorToItsCallback()
        {
            // The hub's URL keeps its https scheme and path but takes this machine as its host,
            // where no hub listens.
            var client = new VoipClient(new Uri("https://127.0.0.1/"));
            var done = new TaskCompletionSource<Exception>();

            client.Connect(Guid.NewGuid(), "101", done.SetResult);

            Assert.True(done.Task.Wait(TimeSpan.FromSeconds(60)));
            Assert.NotNull(done.Task.Result);
        }
    }
}
