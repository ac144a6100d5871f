/*
 * Describes a boolean that is derived from a property's values and from allow/deny permissions,
 * with an optional function that computes the result from the dependency itself. The members can
 * only be set from inside the class; Calculate hands off to that function, and IsEmpty reports
 * whether any criteria are set.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RenroMex.Crm.Notes.Wpf.Model
{
	public class BooleanDependency
	{
		public BooleanDependency(Func<BooleanDependency, bool?> defaultCalcFunc)
		{
			DefaultCalcFunc = defaultCalcFunc;
		}

		/// <summary>
		/// Copies a dependency, where the source's lists and function win and the optional
		/// arguments only fill gaps: a source with TrueValues null and trueValues {"1"} gives
		/// {"1"}. The source must not be null.
		/// </summary>
		public BooleanDependency(BooleanDependency dependency,
			IList<string> trueValues = null, IList<string> falseValues = null, Func<BooleanDependency, bool?> defaultCalcFunc = null)
			: this(dependency.PropertyKey, dependency.TrueValues ?? trueValues, dependency.FalseValues ?? falseValues,
			dependency.PermissionAllow, dependency.PermissionDeny, dependency.PermissionDiscriminatorPropertyKey,
			dependency.DefaultCalcFunc ?? defaultCalcFunc)
		{
		}

		public BooleanDependency(string propertyKey, IList<string> trueValues, IList<string> falseValues, string permissionAllow,
			string permissionDeny, string permissionDiscriminatorPropertyKey,
			Func<BooleanDependency, bool?> defaultCalcFunc = null)
			: this(defaultCalcFunc)
		{
			PermissionAllow = permissionAllow;
			PermissionDeny = permissionDeny;
			PropertyKey = propertyKey;
			TrueValues = trueValues;
			FalseValues = falseValues;
			PermissionDiscriminatorPropertyKey = permissionDiscriminatorPropertyKey;
		}

		public string PermissionDiscriminatorPropertyKey { get; private set; }

		public string PermissionAllow { get; private set; }

		public string PermissionDeny { get; private set; }

		public string PropertyKey { get; private set; }

		public IList<string> TrueValues { get; private set; }

		public IList<string> FalseValues { get; private set; }

		public bool DependsOn(string propertyKey)
		{
			// A null PropertyKey never matches; otherwise the comparison ignores case.
			return (PropertyKey != null) && StringComparer.InvariantCultureIgnoreCase.Equals(PropertyKey, propertyKey);
		}


		public bool? Calculate()
		{
			var func = DefaultCalcFunc;
			// Without a function the result is unknown (null), not false.
			if (func == null)
				return null;

			return func(this);
		}

		public bool IsEmpty
		{
			get
			{
				// This is true only when no permission, no property key and no values are set, and
				// whitespace-only strings count as unset.
				return
					string.IsNullOrWhiteSpace(PermissionAllow)
					    && string.IsNullOrWhiteSpace(PermissionDeny)
					    && string.IsNullOrWhiteSpace(PropertyKey)
					    && (TrueValues == null || !TrueValues.Any())
					    && (FalseValues == null || !FalseValues.Any());
			}
		}

		private Func<BooleanDependency, bool?> DefaultCalcFunc { get; set; }
	}
}
