/*
 * Covers phone formatting per country, the custom validation attributes run through Validator, and
 * DeepClone over data-contract types. The validation test changes the shared ApplicationState
 * content and restores it afterwards, since the required-field message comes from that content.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using RenroMex.Wpf.Infrastructure.Caching;
using RenroMex.Wpf.Infrastructure.Extensions;
using RenroMex.Wpf.Infrastructure.Formatters;
using RenroMex.Wpf.Infrastructure.Validation;
using Xunit;

namespace RenroMex.Tests.Wpf
{
    public class FormattingAndValidationTests
    {
        /// <summary>
        /// A null or empty country gives a dashed mask that pads short input with underscores and
        /// puts surplus digits in the last group. For AU, known shapes are grouped, a leading 61
        /// becomes +61 and brackets and dashes are dropped, while ten digits with no known prefix
        /// and five digits come back unchanged.
        /// </summary>
        [Theory]
        [InlineData(null, "55512", "555-12_-____")]
        [InlineData("", "1 555 123 4567 89", "1-555-123-456789")]
        [InlineData("au", "61412345678", "+61 412 345 678")]
        [InlineData("AU", "+61 2 9876 5432", "+61 2 9876 5432")]
        [InlineData("AU", "(02) 9876-5432", "02 9876 5432")]
        [InlineData("AU", "1300123456", "1300 123 456")]
        [InlineData("AU", "1234567890", "1234567890")]
        [InlineData("AU", "98765432", "9876 5432")]
        [InlineData("AU", "123456", "123 456")]
        [InlineData("AU", "12345", "12345")]
        public void PhoneNumbersAreFormattedForTheCountry(string country, string phone, string formatted)
        {
            Assert.Equal(formatted, new PhoneFormatterFactory().CreateForCountry(country).Format(phone));
        }

        private class Contact
        {
            [IsRequired]
            public string Name { get; set; }

            [IsEmail]
            public string Email { get; set; }

            [RenroMex.Wpf.Infrastructure.Validation.StringLength(5)]
            public string Code { get; set; }
        }

        private static List<string> Validate(Contact contact)
        {
            var results = new List<ValidationResult>();
            // Passing true checks every property attribute, not only required ones; the messages
            // are sorted so expectations do not depend on attribute order.
            Validator.TryValidateObject(contact, new ValidationContext(contact), results, true);
            return results.Select(r => r.ErrorMessage).OrderBy(m => m).ToList();
        }

        [Fact]
        public void ValidationAttributesReportTheirMessages()
        {
            var state = ApplicationState.Instance;
            // Copies the current content so the finally block can put it back even when an
            // assertion fails.
            var oldContent = new Dictionary<string, string>(state.ContentRepository.FindAll());
            try
            {
                // The required message is the property name followed by this content, as the
                // expected Name is required. shows.
                state.SetContent(new Dictionary<string, string> { { "RenroMex.Global.RequiredFieldErrorMessage", " is required." } });

                // An empty email and a five-character code both pass: empty email is not checked,
                // and the length limit is inclusive.
                Assert.Empty(Validate(new Contact { Name = "Jane", Email = "", Code = "12345" }));
                Assert.Empty(Validate(new Contact { Name = "Jane", Email = "jane@x.example" }));
                Assert.Equal(new[] { "Code must be a string with a maximum length of 5.", "Name is required.", "You have mistyped your email! Example: @renroMex.example" },
                    Validate(new Contact { Email = "jane@", Code = "123456" }));
                // A second at sign fails the email check on its own.
                Assert.Single(Validate(new Contact { Name = "Jane", Email = "a@b@c" }));
            }
            finally
            {
                state.SetContent(oldContent);
            }
        }

        [DataContract]
        public class Note
        {
            [DataMember]
            public string Text { get; set; }

            [DataMember]
            public List<string> Tags { get; set; }
        }

        [DataContract]
        public class TaskNote : Note
        {
            [DataMember]
            public int Priority { get; set; }
        }

        [Fact]
        public void DeepCloneCopiesTheWholeGraphAsTheRuntimeType()
        {
            var note = new Note { Text = "call back", Tags = new List<string> { "a" } };
            var copy = note.DeepClone();
            // Adding to the copy's list must leave the original's untouched, so the list is copied
            // rather than shared.
            copy.Tags.Add("b");

            Assert.NotSame(note, copy);
            Assert.Equal("call back", copy.Text);
            Assert.Equal(new[] { "a" }, note.Tags);

            object task = new TaskNote { Text = "t", Priority = 2 };
            // Cloned through object, the copy is still a TaskNote and keeps its own members.
            var taskCopy = Assert.IsType<TaskNote>(task.DeepClone());
            Assert.Equal(2, taskCopy.Priority);
            // A null source gives null rather than throwing.
            Assert.Null(((object)null).DeepClone());
        }
    }
}
