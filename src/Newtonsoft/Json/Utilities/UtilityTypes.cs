/*
 * Utility delegates and wrapper interfaces; each IWrapped type is a non-generic IList or
 * IDictionary that also exposes the object it wraps through an Underlying property.
 */
using System.Collections;

namespace Newtonsoft.Json.Utilities
{
  internal delegate T Creator<T>();

  public delegate object D1();

  internal interface IWrappedCollection : IList
  {
    object UnderlyingCollection { get; }
  }

  internal interface IWrappedDictionary : IDictionary
  {
    object UnderlyingDictionary { get; }
  }

  internal interface IWrappedList : IList
  {
    object UnderlyingList { get; }
  }

  internal delegate TResult MethodCall<T, TResult>(T target, params object[] args);
}
