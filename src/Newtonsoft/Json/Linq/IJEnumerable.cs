/*
 * Token sequence whose indexer takes any object key and returns an IJEnumerable of JToken.
 */
using System.Collections.Generic;

namespace Newtonsoft.Json.Linq
{
  public interface IJEnumerable<T> : IEnumerable<T> where T : JToken
  {
    IJEnumerable<JToken> this[object key] { get; }
  }
}
