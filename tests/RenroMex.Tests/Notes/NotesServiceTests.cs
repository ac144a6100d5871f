using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using RenroMex.Crm.Notes.Wpf.Model;
using RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference;
using RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference;
using RenroMex.Kernel.Differences;
using RenroMex.Kernel.Relationships;
using RenroMex.Tests.Crm;
using RenroMex.Wpf.Infrastructure.Caching;
using Xunit;
using Note = RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference.Note;
using NoteTask = RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference.Task;

namespace RenroMex.Tests.Notes
{
    /// <summary>
    /// The module's proxies against the SOAP stand-in of the back end (the view models above them
    /// need WPF, which Mono lacks).
    /// </summary>
    [Collection("Crm services")]
    public class NotesServiceTests
    {
        class Hub : NotesManager
        {
            public Hub(SoapStandIn server) { ClientFactory = name => new NoteManagerServiceClient(server.Binding, server.Address); }
        }

        class Boot : MyNotesBootStrapper
        {
            public Boot(SoapStandIn server) { ClientFactory = name => new NotesBootStrapperClient(server.Binding, server.Address); }
        }

        static readonly FieldInfo settingsField = typeof(ApplicationState).GetField("settings", BindingFlags.NonPublic | BindingFlags.Instance);

        [Fact]
        public void StartUpDataGivesEachEntityTypeItsStatusesLocationsAndFields()
        {
            var previousSettings = settingsField.GetValue(ApplicationState.Instance);
            try
            {
                using (var server = new SoapStandIn())
                using (var queue = new InlineTaskQueue())
                {
                    ApplicationState.Instance.Settings = new Dictionary<string, string> { { "RenroMex.Crm.Entity.SalesCall.DefaultLocation", "7" } };
                    server.Reply("LoadStartUpData", new StartUpData
                    {
                        EntityMetadatas = new ObservableCollection<EntityMetadata>
                        {
                            new EntityMetadata { ObjectType = "SalesCall", IconName = "Phone", PropertyMetadatas = new ObservableCollection<PropertyMetadata>
                                {
                                    new PropertyMetadata { Key = "Offer", Type = "string", IsRequired = true, IsVisible = true,
                                        PossibleValues = new ObservableCollection<PropertyPossibleValue> { new PropertyPossibleValue { Key = "A", Value = "Offer A" } } }
                                } }
                        },
                        EntityStatuses = new Dictionary<string, ObservableCollection<Status>>
                        {
                            { "SalesCall", new ObservableCollection<Status> { new Status { Key = "Open", Value = "Open", IsActive = true }, new Status { Key = "Done", Value = "Done" } } }
                        },
                        EntityLocationTypes = new Dictionary<int, string> { { 2, "SalesCall" } },
                        EntityLocations = new ObservableCollection<EntityLocation>
                        {
                            new EntityLocation { LocationId = 7, EntityLocationTypeId = 2, Description = "Office" },
                            new EntityLocation { LocationId = 8, EntityLocationTypeId = 1, Description = "Elsewhere" }
                        },
                        SalesMen = new ObservableCollection<string> { "Ann" }
                    });
                    var done = new TaskCompletionSource<Tuple<StartUpData, Exception>>();

                    new Boot(server).LoadStartUpData((res, err) => done.SetResult(Tuple.Create(res, err)));

                    var outcome = SoapStandIn.Outcome(done);
                    Assert.Null(outcome.Item2);
                    Assert.Equal("LoadStartUpData", server.Calls.Take().Key);
                    var data = outcome.Item1;
                    Assert.Equal("Ann", data.SalesMen.Single());
                    // As NotesBootStrapperViewModel.Configure builds it for each entity type.
                    var typeId = data.EntityLocationTypes.Single(it => it.Value == "SalesCall").Key;
                    var metadata = new ExtendedEntityMetadata(data.EntityMetadatas.Single(), data.EntityStatuses["SalesCall"],
                        data.EntityLocations.Where(it => it.EntityLocationTypeId == typeId));
                    Assert.Equal("Open", metadata.DefaultStatus);
                    Assert.True(metadata.IsActiveStatus("open"));
                    Assert.False(metadata.IsActiveStatus("Done"));
                    Assert.Equal(new[] { "Office" }, metadata.Locations.Select(it => it.Description));
                    Assert.Equal(7, metadata.DefaultLocationId);
                    var offer = metadata.PropertyMetadatasMap["offer"];
                    Assert.Equal("Offer A", offer.PossibleValues.Single().Value);
                    // A required field with possible values defaults to the first one.
                    Assert.Equal("A", offer.DefaultValue);
                    Assert.True(queue.Tasks.Values.Single());
                }
            }
            finally
            {
                settingsField.SetValue(ApplicationState.Instance, previousSettings);
            }
        }

        [Fact]
        public void ASearchSendsItsCriteriaAndBringsBackEntitiesWithTheirRelationships()
        {
            using (var server = new SoapStandIn())
            using (var queue = new InlineTaskQueue())
            {
                var accountGuid = Guid.NewGuid();
                var note = new Note { Id = Guid.NewGuid(), AccountGuid = accountGuid, Title = "Call back" };
                var task = new NoteTask { Id = Guid.NewGuid(), AccountGuid = accountGuid, IsCompleted = true };
                server.Reply("FindBySimpleCompoundCriteria", new EntitiesWithRelations
                {
                    RequestedEntities = new ObservableCollection<object> { note },
                    RelatedEntities = new ObservableCollection<object> { task },
                    Relationships = new ObservableCollection<RelationshipInfo> { new RelationshipInfo(new EntityInfo(note.Id, "Note"), new EntityInfo(task.Id, "Task")) }
                });
                var criteria = new SimpleCompoundCriteria
                {
                    RelationshipDepth = 1,
                    Criterias = new ObservableCollection<EntityT2Criteria> { new EntityT2Criteria { EntityType = "Note", AccountGuids = new ObservableCollection<Guid> { accountGuid }, IsActive = true } }
                };
                var done = new TaskCompletionSource<Tuple<EntitiesWithRelations, Exception>>();

                new Hub(server).FindBySimpleCompoundCriteria(criteria, (res, err) => done.SetResult(Tuple.Create(res, err)));

                var outcome = SoapStandIn.Outcome(done);
                Assert.Null(outcome.Item2);
                var result = outcome.Item1;
                Assert.Equal("Call back", Assert.IsType<Note>(result.RequestedEntities.Single()).Title);
                Assert.True(Assert.IsType<NoteTask>(result.RelatedEntities.Single()).IsCompleted);
                Assert.Equal(task.Id, result.Relationships.Single().SecondEntity.Id);
                var call = server.Calls.Take();
                Assert.Equal("FindBySimpleCompoundCriteria", call.Key);
                Assert.Contains("EntityType>Note<", call.Value);
                Assert.Contains(accountGuid.ToString(), call.Value);
                Assert.Contains("RelationshipDepth>1<", call.Value);
                Assert.True(queue.Tasks.Values.Single());
            }
        }

        [Fact]
        public void SavingSendsTheDataAndRelationshipDifferences()
        {
            using (var server = new SoapStandIn())
            using (var queue = new InlineTaskQueue())
            {
                var note = new Note { Id = Guid.NewGuid(), Title = "Met" };
                var linked = new EntityInfo(Guid.NewGuid(), "Task");
                var done = new TaskCompletionSource<Exception>();

                new Hub(server).SaveDifferences(new Difference(null, new List<object> { note }),
                    new Difference<RelationshipInfo>(null, new List<RelationshipInfo> { new RelationshipInfo(new EntityInfo(note.Id, "Note"), linked) }),
                    err => done.SetResult(err));

                Assert.Null(SoapStandIn.Outcome(done));
                var call = server.Calls.Take();
                Assert.Equal("SaveDifferences", call.Key);
                Assert.Contains(">Met<", call.Value);
                Assert.Contains(linked.Id.ToString(), call.Value);
                Assert.True(queue.Tasks.Values.Single());
            }
        }

        [Theory]
        [InlineData("LoadStartUpData")]
        [InlineData("FindBySimpleCompoundCriteria")]
        [InlineData("SaveDifferences")]
        public void AFaultReachesTheCallbackAsItsError(string operation)
        {
            using (var server = new SoapStandIn { Fault = "no database" })
            using (var queue = new InlineTaskQueue())
            {
                var done = new TaskCompletionSource<Tuple<object, Exception>>();
                if (operation == "LoadStartUpData")
                    new Boot(server).LoadStartUpData((res, err) => done.SetResult(Tuple.Create((object)res, err)));
                else if (operation == "SaveDifferences")
                    new Hub(server).SaveDifferences(null, null, err => done.SetResult(Tuple.Create((object)null, err)));
                else
                    new Hub(server).FindBySimpleCompoundCriteria(new SimpleCompoundCriteria(), (res, err) => done.SetResult(Tuple.Create((object)res, err)));

                var outcome = SoapStandIn.Outcome(done);
                Assert.Null(outcome.Item1);
                Assert.Contains("no database", outcome.Item2.Message);
                Assert.True(queue.Tasks.Values.Single());
            }
        }

        [Theory]
        [InlineData(null, true)]
        [InlineData("", true)]
        [InlineData("Met at the office", false)]
        public void ARequiredFieldRefusesAnEmptyValue(string value, bool refused)
        {
            var title = ExtendedPropertyMetadata.Create(new EntityMetadata { ObjectType = "Note" },
                new PropertyMetadata { Key = "Title", DisplayName = "Title", Type = "string", IsRequired = true });

            Assert.Equal(refused ? new[] { "Title is required" } : new string[0], title.Validate(value).ToArray());
        }
    }
}
