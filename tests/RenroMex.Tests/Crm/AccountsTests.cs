/*
 * Drives the account manager and accounts bootstrapper wrappers against the SOAP listener and
 * inline task queue defined in CoreTests.cs. Each test registers replies, makes one wrapper call
 * whose callback completes a TaskCompletionSource, and waits on it. It then checks the result or
 * error, the operation recorded by the listener and, in most tests, that the wrapper's single
 * queued task was marked complete.
 */
using System;
using System.Collections.Generic;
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
    /// <summary>
    /// Shares the non-parallel collection with CoreTests, so no two of these tests swap the
    /// process-wide task queue at the same time.
    /// </summary>
    [Collection("Crm services")]
    public class AccountsTests
    {
        class Manager : AccountManager
        {
            /// <summary>
            /// The factory ignores the client name and points every client at this test's listener
            /// binding and address.
            /// </summary>
            public Manager(SoapStandIn server) { ClientFactory = name => new MyAccountManagerClient(server.Binding, server.Address); }
        }

        class Boot : RenroMex.Crm.Accounts.Wpf.Model.AccountsBootStrapper
        {
            /// <summary>
            /// Same redirection for the accounts bootstrapper client.
            /// </summary>
            public Boot(SoapStandIn server) { ClientFactory = name => new AccountsBootStrapperClient(server.Binding, server.Address); }
        }

        class Core : CoreBootStrapper
        {
            /// <summary>
            /// Same redirection for the core bootstrapper client, used by the fault test.
            /// </summary>
            public Core(SoapStandIn server) { ClientFactory = name => new MyCoreBootStrapperClient(server.Binding, server.Address); }
        }

        /// <summary>
        /// One random id per test run, shared by the calls, the registered replies and the
        /// assertions.
        /// </summary>
        static readonly Guid AccountGuid = Guid.NewGuid();

        /// <summary>Calls one IAccountManager member; its callback's result and error complete the task.</summary>
        static void Call(IAccountManager m, string member, TaskCompletionSource<Tuple<object, Exception>> done)
        {
            // r delivers a result/error pair. If a wrapper called back twice, SetResult would
            // throw on the second call.
            Action<object, Exception> r = (res, err) => done.SetResult(Tuple.Create(res, err));
            // v adapts error-only callbacks of void operations, pairing the error with a null
            // result.
            Action<Exception> v = err => r(null, err);
            // The saves that take an account get one carrying AccountGuid. The other inputs are
            // empty new objects.
            var account = new Account { Id = AccountGuid };
            switch (member)
            {
                // The only row where the member and operation names differ: this member goes out
                // as FindByPhoneCriteria.
                case "FindAccountsByPhone": m.FindAccountsByPhone(new PhoneCriteria(), (a, e) => r(a, e)); break;
                case "LoadAccountDetails": m.LoadAccountDetails(AccountGuid, (a, e) => r(a, e)); break;
                case "FindByIds": m.FindByIds(new ObservableCollection<Guid> { AccountGuid }, (a, e) => r(a, e)); break;
                case "FindMergeableAccounts": m.FindMergeableAccounts("A-1", (a, e) => r(a, e)); break;
                case "FindByCriteria": m.FindByCriteria(new AccountCriteria(), (a, e) => r(a, e)); break;
                case "CanAddRegNo": m.CanAddRegNo(3, "R-9", (a, e) => r(a, e)); break;
                case "SaveAccountDetails": m.SaveAccountDetails(account, v); break;
                case "AddSecondaryContact": m.AddSecondaryContact(new SecondaryContact(), v); break;
                case "UpdateSecondaryContact": m.UpdateSecondaryContact(new SecondaryContact(), v); break;
                case "SaveEquipments": m.SaveEquipments(account, v); break;
                case "SaveMarketSegments": m.SaveMarketSegments(account, v); break;
                case "SaveQualifiers": m.SaveQualifiers(account, v); break;
                case "AddCropMix": m.AddCropMix(new CropMix(), v); break;
                case "UpdateCropMix": m.UpdateCropMix(new CropMix(), v); break;
                case "DeleteCropMix": m.DeleteCropMix(new CropMix(), v); break;
                case "AddBudget": m.AddBudget(new Budget(), v); break;
                case "UpdateBudget": m.UpdateBudget(new Budget(), v); break;
                case "DeleteBudget": m.DeleteBudget(new Budget(), v); break;
                case "SaveAddressDetails": m.SaveAddressDetails(account, v); break;
                case "SaveRecordManagers": m.SaveRecordManagers(account, v); break;
                // An unknown member name throws, so a mistyped InlineData row fails instead of
                // hanging until the wait runs out.
                default: throw new ArgumentException(member);
            }
        }

        /// <summary>
        /// Each row pairs a wrapper member with the SOAP operation name the listener should record
        /// for it.
        /// </summary>
        [Theory]
        [InlineData("FindAccountsByPhone", "FindByPhoneCriteria")]
        [InlineData("LoadAccountDetails", "LoadAccountDetails")]
        [InlineData("FindByIds", "FindByIds")]
        [InlineData("FindMergeableAccounts", "FindMergeableAccounts")]
        [InlineData("FindByCriteria", "FindByCriteria")]
        [InlineData("CanAddRegNo", "CanAddRegNo")]
        [InlineData("SaveAccountDetails", "SaveAccountDetails")]
        [InlineData("AddSecondaryContact", "AddSecondaryContact")]
        [InlineData("UpdateSecondaryContact", "UpdateSecondaryContact")]
        [InlineData("SaveEquipments", "SaveEquipments")]
        [InlineData("SaveMarketSegments", "SaveMarketSegments")]
        [InlineData("SaveQualifiers", "SaveQualifiers")]
        [InlineData("AddCropMix", "AddCropMix")]
        [InlineData("UpdateCropMix", "UpdateCropMix")]
        [InlineData("DeleteCropMix", "DeleteCropMix")]
        [InlineData("AddBudget", "AddBudget")]
        [InlineData("UpdateBudget", "UpdateBudget")]
        [InlineData("DeleteBudget", "DeleteBudget")]
        [InlineData("SaveAddressDetails", "SaveAddressDetails")]
        [InlineData("SaveRecordManagers", "SaveRecordManagers")]
        public void EachAccountManagerCallReachesItsOperationAndHandsBackItsResult(string member, string operation)
        {
            using (var server = new SoapStandIn())
            using (var queue = new InlineTaskQueue())
            {
                // All four list operations share one reply holding a single account named "Farm".
                // Void operations get no reply, so their response element is empty.
                var found = new ObservableCollection<Account> { new Account { Id = AccountGuid, Name = "Farm" } };
                foreach (var op in new[] { "FindByPhoneCriteria", "FindByIds", "FindMergeableAccounts", "FindByCriteria" })
                    server.Reply(op, found);
                server.Reply("LoadAccountDetails", found[0]);
                server.Reply("CanAddRegNo", true);
                var done = new TaskCompletionSource<Tuple<object, Exception>>();

                Call(new Manager(server), member, done);

                // Waits up to 20 seconds for the callback.
                var outcome = SoapStandIn.Outcome(done);
                Assert.Null(outcome.Item2);
                // Take blocks until the serving thread records the call. It records only after
                // closing the response, so the callback can arrive first.
                Assert.Equal(operation, server.Calls.Take().Key);
                // Checks by result shape: lists carry the Farm account, LoadAccountDetails the
                // account with AccountGuid, CanAddRegNo true, and the void operations null.
                if (outcome.Item1 is IList<Account>)
                    Assert.Equal("Farm", ((IList<Account>)outcome.Item1).Single().Name);
                else if (operation == "LoadAccountDetails")
                    Assert.Equal(AccountGuid, ((Account)outcome.Item1).Id);
                else if (operation == "CanAddRegNo")
                    Assert.Equal(true, outcome.Item1);
                else
                    Assert.Null(outcome.Item1);
                // Exactly one task was queued for the call, and the wrapper marked it complete.
                Assert.True(queue.Tasks.Values.Single());
            }
        }

        [Fact]
        public void MergeAccountKeepsTheOrderOfAccountProspectAndUpdater()
        {
            using (var server = new SoapStandIn())
            using (new InlineTaskQueue())
            {
                // Three distinct ids, so swapping any two arguments would put an id in the wrong
                // element.
                var ids = new[] { Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid() };
                var done = new TaskCompletionSource<Exception>();

                new Manager(server).MergeAccount(ids[0], ids[1], ids[2], done.SetResult);

                // The callback hands back only an exception, and null means the call succeeded.
                Assert.Null(SoapStandIn.Outcome(done));
                var body = server.Calls.Take().Value;
                Assert.Contains("<accountGuid>" + ids[0] + "</accountGuid>", body);
                Assert.Contains("<prospectGuid>" + ids[1] + "</prospectGuid>", body);
                Assert.Contains("<updatedBy>" + ids[2] + "</updatedBy>", body);
            }
        }

        [Fact]
        public void QualifierMetadataComesBackThroughGetStartUpData()
        {
            using (var server = new SoapStandIn())
            using (var queue = new InlineTaskQueue())
            {
                // The reply holds one qualifier with a name and a display order, and both must
                // come back intact.
                server.Reply("GetStartUpData", new AccountsStartUpData
                {
                    QualifierMetadata = new ObservableCollection<QualifierMetadata> { new QualifierMetadata { QualifierName = "HomePhone", DisplayOrder = 2 } }
                });
                var done = new TaskCompletionSource<Tuple<AccountsStartUpData, Exception>>();

                // The accounts bootstrapper takes no arguments, and its reply comes back under
                // GetStartUpData.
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
            // With Fault set, every request gets HTTP 500 and a SOAP fault whose faultstring is
            // "boom".
            using (var server = new SoapStandIn { Fault = "boom" })
            using (var queue = new InlineTaskQueue())
            {
                var done = new TaskCompletionSource<Tuple<object, Exception>>();
                Action<object, Exception> r = (res, err) => done.SetResult(Tuple.Create(res, err));
                // The row picks one of three wrappers, each with its own client type, to show that
                // every one turns a fault into a callback error.
                if (service == "core") new Core(server).GetStartupData(Guid.NewGuid(), (a, e) => r(a, e));
                if (service == "accounts") new Boot(server).GetStartupData((a, e) => r(a, e));
                if (service == "details") new Manager(server).LoadAccountDetails(Guid.NewGuid(), (a, e) => r(a, e));

                var outcome = SoapStandIn.Outcome(done);
                Assert.Contains("boom", outcome.Item2.Message);
                Assert.Null(outcome.Item1);
                // Even a failed call marks its queued task complete.
                Assert.True(queue.Tasks.Values.Single());
            }
        }
    }
}
