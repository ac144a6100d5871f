/*
 * Gives each module a cache of shared view models, windows and other objects, each kept in a
 * string-keyed registry obtained from one NamedObjectFactoryFactory. When a window registry
 * replaces or removes a window it had already built, it hands that window to an action that closes
 * it. The one-type-argument subclass reaches the single module-state instance through
 * ApplicationState. The two-argument subclass registers a parameterless-constructed instance from
 * its static constructor and builds the repository factory lazily from a function passed to its
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using RenroMex.Wpf.Infrastructure.Ui;

namespace RenroMex.Wpf.Infrastructure.Caching
{
  public abstract class ModuleStateBase : INamedObjectFactoryFactory<string>
  {
    readonly INamedObjectFactoryRegistry<String, INotifyPropertyChanged> viewModelFactory;
    readonly INamedObjectFactoryRegistry<String, Window> windowFactory;
    readonly INamedObjectFactoryFactory<String> factoryFactory;

    protected ModuleStateBase()
    {
      factoryFactory = new NamedObjectFactoryFactory<string>();
      viewModelFactory = factoryFactory.GetFactory<INotifyPropertyChanged>();
      windowFactory = factoryFactory.GetFactory<Window>();

      // The registry calls this with the old shared window whenever that window is replaced by a
      // new registration or unregistered.
      windowFactory.SetUnregisterAction(oldWindow => CloseWindow(oldWindow));
    }

    protected void RegisterViewModels(IEnumerable<KeyValuePair<Type, Func<INotifyPropertyChanged>>> factories)
    {
      Register(factories);
    }
    protected void Register<T>(IEnumerable<KeyValuePair<Type, Func<T>>> factories)
    {
      GetFactory<T>().Register(factories);
    }

    protected void Unregister<T>(IEnumerable<Type> types)
    {
      GetFactory<T>().Unregister(types);
    }
    protected void UnregisterViewModels(IEnumerable<Type> types)
    {
      Unregister<INotifyPropertyChanged>(types);
    }

    public INotifyPropertyChanged this[string viewModelName]
    {
      get { return viewModelFactory.GetShared(viewModelName); }
    }
    public T GetSharedViewModel<T>()
      where T : class, INotifyPropertyChanged
    {
      // Looks up by the type's short Name. The result is null when nothing is shared under that
      // name or the shared object is not a T.
      return viewModelFactory.GetShared(typeof(T).Name) as T;
    }

    public INamedObjectFactory<string, INotifyPropertyChanged> Factory { get { return viewModelFactory; } }


    public INamedObjectFactory<string, Window> WindowFactory { get { return windowFactory; } }

    public INamedObjectFactoryRegistry<string, T> GetFactory<T>()
    {
      return factoryFactory.GetFactory<T>();
    }

    /// <summary>
    /// Swallows every exception so that a failing close cannot abort the Register or Unregister
    /// call that triggered it.
    /// </summary>
    void CloseWindow(Window oldWindow)
    {
      try
      {
        WindowHelper.Close(oldWindow);
      }
      catch
      {
      }
    }

    protected void RegisterWindows(IEnumerable<KeyValuePair<Type, Func<Window>>> factories)
    {
      GetFactory<Window>().Register(factories);
    }
    protected void UnregisterWindows(IEnumerable<Type> types)
    {
      GetFactory<Window>().Unregister(types);
    }

    public ApplicationState ApplicationState { get { return ApplicationState.Instance; } }
  }

  public abstract class ModuleStateBase<TModuleState> : ModuleStateBase
    where TModuleState : ModuleStateBase
  {
    protected static void RegisterModuleState(Func<TModuleState> moduleStateFactory)
    {
      ApplicationState.Instance.RegisterModuleState(moduleStateFactory);
    }

    public static TModuleState Instance
    {
      get { return ApplicationState.Instance.GetModuleState<TModuleState>(); }
    }
  }

  public abstract class ModuleStateBase<TModuleState, TIRepositoryFactory> : ModuleStateBase<TModuleState>
    where TModuleState : ModuleStateBase, new() 
    where TIRepositoryFactory : class
  {
    private Func<TIRepositoryFactory> repositoryFactoryFunc;
    private Lazy<TIRepositoryFactory> repositoryFactoryLazy;

    /// <summary>
    /// Runs once per closed generic type, before its first static member is used, so each concrete
    /// module state registers its own factory with ApplicationState.
    /// </summary>
    static ModuleStateBase()
    {
      RegisterModuleState(() => new TModuleState());
    }

    protected ModuleStateBase(Func<TIRepositoryFactory> repositoryFactoryFunc)
    {
      RepositoryFactoryFunc = repositoryFactoryFunc;
    }

    public TIRepositoryFactory RepositoryFactory
    {
      // Needs a non-null RepositoryFactoryFunc to have been set. The Lazy runs that function on
      // the first read and returns the same object afterwards.
      get { return repositoryFactoryLazy.Value; }
    }

    protected Func<TIRepositoryFactory> RepositoryFactoryFunc
    {
      get { return repositoryFactoryFunc; }
      set
      {
        repositoryFactoryFunc = value;
        if (repositoryFactoryFunc != null)
        {
          // A new non-null function replaces the Lazy, so the next read builds a fresh factory.
          // Setting null keeps the previous Lazy.
          repositoryFactoryLazy = new Lazy<TIRepositoryFactory>(repositoryFactoryFunc);
        }
      }
    }

    /// <summary>
    /// Empty on purpose: calling it through reflection forces the static constructor above to run,
    /// which registers the module state.
    /// </summary>
    public static void Initialize()
    {
    }

    public abstract void SetHostUri(Uri hostUri);
  }
}
