/*
 * Keeps, per name, a factory function and a lazily built shared instance. GetShared builds the
 * instance on first read and then returns the same object, while Create builds a new one on every
 * call. Registering again or unregistering drops the shared instance and passes it to the
 * unregister action only if it had been built. Null names are rejected throughout, giving false,
 * default or no effect.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;

namespace RenroMex.Wpf.Infrastructure.Caching
{
  public class NamedObjectFactory<TName, TValue> : INamedObjectFactoryRegistry<TName, TValue>, INamedObjectFactory<TName, TValue>
  {
    public NamedObjectFactory()
    {
      UnregisterAction = _ => { };
    }

    Action<TValue> UnregisterAction { get; set; }
    readonly ConcurrentDictionary<TName, Func<TValue>> objectFactories = new ConcurrentDictionary<TName, Func<TValue>>();
    readonly ConcurrentDictionary<TName, Lazy<TValue>> sharedObjects = new ConcurrentDictionary<TName, Lazy<TValue>>();

    public void SetUnregisterAction(Action<TValue> unregisterAction)
    {
      UnregisterAction = unregisterAction ?? (_ => { });
    }
    public bool IsRegistered(TName name)
    {
      return IsCorrectName(name) && objectFactories.ContainsKey(name);
    }

    public void Register(TName name, Func<TValue> objectFactory)
    {
      if (!IsCorrectName(name) || objectFactory == null) return;

      objectFactories[name] = objectFactory;

      Lazy<TValue> oldSharedValue;
      // Only an already built instance reaches the action, so replacing a registration never
      // builds an object just to discard it.
      if (sharedObjects.TryRemove(name, out oldSharedValue) && oldSharedValue != null && oldSharedValue.IsValueCreated)
      {
        UnregisterAction(oldSharedValue.Value);
      }
      // A Lazy made this way runs the factory at most once, even under concurrent GetShared calls.
      sharedObjects[name] = new Lazy<TValue>(objectFactory);
    }

    public void Unregister(TName name)
    {
      if (!IsCorrectName(name)) return;

      { Func<TValue> f; objectFactories.TryRemove(name, out f); }

      Lazy<TValue> oldSharedValue;
      if (sharedObjects.TryRemove(name, out oldSharedValue) && oldSharedValue != null && oldSharedValue.IsValueCreated)
      {
        UnregisterAction(oldSharedValue.Value);
      }
    }

    public TValue GetShared(TName name)
    {
      Lazy<TValue> result;

      if (IsCorrectName(name) && sharedObjects.TryGetValue(name, out result))
        return result.Value;

      return default(TValue);
    }
    public bool IsSharedCreated(TName name)
    {
      Lazy<TValue> result;
      return (IsCorrectName(name) && sharedObjects.TryGetValue(name, out result) && result.IsValueCreated);
    }
    public bool HasSharedCreated
    {
      get { return sharedObjects.Any(it => it.Value.IsValueCreated); }
    }
    public TValue Create(TName name)
    {
      Func<TValue> valueFactory;

      if (!IsCorrectName(name) || !objectFactories.TryGetValue(name, out valueFactory))
        return default(TValue);

      // The Lazy is not cached, so this is one plain call to the factory.
      return new Lazy<TValue>(valueFactory).Value;
    }

    /// <summary>
    /// Override this to reject further names, for example empty strings.
    /// </summary>
    protected virtual bool IsCorrectName(TName name)
    {
      return !ReferenceEquals(name, null);
    }
  }
}
