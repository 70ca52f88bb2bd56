// What the fragments name and the Newtonsoft.Json package hides (IXmlNode is internal there) or
// lacks (these event args, which .NET has).
global using AddingNewEventArgs = System.ComponentModel.AddingNewEventArgs;
global using NotifyCollectionChangedEventArgs = System.Collections.Specialized.NotifyCollectionChangedEventArgs;
global using PropertyChangingEventArgs = System.ComponentModel.PropertyChangingEventArgs;

namespace Newtonsoft.Json.Converters
{
  internal interface IXmlNode
  {
  }
}
