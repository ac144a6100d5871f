/*
 * Wraps one property's metadata so a grid can show, edit and validate it. The constructor reads
 * the property's input-metadata XML to get the input type, max length, linked columns,
 * dependencies, filter and validation rules. It then reads the style XML, localizes the possible
 * values, detects nested custom object types and computes a default value, in that order, because
 * each step reads what the earlier ones set. Validate runs every rule against a value. Getter and
 * Setter delegates read and write entity values. WithGetAndSet and the instance Create rebuild a
 * fresh copy with new accessors that only act on entities of the given type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Zalsania.Kernel.Extensions;
using Zalsania.Kernel.Specification;
using Zalsania.Kernel.Specification.Comparison;
using Zalsania.Kernel.Time.Precision;
using Zalsania.Kernel.Time.Recurrence;
using RenroMex.Kernel.Extensions;
using RenroMex.Wpf.Infrastructure.Caching;
using RenroMex.Crm.Notes.Wpf.NotesBootStrapperReference;

namespace RenroMex.Crm.Notes.Wpf.Model
{
	public partial class ExtendedPropertyMetadata : GridItemMetadata
	{
		/// <summary>
		/// Key in Dependencies under which the trimmed dependsOn list from the input metadata is
		/// stored.
		/// </summary>
		const string possibleValuesKey = "PossibleValues";
		/// <summary>
		/// Key in BooleanDependencies for the read-only dependency built in ParseStyle.
		/// </summary>
		public const string ReadOnlyDependencyKey = "ReadOnly";
		/// <summary>
		/// Backing field read through DefaultValueFactory; it stays null when no branch of
		/// UpdateDefaultValue matches.
		/// </summary>
		object defaultValue;

		/// <summary>
		/// ObjectMetadata, Metadata and the collections are assigned first because
		/// ParseInputMetadata reads IsRequired, which needs ObjectMetadata, and adds to
		/// ValidationRules.
		/// </summary>
		public ExtendedPropertyMetadata(ObjectMetadata objectMetadata, PropertyMetadata metadata, Func<Object, Object> getter, Action<object, object> setter)
		{
			ObjectMetadata = objectMetadata;
			Metadata = metadata;
			Getter = getter;
			Setter = setter;
			ValidationRules = new List<ValidationRule>();
			Dependencies = new Dictionary<string, List<string>>();
			LinkedColumns = new List<string>();

			ParseInputMetadata();
			ParseStyle();

			// A null list becomes empty, and each entry is copied with a localized Value so the
			// source metadata is left unchanged.
			PossibleValues = (Metadata.PossibleValues ?? Enumerable.Empty<PropertyPossibleValue>())
				.Select(it => new PropertyPossibleValue { Key = it.Key, Value = it.Value.Localized(), Tags = it.Tags })
				.ToList();

			// True when the property's Type matches, ignoring case, the ObjectType of any nested
			// metadata; this makes IsSimple false, which UpdateDefaultValue checks.
			IsCustomObject = (from it in (ObjectMetadata.NestedMetadatas ?? Enumerable.Empty<ObjectMetadata>())
								  select it.ObjectType).Contains(Metadata.Type, StringComparer.InvariantCultureIgnoreCase);

			// Runs last because it reads PossibleValues, InputType, Type and IsSimple.
			// IsAttachedObject is still false here, so only Metadata.IsAttached can make the
			// property non-simple at this point.
			UpdateDefaultValue();
		}

		public IList<string> CalculatableDependencies { get; private set; }
		public int CalculationOrder { get; private set; }
		
		public object DefaultValue
		{
			// Calls the factory on every read, so it returns whatever the backing field holds at
			// that moment.
			get { return DefaultValueFactory(); }
			private set { defaultValue = value; }
		}
		private Func<Object> DefaultValueFactory { get; set; }
		public IDictionary<string, List<string>> Dependencies { get; private set; }
		public FilterMetadata FilterMetadata { get; private set; }
		public string DisplayName
		{
			get
			{
				return (Metadata.DisplayName ?? Metadata.Key).Localized();
			}
		}
		public override int DisplayOrder
		{
			get { return Metadata.DisplayOrder; }
		}
		private Func<Object, Object> Getter { get; set; }
		public string GroupName
		{
			get { return Metadata.GroupName; }
		}
		public string InputType { get; private set; }
		public bool IsAttached
		{
			get { return Metadata.IsAttached || IsAttachedObject; }
		}
		public bool IsAttachedObject { get; private set; }
		public bool IsCalculatable
		{
			get { return Metadata.IsCalculatable; }
		}
		public bool IsCustomObject { get; private set; }
		public bool IsLabelVisible { get; private set; }
		public bool IsPredefined
		{
			get { return Metadata.IsPredefined; }
		}
		public bool IsReadOnly
		{
			// A calculated property is always reported read-only even when its metadata does not
			// say so.
			get { return Metadata.IsReadOnly || Metadata.IsCalculatable; }
		}
		/// <summary>
		/// Required if the metadata flag is set, or if the application setting passes the IsTrue
		/// check or equals "1". For ObjectType "Deal" and Key "Amount" the setting key is
		/// RenroMex.Crm.Entity.Deal.Amount.IsRequired.
		/// </summary>
		private bool IsRequired
		{
			get
			{
				if (Metadata.IsRequired)
				{
					return true;
				}

				var key = String.Format("RenroMex.Crm.Entity.{0}.{1}.IsRequired", ObjectMetadata.ObjectType, Metadata.Key);
				var setting = FindSetting(key);
				return setting.IsTrue() || setting == "1";
			}
		}
		public bool IsSimple
		{
			// Only properties that are neither nested custom objects nor attached get a typed
			// default value.
			get { return !IsCustomObject && !IsAttached; }
		}
		public bool IsSingle { get; private set; }
		public bool IsSummable { get; private set; }
		public override bool IsVisible
		{
			get { return Metadata.IsVisible && IsVisibleForUser; }
		}
		public bool IsVisibleForUser { get; private set; }
		public string Key
		{
			get { return Metadata.Key; }
		}
		public List<string> LinkedColumns { get; private set; }
		public int MaxLength { get; private set; }
		public PropertyMetadata Metadata { get; private set; }
		public ObjectMetadata ObjectMetadata { get; private set; }
		public IList<PropertyPossibleValue> PossibleValues { get; private set; }
		private Action<Object, Object> Setter { get; set; }
		public IDictionary<string, StyleInfo> Styles { get; private set; }
		public string Type
		{
			get { return Metadata.Type; }
		}
		private IList<ValidationRule> ValidationRules { get; set; }

		/// <summary>
		/// A null list clears the flag; the match on Type ignores case.
		/// </summary>
		public void CheckIsAttachedObject(IEnumerable<string> entityTypes)
		{
			IsAttachedObject = entityTypes != null &&
				entityTypes.Contains(Metadata.Type, StringComparer.InvariantCultureIgnoreCase);
		}

		/// <summary>
		/// The base parse runs first so XmlStyle is available. The ReadOnly dependency is added
		/// even when there is no style XML. Without XML, labels stay visible and Styles keeps its
		/// current value.
		/// </summary>
		protected override void ParseStyle(string xmlStyle)
		{
			base.ParseStyle(xmlStyle);
			BooleanDependencies[ReadOnlyDependencyKey] = CreateBooleanDependency("ReadOnlyProperty", "ReadOnlyKey", "EditableKey", "ReadOnlyPermission", "CanEditPermission", "ReadOnlyDiscriminatorProperty");
			IsLabelVisible = true;
			if (XmlStyle == null)
				return;
			IsLabelVisible = GetBoolValue(XmlStyle, "ShowLabel", true);
			try
			{
				// Style elements at any depth are keyed by Target, with a missing target keyed as
				// "". Two styles with the same target, ignoring case, make ToDictionary throw, and
				// the catch then drops every style.
				Styles = XmlStyle.Descendants()
					.Where(it => it.Name.LocalName == "Style")
					.Select(StyleInfo.Parse)
					.Select(it => new KeyValuePair<string, StyleInfo>(it.Target ?? "", it))
					.ToDictionary(StringComparer.InvariantCultureIgnoreCase);
			}
			catch
			{
				Styles = new Dictionary<string, StyleInfo>(StringComparer.InvariantCultureIgnoreCase);
			}
		}

		private void ParseStyle()
		{
			ParseStyle(Metadata.Style);
		}

		/// <summary>
		/// Picks a default by trying possible values, input type, then Type. For example Type "int"
		/// with setting "abc" gives 0, and "42" gives 42. If nothing matches, the default stays
		/// null.
		/// </summary>
		private void UpdateDefaultValue()
		{
			// The lambda captures the field, not its current value, so later assignments through
			// DefaultValue are seen.
			DefaultValueFactory = () => defaultValue;

			if (!IsSimple)
			{
				DefaultValue = null;
				return;
			}

			var comparer = StringComparer.InvariantCultureIgnoreCase;
			var key = String.Format("RenroMex.Crm.Entity.{0}.Fields.{1}.DefaultValue", ObjectMetadata.ObjectType, Metadata.Key);
			var setting = FindSetting(key) ?? "";

			// Multiselect inputs skip this branch even when they have possible values.
			if (PossibleValues.Any() && InputType != "multiselect")
			{
				// Uses the possible-value key that matches the setting, ignoring case. With no
				// match the result is null, and a required property then falls back to the first
				// key.
				var value = PossibleValues.Select(it => it.Key).FirstOrDefault(it => comparer.Equals(it, setting));

				if (String.IsNullOrEmpty(value) && IsRequired)
				{
					value = PossibleValues.Select(it => it.Key).FirstOrDefault();
				}

				DefaultValue = value;
				return;
			}

			if (comparer.Equals(InputType, "quarter"))
			{
				// Quarter defaults to the int 1, not a string.
				DefaultValue = 1;
				return;
			}

			if (comparer.Equals(InputType, "year"))
			{
				// Year is stored as an invariant-culture string of the current application year,
				// not as an int.
				DefaultValue = ApplicationState.Instance.Now.Year.ToString(CultureInfo.InvariantCulture);
				return;
			}

			if (comparer.Equals(this.Type, "string"))
			{
				DefaultValue = setting;
				return;
			}

			int valueAsInt32;
			if (comparer.Equals(this.Type, "int"))
			{
				DefaultValue = Int32.TryParse(setting, out valueAsInt32) ? valueAsInt32 : 0;
				return;
			}

			double valueAsDouble;
			if (comparer.Equals(this.Type, "float"))
			{
				DefaultValue = Double.TryParse(setting, out valueAsDouble) ? valueAsDouble : 0d;
				return;
			}

			decimal valueAsDecimal;
			if (comparer.Equals(this.Type, "decimal"))
			{
				DefaultValue = Decimal.TryParse(setting, out valueAsDecimal) ? valueAsDecimal : 0m;
				return;
			}

			bool valueAsBoolean;
			if (comparer.Equals(this.Type, "boolean"))
			{
				DefaultValue = Boolean.TryParse(setting, out valueAsBoolean) ? valueAsBoolean : false;
				return;
			}
		}

		/// <summary>
		/// The required rule is added before any XML rules, so its message comes first in Validate.
		/// When there is no input metadata, InputType stays null and no other rules are added.
		/// </summary>
		private void ParseInputMetadata()
		{
			IsSingle = false;
			if (IsRequired)
			{
				string formatString = this.FindContent("RenroMex.Crm.Entity.Any.ValidationMessage.IsRequired");

				if (string.IsNullOrWhiteSpace(formatString))
				{
					formatString = "{0} is required";
				}

				ValidationRules.Add(new ValidationRule(
					CreateRequiredSpecification(),
					(displayName, o) => string.Format(formatString, displayName)));
			}

			if (string.IsNullOrEmpty(Metadata.InputMetadata))
			{
				return;
			}

			IList<string> validations;

			if (!string.IsNullOrWhiteSpace(Metadata.InputMetadata))
			{
				try
				{
					var comparer = StringComparer.InvariantCultureIgnoreCase;
					var inputMetadata = XDocument.Parse(Metadata.InputMetadata);
					// A root element not named inputmetadata is itself the input type; for example
					// <multiselect/> gives "multiselect". Otherwise the type attribute value is
					// used.
					InputType = !comparer.Equals(inputMetadata.Root.Name.LocalName, "inputmetadata") ? inputMetadata.Root.Name.LocalName : GetStringValue(inputMetadata.Root, "type", "");
					var columns = GetStringValue(inputMetadata.Root, "columns", "");
					// A missing value gives 4000; zero or a negative value leaves MaxLength at 0.
					var maxLen = GetIntValue(inputMetadata.Root, "MaxLength", 4000);
					if (maxLen > 0)
						MaxLength = maxLen;
					if (!String.IsNullOrEmpty(columns))
					{
						// "A, B,,C" becomes A, B and C: empty entries are dropped and the rest
						// trimmed.
						LinkedColumns = (from c in columns.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries)
										 select c.Trim()).ToList();
					}

					// Both casings are accepted, and either one set to true turns the flag on.
					this.IsSingle = GetBoolValue(inputMetadata.Root, "single", false) || GetBoolValue(inputMetadata.Root, "Single", false);
					this.IsSummable = GetBoolValue(inputMetadata.Root, "summable", false) || GetBoolValue(inputMetadata.Root, "Summable", false);

					// The split is on commas and each part is trimmed, so "Country, Region" is
					// stored as Country and Region under the PossibleValues key.
					var dependencies = (GetStringValue(inputMetadata.Root, "dependsOn", "") ??
										GetStringValue(inputMetadata.Root, "DependsOn", "") ?? string.Empty)
						.Split(',');
					var dependenciesList = dependencies.Select(it => it.Trim());
					if (dependenciesList != null && dependenciesList.Any())
						Dependencies[possibleValuesKey] = dependenciesList.ToList();

					// Validation elements at any depth are turned back into XML strings for
					// PrepareValidationRule.
					validations = (from it in inputMetadata.Root.Descendants()
								   where it.Name.LocalName == "Validation"
								   select it.ToString())
						.ToList();

					// retreive the filter metadata
					var filterMetadataString = (from it in inputMetadata.Root.Elements()
												where comparer.Equals(it.Name.LocalName, "Filter")
												select it.ToString()).FirstOrDefault();
					// Only the first direct child named Filter, ignoring case, is parsed.
					if ( !string.IsNullOrEmpty( filterMetadataString ) )
					{
						this.FilterMetadata = FilterMetadata.Parse( filterMetadataString );
					}
				}
				catch
				{
					// Any XML or parsing error drops every XML validation. Fields set before the
					// error keep their values.
					validations = new string[0];
				}
			}
			else
			{
				validations = new string[0];
			}

			// The parser picks a typed comparison parser from this property's Type.
			var specParser = new TypedSpecificationParser(this);
			var validationRules = validations.Select(it => PrepareValidationRule(it, specParser));
			foreach (var validationRule in validationRules)
			{
				ValidationRules.Add(validationRule);
			}
		}

		/// <summary>
		/// Builds one rule from a Validation element. If the spec cannot be parsed, or the text is
		/// empty, the rule becomes always-true and never reports an error. The message text is
		/// looked up by the element's ErrorKey attribute.
		/// </summary>
		private ValidationRule PrepareValidationRule(string validationString, ISpecificationParser<object> specificationParser)
		{
			string errorKey = "";
			ISpecification<object> spec;
			if (!string.IsNullOrWhiteSpace(validationString))
			{
				try
				{
					var xValidation = XElement.Parse(validationString);
					spec = specificationParser.Parse(validationString) ?? new AlwaysTrueSpecification<object>();

					var errorKeyElement = xValidation.Attribute("ErrorKey");

					if (errorKeyElement != null)
					{
						errorKey = errorKeyElement.Value;
					}
				}
				catch
				{
					spec = new AlwaysTrueSpecification<object>();
				}
			}
			else
			{
				spec = new AlwaysTrueSpecification<object>();
			}

			string formatString = FindContent(errorKey) ?? "";

			// If the content has no {0}, the display name is appended. "Too large" becomes "Too
			// large, {0}", giving "Too large, Amount". Empty content becomes just "{0}".
			if (!formatString.Contains("{0}"))
			{
				formatString = string.Join(", ", new[] { formatString, "{0}" }.Where(it => !string.IsNullOrWhiteSpace(it)));
			}

			Func<string, object, string> errorFormatter = (key, o) => string.Format(formatString, key);

			// If the content has {1}, the checked value is formatted in as the second argument.
			if (formatString.Contains("{1}"))
			{
				errorFormatter = (displayName, o) => string.Format(formatString, displayName, o);
			}

			return new ValidationRule(spec, errorFormatter);
		}

		private string FindContent(string contentId)
		{
			return ApplicationState.Instance.FindContent(contentId);
		}

		/// <summary>
		/// Chooses the typed parser by Type (int, decimal, float, date, datetime, datetime2,
		/// ignoring case). Any other type yields an always-true spec.
		/// </summary>
		private class TypedSpecificationParser : ISpecificationParser<object>
		{
			public TypedSpecificationParser(ExtendedPropertyMetadata metadata)
			{
				Metadata = metadata;
				SpecFactories = new Dictionary<Type, object>
				{
					{ typeof (int), new IntSpecificationParser() },
					{ typeof (decimal), new DecimalSpecificationParser() },
					{ typeof (DateTime), new DateTimeSpecificationParser() }
				};
			}

			private ExtendedPropertyMetadata Metadata { get; set; }
			private IDictionary<Type, object> SpecFactories { get; set; }
			public string Type
			{
				get { return Metadata.Type; }
			}

			#region Implementation of ISpecificationParser

			public ISpecification<object> Parse(string xmlString)
			{
				var comparer = StringComparer.InvariantCultureIgnoreCase;
				if (comparer.Equals(Type, "int"))
					return GetSpecification<int>(specParser => specParser.Parse(xmlString));

				if (comparer.Equals(Type, "decimal"))
					return GetSpecification<decimal>(specParser => specParser.Parse(xmlString));

				if (comparer.Equals(Type, "float"))
					return GetSpecification<double>(specParser => specParser.Parse(xmlString));

				if (comparer.Equals(Type, "date"))
					return GetSpecification<DateTime>(specParser => specParser.Parse(xmlString));

				if (comparer.Equals(Type, "datetime"))
					return GetSpecification<DateTime>(specParser => specParser.Parse(xmlString));

				if (comparer.Equals(Type, "datetime2"))
					return GetSpecification<DateTime>(specParser => specParser.Parse(xmlString));

				return new AlwaysTrueSpecification<object>();
			}

			public ISpecification<object> Parse(XNode xNode)
			{
				var comparer = StringComparer.InvariantCultureIgnoreCase;
				if (comparer.Equals(Type, "int"))
					return GetSpecification<int>(specParser => specParser.Parse(xNode));

				if (comparer.Equals(Type, "decimal"))
					return GetSpecification<decimal>(specParser => specParser.Parse(xNode));

				if (comparer.Equals(Type, "float"))
					return GetSpecification<double>(specParser => specParser.Parse(xNode));

				if (comparer.Equals(Type, "date"))
					return GetSpecification<DateTime>(specParser => specParser.Parse(xNode));

				if (comparer.Equals(Type, "datetime"))
					return GetSpecification<DateTime>(specParser => specParser.Parse(xNode));

				if (comparer.Equals(Type, "datetime2"))
					return GetSpecification<DateTime>(specParser => specParser.Parse(xNode));

				return new AlwaysTrueSpecification<object>();
			}

			#endregion

			/// <summary>
			/// Returns always-true when no parser is registered for T or the parser returns null.
			/// Otherwise it wraps the typed spec so values that are not a T pass. For example, a
			/// string "5" passes an int rule without being checked.
			/// </summary>
			private ISpecification<object> GetSpecification<T>(Func<ISpecificationParser<T>, ISpecification<T>> specFactory)
			{
				var specParser = GetSpecificationParser<T>();

				if (specParser == null)
					return new AlwaysTrueSpecification<object>();

				var spec = specFactory(specParser);

				if (spec == null)
				{
					var empty = new AlwaysTrueSpecification<object>();
					return empty;
				}

				return new LambdaSpecification<object>(o => !(o is T) || spec.IsSatisfiedBy((T)o));
			}

			private ISpecificationParser<T> GetSpecificationParser<T>()
			{
				// The as cast yields null when the registered object is missing or does not
				// implement ISpecificationParser<T>.
				var spec = SpecFactories.SafeGetValue(typeof(T)) as ISpecificationParser<T>;
				return spec;
			}
		}

		private class IntSpecificationParser : ComparableSpecificationParser<int>
		{
			public IntSpecificationParser(XNamespace xNamespace = null)
				: base(xNamespace)
			{
			}

			#region Overrides of SpecificationParser<string>

			/// <summary>
			/// Int32.Parse uses the current culture and throws on text that is not a whole number.
			/// </summary>
			protected override int GetValue(string stringValue)
			{
				int result = Int32.Parse(stringValue);
				return result;
			}

			#endregion
		}

		private class DecimalSpecificationParser : ComparableSpecificationParser<decimal>
		{
			public DecimalSpecificationParser(XNamespace xNamespace = null)
				: base(xNamespace)
			{
			}

			#region Overrides of SpecificationParser<string>

			/// <summary>
			/// Decimal.Parse uses the current culture, so separators in rule values must match it.
			/// </summary>
			protected override decimal GetValue(string stringValue)
			{
				decimal result = Decimal.Parse(stringValue);
				return result;
			}

			#endregion
		}

		/// <summary>
		/// Reuses the day-point parser and maps each DateTime to the DayPoint of its date. The time
		/// of day is ignored, so 23:59 and 00:00 on the same day compare equal.
		/// </summary>
		private class DateTimeSpecificationParser : DayPointSpecificationParser, ISpecificationParser<DateTime>
		{
			public DateTimeSpecificationParser(XNamespace xNamespace = null)
				: base(xNamespace)
			{
			}

			#region Implementation of ISpecificationParser<out DateTime>

			ISpecification<DateTime> ISpecificationParser<DateTime>.Parse(string xmlString)
			{
				var result = base.Parse(xmlString);

				if (result != null)
				{
					return new MappedSpecification<DateTime, DayPoint>(result, datetime => new DayPoint(datetime.Date));
				}

				return null;
			}

			ISpecification<DateTime> ISpecificationParser<DateTime>.Parse(XNode xNode)
			{
				var result = base.Parse(xNode);

				if (result != null)
				{
					return new MappedSpecification<DateTime, DayPoint>(result, datetime => new DayPoint(datetime.Date));
				}

				return null;
			}

			#endregion
		}

		/// <summary>
		/// Pairs a spec with a message formatter. Validate returns null when the value passes or
		/// there is no spec, and otherwise returns the formatted message.
		/// </summary>
		private class ValidationRule
		{
			public ValidationRule(ISpecification<object> specification, Func<string, object, string> formatError)
			{
				Specification = specification;

				// Used only when no formatter is passed; the content is looked up once, when the
				// rule is built.
				string formatString = ApplicationState.Instance.FindContent("RenroMex.Crm.Entity.Any.ValidationMessage.Error");

				if (string.IsNullOrWhiteSpace(formatString))
				{
					formatString = "Error in {0}";
				}

				FormatError = formatError ?? ((displayName, o) => string.Format(formatString, displayName));
			}

			private Func<string, object, string> FormatError { get; set; }
			private ISpecification<object> Specification { get; set; }

			public string Validate(string displayName, object value)
			{
				if (Specification == null || Specification.IsSatisfiedBy(value))
					return null;

				return FormatError(displayName, value);
			}
		}

		private ISpecification<object> CreateRequiredSpecification()
		{
			// Null always fails. A non-null value passes as a non-empty Guid, a DateTime after
			// MinValue, any int, float, decimal or boolean, a non-empty string or a non-empty
			// collection. Any other type fails.
			ISpecification<object> spec =
				new NotNullSpecification<object>().And(new LambdaSpecification<object>(o =>
							   ((o is Guid && (Guid)o != Guid.Empty) ||
								(o is DateTime && (DateTime)o > DateTime.MinValue) ||
								o is int || o is double || o is decimal || o is bool ||
								(o is String && !String.IsNullOrEmpty((String)o)) ||
								(o is IEnumerable && ((IEnumerable)o).OfType<Object>().Any()))));
			return spec;
		}
		#region Implementation of IValidator

		/// <summary>
		/// The result is lazy, so each enumeration re-runs every rule. Rules that pass give null
		/// and are filtered out, leaving only error messages.
		/// </summary>
		public IEnumerable<string> Validate(object value)
		{
			var result = ValidationRules
				.Select(it => it.Validate(DisplayName, value))
				.Where(it => !String.IsNullOrEmpty(it));

			return result;
		}

		#endregion

		/// <summary>
		/// Returns null when there is no getter or the entity is null, so callers cannot tell those
		/// cases from a real null value.
		/// </summary>
		public object GetValue(object entity)
		{
			if (Getter == null)
			{
				return null;
			}

			if (entity != null)
			{
				return Getter(entity);
			}

			return null;
		}
		/// <summary>
		/// Does nothing when there is no setter or the entity is null.
		/// </summary>
		public void SetValue(object entity, object value)
		{
			if (Setter == null)
			{
				return;
			}

			if (entity == null)
			{
				return;
			}

			Setter(entity, value);
		}

		/// <summary>
		/// The object initializer runs after the constructor, so these values are set only after
		/// parsing and the default value are done. Null dependencies become an empty array.
		/// </summary>
		public static ExtendedPropertyMetadata Create(
			ObjectMetadata objectMetadata,
			PropertyMetadata metadata,
			Func<Object, Object> getter = null,
			Action<Object, Object> setter = null,
			bool isVisibleForUser = true,
			IList<string> dependencies = null,
			int calculationOrder = 0)
		{
			return new ExtendedPropertyMetadata(objectMetadata, metadata, getter, setter)
			{
				IsVisibleForUser = isVisibleForUser,
				CalculatableDependencies = dependencies ?? new string[0],
				CalculationOrder = calculationOrder
			};
		}

		/// <summary>
		/// Runs the constructor again, so input metadata, styles, rules and the default are rebuilt
		/// rather than shared. The config values are carried over, while IsAttachedObject starts
		/// false.
		/// </summary>
		private ExtendedPropertyMetadata Copy()
		{
			var copy = new ExtendedPropertyMetadata(ObjectMetadata, Metadata, Getter, Setter)
			{
				IsVisibleForUser = IsVisibleForUser,
				CalculatableDependencies = CalculatableDependencies ?? new string[0],
				CalculationOrder = CalculationOrder,
				Row = Row,
				DisplayOrderByConfig = DisplayOrderByConfig,
				IsVisibleByConfig = IsVisibleByConfig
			};
			return copy;
		}

		/// <summary>
		/// T is inferred as object here, so the copy's accessors act on any non-null entity.
		/// </summary>
		public ExtendedPropertyMetadata Create(Func<Object, Object> getter = null, Action<Object, Object> setter = null, IList<string> dependencies = null, int calculationOrder = 0)
		{
			var copy = WithGetAndSet(getter, setter);
			copy.CalculatableDependencies = dependencies ?? new string[0];
			copy.CalculationOrder = calculationOrder;
			return copy;
		}

		public ExtendedPropertyMetadata WithGetAndSet<T>(Func<T, Object> getter, Action<T, Object> setter)
		{
			var transformed = Copy();
			// For an entity that is not a T, the getter returns null and the setter does nothing.
			transformed.Getter = getter == null ? null as Func<Object, Object> : entity => entity is T ? getter((T)entity) : null;
			transformed.Setter = setter == null ? null as Action<Object, Object> : (entity, value) => { if (entity is T) setter((T)entity, value); };
			return transformed;
		}

		/// <summary>
		/// Only the order is changed; the calculation dependencies stay as they were.
		/// </summary>
		public void SetCalculationOrder(int order)
		{
			CalculationOrder = order;
		}
	}
}
