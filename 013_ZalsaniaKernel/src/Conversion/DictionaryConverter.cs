/*
 * Turns an object into a Dictionary<string, object> of its readable public properties, using a
 * lambda compiled from an expression tree once per runtime type and then cached. ToDictionary
 * fetches or builds that delegate through GetObjectToDictionaryConverter, whose reader-writer lock
 * guards the shared cache. Property values whose type ShouldConvertToDictionary accepts become
 * nested dictionaries inside the same compiled lambda.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading;
using Zalsania.Kernel.Common;

namespace Zalsania.Kernel.Conversion
{
  public class DictionaryConverter
  {
    private readonly Dictionary<Type, Delegate> cache = new Dictionary<Type, Delegate>();
    private readonly ReaderWriterLockSlim rwLock = new ReaderWriterLockSlim();

    private Expression CreateDictOrSimple(Expression expr)
    {
      if (!ShouldConvertToDictionary(expr.Type))
      {
        return expr;
      }
      return CreateDictExpression(expr);
    }

    /// <summary>
    /// This is virtual so subclasses can choose which nested property types become dictionaries. By
    /// default, only types reported as anonymous are expanded.
    /// </summary>
    protected virtual bool ShouldConvertToDictionary(Type itemType)
    {
      return itemType.IsAnonymous();
    }

    private Expression CreateDictExpression(Expression param1)
    {
      Type typeofDictionary = typeof (Dictionary<string, object>);
      MethodInfo addMethod = typeofDictionary.GetMethod("Add");

      Type itemType = param1.Type;

      // Indexers and unreadable properties are skipped, and each remaining property becomes an Add
      // call with its value boxed to object, so new { A = 1, B = new { C = "x" } } yields {A: 1,
      // B: {C: "x"}}.
      return Expression.ListInit(Expression.New(typeofDictionary),
                                 from genericTypeArgument in
                                   itemType.GetProperties(BindingFlags.Instance | BindingFlags.Public |
                                                          BindingFlags.FlattenHierarchy)
                                 where
                                   genericTypeArgument.CanRead &&
                                   genericTypeArgument.GetIndexParameters().Length == 0
                                 select
                                   Expression.ElementInit(addMethod, Expression.Constant(genericTypeArgument.Name),
                                                          Expression.Convert(
                                                            CreateDictOrSimple(Expression.Property(param1,
                                                                                                   genericTypeArgument
                                                                                                     .Name)),
                                                            typeof (object))
                                     ));
    }


    private Delegate CreateObjectToDictionaryConverter(Type itemType)
    {
      Type funcType = typeof (Func<,>).MakeGenericType(itemType, typeof (IDictionary<string, object>));
      ParameterExpression param1 = Expression.Parameter(itemType);

      Expression dictExpression = CreateDictExpression(param1);

      return Expression.Lambda(funcType, dictExpression, param1).Compile();
    }

    public IDictionary<string, object> ToDictionary(object dataObject)
    {
      if (dataObject == null)
      {
        return null;
      }

      var dictionary = dataObject as IDictionary<string, object>;

      // An object that already is an IDictionary<string, object> is returned as is. Otherwise the
      // delegate is called through DynamicInvoke, because its parameter type is only known at
      // runtime.
      return dictionary ??
             GetObjectToDictionaryConverter(dataObject.GetType()).DynamicInvoke(dataObject) as
             IDictionary<string, object>;
    }

    private Delegate GetObjectToDictionaryConverter(Type itemType)
    {
      rwLock.EnterUpgradeableReadLock();
      try
      {
        Delegate value;
        if (cache.TryGetValue(itemType, out value))
        {
          return value;
        }
        rwLock.EnterWriteLock();
        try
        {
          // This is checked again under the write lock, so each type is compiled at most once per
          // converter instance.
          if (!cache.TryGetValue(itemType, out value))
          {
            value = CreateObjectToDictionaryConverter(itemType);
            cache[itemType] = value;
          }
        }
        finally
        {
          rwLock.ExitWriteLock();
        }
        return value;
      }
      finally
      {
        rwLock.ExitUpgradeableReadLock();
      }
    }
  }
}
