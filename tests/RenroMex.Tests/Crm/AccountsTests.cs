using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using RenroMex.Crm.Accounts.Wpf.AccountManagerReference;
using RenroMex.Crm.Accounts.Wpf.AccountsBootStrapperReference;
using RenroMex.Crm.Accounts.Wpf.Model;
using RenroMex.Crm.Core.Wpf.CoreBootStrapperReference;
using RenroMex.Crm.Core.Wpf.Model;
using Xunit;
using AccountsStartUpData = RenroMex.Crm.Accounts.Wpf.AccountsBootStrapperReference.StartUpData;

namespace RenroMex.Tests.Crm
{
    [Collection("Crm services")]
    public class AccountsTests
    {
        class Manager : AccountManager
        {
            public Manager(SoapStandIn server) { ClientFactory = name => new MyAccountManagerClient(server.Binding, server.Address); }
        }

        class Boot : RenroMex.Crm.Accounts.Wpf.Model.AccountsBootStrapper
        {
            public Boot(SoapStandIn server) { ClientFactory = name => new AccountsBootStrapperClient(server.Binding, server.Address); }
        }

        class Core : CoreBootStrapper
        {
            public Core(SoapStandIn server) { ClientFactory = name => new MyCoreBootStrapperClient(server.Binding, server.Address); }
        }

        [Fact]
        public void OpeningAnAccountLoadsItsDetailsThroughLoadAccountDetails()
        {
            using (var server = new SoapStandIn())
            using (var queue = new InlineTaskQueue())
            {
                var accountGuid = Guid.NewGuid();
                server.Reply("LoadAccountDetails", new Account { Id = accountGuid, Name = "Farm" });
                var done = new TaskCompletionSource<Tuple<Account, Exception>>();

                new Manager(server).LoadAccountDetails(accountGuid, (res, err) => done.SetResult(Tuple.Create(res, err)));

                var outcome = SoapStandIn.Outcome(done);
                Assert.Null(outcome.Item2);
                Assert.Equal("Farm", outcome.Item1.Name);
                var call = server.Calls.Take();
                Assert.Equal("LoadAccountDetails", call.Key);
                Assert.Contains("<accountGuid>" + accountGuid + "</accountGuid>", call.Value);
                Assert.True(queue.Tasks.Values.Single());
            }
        }

        [Fact]
        public void QualifierMetadataComesBackThroughGetStartUpData()
        {
            using (var server = new SoapStandIn())
            using (var queue = new InlineTaskQueue())
            {
                server.Reply("GetStartUpData", new AccountsStartUpData
                {
                    QualifierMetadata = new ObservableCollection<QualifierMetadata> { new QualifierMetadata { QualifierName = "HomePhone", DisplayOrder = 2 } }
                });
                var done = new TaskCompletionSource<Tuple<AccountsStartUpData, Exception>>();

                new Boot(server).GetStartupData((res, err) => done.SetResult(Tuple.Create(res, err)));

                var outcome = SoapStandIn.Outcome(done);
                Assert.Null(outcome.Item2);
                var metadata = outcome.Item1.QualifierMetadata.Single();
                Assert.Equal("HomePhone", metadata.QualifierName);
                Assert.Equal(2, metadata.DisplayOrder);
                Assert.Equal("GetStartUpData", server.Calls.Take().Key);
                Assert.True(queue.Tasks.Values.Single());
            }
        }

        /// <summary>
        /// A service fault reaches the callback as its error, with no result, and the task is
        /// still closed; reading the result of a failed call would throw on the completion thread.
        /// </summary>
        [Theory]
        [InlineData("core")]
        [InlineData("accounts")]
        [InlineData("details")]
        public void AFaultReachesTheCallbackAsItsError(string service)
        {
            using (var server = new SoapStandIn { Fault = "boom" })
            using (var queue = new InlineTaskQueue())
            {
                var done = new TaskCompletionSource<Tuple<object, Exception>>();
                Action<object, Exception> r = (res, err) => done.SetResult(Tuple.Create(res, err));
                if (service == "core") new Core(server).GetStartupData(Guid.NewGuid(), (a, e) => r(a, e));
                if (service == "accounts") new Boot(server).GetStartupData((a, e) => r(a, e));
                if (service == "details") new Manager(server).LoadAccountDetails(Guid.NewGuid(), (a, e) => r(a, e));

                var outcome = SoapStandIn.Outcome(done);
                Assert.Contains("boom", outcome.Item2.Message);
                Assert.Null(outcome.Item1);
                Assert.True(queue.Tasks.Values.Single());
            }
        }
    }
}
