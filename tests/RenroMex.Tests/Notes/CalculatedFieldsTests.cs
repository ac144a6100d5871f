using System;
using System.Collections.Generic;
using System.Linq;
using RenroMex.Crm.Model.Notes;
using RenroMex.Crm.Notes.Wpf.Model;
using RenroMex.Crm.Notes.Wpf.Model.Calculator;
using RenroMex.Crm.Notes.Wpf.NoteManagerServiceReference;
using RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference;
using Xunit;

namespace RenroMex.Tests.Notes
{
    public class CalculatedFieldsTests
    {
        /// <summary>Counts the scripts handed to the real IronPython calculator factory.</summary>
        class CountingFactory : ICalculatorFactory
        {
            readonly CalculatorFactory inner = new CalculatorFactory();
            public readonly List<string> Compiled = new List<string>();

            public ICalculator CreateFromCode(string code)
            {
                Compiled.Add(code);
                return inner.CreateFromCode(code);
            }
        }

        static PropertyMetadata Field(string key, string type, string script = null)
        {
            return new PropertyMetadata { Key = key, Type = type, IsVisible = true, IsCalculatable = script != null, Script = script };
        }

        /// <summary>
        /// Each field of a custom entity type made as ExtendedObjectMetadata makes it and given its
        /// getter as ExtendedObjectMetadata.Configure does (its group list can't load without WPF).
        /// </summary>
        static IDictionary<string, ExtendedPropertyMetadata> Machine(ICalculatorFactory factory)
        {
            var metadata = new EntityMetadata { ObjectType = "Machine", IsCustom = true };
            var fields = new[]
            {
                Field("Price", "float"),
                Field("Quantity", "int"),
                Field("Label", "string", "result = '%d x %s' % (input['Quantity'], input.Type)"),
                Field("Total", "float", "input['Price'] * input[\"Quantity\"]"),
                Field("PerUnitOfNothing", "float", "input['Price'] / 0")
            };
            return fields.ToDictionary(it => it.Key, it => ExtendedPropertyMetadata.Create(metadata, it).WithDefaultGetAndSet<CustomEntityT1>(factory));
        }

        static CustomEntityT1 Entity(double price, int quantity)
        {
            var entity = new CustomEntityT1(Guid.NewGuid(), "Machine");
            entity["Price"] = price;
            entity["Quantity"] = quantity;
            return entity;
        }

        [Fact]
        public void ScriptsAreCompiledOnceAndEvaluatedWithTheEntityAsInput()
        {
            var factory = new CountingFactory();
            var configured = Machine(factory);
            var total = configured["Total"];
            var label = configured["Label"];

            Assert.Equal(10.0, total.GetValue(Entity(2.5, 4)));
            Assert.Equal(21.0, total.GetValue(Entity(3, 7)));
            Assert.Equal("4 x Machine", label.GetValue(Entity(2.5, 4)));
            // Plain fields read through the custom object's indexer; calculated ones are read-only
            // and know the fields they read.
            Assert.Equal(4, configured["Quantity"].GetValue(Entity(2.5, 4)));
            Assert.True(total.IsReadOnly);
            Assert.Equal(new[] { "Price", "Quantity" }, total.CalculatableDependencies);

            // One compile per script, however many entities are evaluated.
            Assert.Equal(3, factory.Compiled.Count);
            // Other entity types get no value.
            Assert.Null(total.GetValue(new Note()));
        }

        [Fact]
        public void AScriptErrorReachesTheReaderAndLeavesTheOtherFieldsWorking()
        {
            var configured = Machine(new CountingFactory());
            var entity = Entity(2, 3);

            Assert.Throws<DivideByZeroException>(() => configured["PerUnitOfNothing"].GetValue(entity));
            Assert.Equal(6.0, configured["Total"].GetValue(entity));
        }

        [Fact]
        public void ARequiredFieldPassesWithAnyValueOfItsTypeAndFailsWhenEmpty()
        {
            var metadata = new EntityMetadata { ObjectType = "Machine", IsCustom = true };
            Func<string, ExtendedPropertyMetadata> required = type => ExtendedPropertyMetadata.Create(metadata, new PropertyMetadata { Key = "Field", Type = type, IsRequired = true });

            Assert.Empty(required("int").Validate(0));
            Assert.Empty(required("float").Validate(2.5));
            Assert.Empty(required("decimal").Validate(0m));
            Assert.Empty(required("boolean").Validate(false));
            Assert.Empty(required("string").Validate("x"));
            Assert.NotEmpty(required("string").Validate(""));
            Assert.NotEmpty(required("float").Validate(null));
        }
    }
}
