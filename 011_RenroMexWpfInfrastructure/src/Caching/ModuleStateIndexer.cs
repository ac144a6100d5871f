/*
 * Maps export names to module-state types and hands out their shared instances. It scans every
 * non-dynamic assembly loaded at construction, and any assembly passed to AddAssembly later, for
 * exported types carrying ExportModuleStateAttribute with a non-empty Name. Each found type is
 * recorded under that name and registered in the Type-keyed registry. Registration first invokes
 * the type's public static Initialize so the type can register itself, and falls back to an
 * Activator-based factory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace RenroMex.Wpf.Infrastructure.Caching
{
  public class ModuleStateIndexer
  {
    public ModuleStateIndexer(INamedObjectFactoryRegistry<Type, ModuleStateBase> moduleStateFactory)
    {
      ModuleStateFactory = moduleStateFactory;
      ModuleStateTypeMap = new Dictionary<string, Type>();
      UpdateModuleTypes();
    }

    public ModuleStateBase this[string moduleState]
    {
      get { return GetModuleState(moduleState); }
    }

    INamedObjectFactoryRegistry<Type, ModuleStateBase> ModuleStateFactory { get; set; }
    IDictionary<string, Type> ModuleStateTypeMap { get; set; }

    ModuleStateBase GetModuleState(string moduleState)
    {
      Type moduleStateType;

      // An empty or unknown name returns null instead of throwing.
      if (string.IsNullOrEmpty(moduleState) || !ModuleStateTypeMap.TryGetValue(moduleState, out moduleStateType))
        return null;

      return ModuleStateFactory.GetShared(moduleStateType);
    }

    void Register(Type moduleStateType)
    {
      // A type that does not derive from ModuleStateBase stays in the name map but is never
      // registered here.
      if (!typeof(ModuleStateBase).IsAssignableFrom(moduleStateType))
        return;
      if (ModuleStateFactory.IsRegistered(moduleStateType))
        return;

      try
      {
        // FlattenHierarchy finds an Initialize inherited from a generic base. If none exists,
        // Invoke on null throws, and the catch ignores it.
        var moduleStateInitializeMethod = moduleStateType.GetMethod("Initialize",
                                                  BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
        moduleStateInitializeMethod.Invoke(null, null);
      }
      catch
      {
      }

      // Checked again because Initialize may already have registered the type.
      if (!ModuleStateFactory.IsRegistered(moduleStateType))
      {
        ModuleStateFactory.Register(
          moduleStateType,
          () => Activator.CreateInstance(moduleStateType) as ModuleStateBase);
      }
    }

    public void AddAssembly(Assembly a)
    {
      // A type with two attributes contributes two names. Duplicate names within one assembly make
      // ToDictionary throw, while a later assembly overwrites an earlier one's name.
      var newModuleStateTypeMap = (from t1 in a.GetExportedTypes().Select(t => new {t, attributes = t.GetCustomAttributes(typeof (ExportModuleStateAttribute), true)}).ToList()
                                   where t1.attributes != null && t1.attributes.OfType<ExportModuleStateAttribute>().Any()
                                   from attr in t1.attributes.OfType<ExportModuleStateAttribute>() where !string.IsNullOrEmpty(attr.Name)
                                   select new {t1.t, attr.Name})
        .ToDictionary(t2 => t2.Name, t2 => t2.t);

      foreach (var ms in newModuleStateTypeMap)
      {
        ModuleStateTypeMap[ms.Key] = ms.Value;
        Register(ms.Value);
      }
    }

    void UpdateModuleTypes()
    {
      // Dynamic assemblies (the DLR's) cannot export types, so they are skipped.
      foreach (var a in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic))
      {
        AddAssembly(a);
      }
    }
  }
}
