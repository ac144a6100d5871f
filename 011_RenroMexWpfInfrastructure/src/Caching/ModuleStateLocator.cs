/*
 * Returns the module state registered under an export name, going through
 * ApplicationState.Instance's indexer on every read.
 */
namespace RenroMex.Wpf.Infrastructure.Caching
{
  public class ModuleStateLocator
  {
    ApplicationState ApplicationState { get { return ApplicationState.Instance; } }
    ModuleStateIndexer ModuleStates { get { return ApplicationState.ModuleStates; } }

    public ModuleStateBase this[string moduleState]
    {
      get { return ModuleStates[moduleState]; }
    }
  }
}
