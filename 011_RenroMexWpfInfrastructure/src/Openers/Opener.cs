/*
 * Maps types to open callbacks and runs the best-matching one on an object. A callback registered
 * for a type or one of its base types is found first by the static type T, then by the object's
 * runtime type. Options passed to Open are reachable through GetOption only while that Open call
 * runs, and a stack lets nested opens each read their own options.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalsania.Kernel.Extensions;

namespace RenroMex.Wpf.Infrastructure.Openers {
	public class Opener : IOpener {
		#region class private GenericAction

		private class GenericAction {
			public GenericAction(Action<object> callback) {
				ActionReference = callback;
			}

			protected Action<object> ActionReference { get; set; }

			/// <summary>
			/// Turns the stored Action&lt;object&gt; back into an Action&lt;T&gt; for the caller's
			/// static type.
			/// </summary>
			public Action<T> GetAction<T>() {
				return ActionReference == null
											 ? null
											 : new Action<T>(o => ActionReference((object)o));
			}

			protected Action<object> WrapAction<T>(Action<T> callback) {
				if (callback == null) {
					return null;
				}
				var temp = callback as Action<object>;
				// An Action<T> converts to Action<object> only when T is object. Otherwise the
				// wrapper passes default(T) for an argument that is not a T; for example, a string
				// callback given the number 42 receives null.
				return temp ?? (o => callback(o is T ? (T)o : default(T)));
			}
		}

		#endregion class private GenericAction

		#region class private GenericAction<T>

		private class GenericAction<T> : GenericAction {
			public GenericAction(Action<T> callback)
				: base(null) {
				ActionReference = WrapAction(callback);
			}
		}

		#endregion class private GenericAction<T>

		private readonly IDictionary<Type, GenericAction> openerMap = new Dictionary<Type, GenericAction>();
		private readonly IDictionary<object, IDictionary<string, object>> optionsMap = new Dictionary<object, IDictionary<string, object>>();
		private readonly IList<object> openedObjectsStack = new List<object>();

		#region IOpener Members

		public void Register<T>(Action<T> openCallback) {
			// A second registration for the same type replaces the first.
			openerMap[typeof(T)] = new GenericAction<T>(openCallback);
		}

		public void Unregister<T>() {
			var type = typeof(T);
			if (openerMap.ContainsKey(type)) {
				openerMap.Remove(type);
			}
		}

		public void Open<T>(T objectToOpen, IDictionary<string, object> options) {
			// A null object cannot be a dictionary key, so options are dropped and the object is
			// simply opened.
			var usingOptions = (!Equals(objectToOpen, null));
			if (usingOptions) {
				optionsMap[objectToOpen] = options;
				openedObjectsStack.Add(objectToOpen);
			}
			Open(objectToOpen);
			if (usingOptions) {
				openedObjectsStack.Remove(objectToOpen);
				optionsMap.Remove(objectToOpen);

			}
		}

		public TV GetOption<TV>(string optionName, TV defaultValue = default(TV), object objectToOpen = null) {
			if (Equals(objectToOpen, null)) {
				// With no object given, the options of the innermost Open in progress are used.
				objectToOpen = openedObjectsStack.LastOrDefault();
			}
			IDictionary<string, object> objectOptions;
			// A stored value that is missing, null or of another type yields defaultValue.
			return (objectOptions = optionsMap.SafeGetValue(objectToOpen, null)) == null
						 ? defaultValue
						 : objectOptions.SafeGetValue(optionName, (object)defaultValue) is TV
									 ? (TV)objectOptions.SafeGetValue(optionName, (object)defaultValue)
									 : defaultValue;
		}

		public void Open<T>(T objectToOpen) {
			var action = GetOpener(objectToOpen);

			if (action != null) {
				action(objectToOpen);
			}
		}

		private Action<T> GetOpener<T>(T objectToOpen) {
			var objectType = typeof(T);
			// The static type is tried first, so Open<Base>(derived) uses a Base registration
			// before any Derived one.
			var genericAction = GetClosestGenericAction(objectType);
			if (genericAction == null) {
				if (!Equals(objectToOpen, null)) {
					objectType = objectToOpen.GetType();
					genericAction = GetClosestGenericAction(objectType);
				}
			}

			return genericAction == null
								? null
								: genericAction.GetAction<T>();
		}

		private GenericAction GetClosestGenericAction(Type type) {
			var typeToAttempt = type;
			do {
				var result = GetGenericAction(typeToAttempt);
				if (result != null) {
					return result;
				}
				typeToAttempt = typeToAttempt.BaseType;
			} while (typeToAttempt != null && typeToAttempt.BaseType != null);
			return null;
		}

		private GenericAction GetGenericAction(Type type) {
			return openerMap.SafeGetValue(type, (GenericAction)null);
		}
		#endregion
	}
}
