/*
 * IContractResolver maps a Type to a JsonContract; IValueProvider reads and writes a value on a
 * target; ObjectConstructor creates an object from params arguments.
 */
using System;

namespace Newtonsoft.Json.Serialization
{
  public interface IContractResolver
  {
    JsonContract ResolveContract(Type type);
  }

  internal interface IMetadataTypeAttribute
  {
    Type MetadataClassType { get; }
  }

  public interface IValueProvider
  {
    void SetValue(object target, object value);
    object GetValue(object target);
  }

  public delegate object ObjectConstructor<T>(params object[] args);
}
