/*
 * Change-notification contracts: each of the two interfaces exposes one event, typed by a delegate
 * declared here, and NotifyCollectionChangedAction lists five kinds, from Add (0) to Reset (4).
 */
namespace Newtonsoft.Json.ObservableSupport
{
  public delegate void AddingNewEventHandler(object sender, AddingNewEventArgs e);

  public interface INotifyCollectionChanged
  {
    event NotifyCollectionChangedEventHandler CollectionChanged;
  }

  public interface INotifyPropertyChanging
  {
    event PropertyChangingEventHandler PropertyChanging;
  }

  public enum NotifyCollectionChangedAction
  {
    Add,
    Remove,
    Replace,
    Move,
    Reset,
  }

  public delegate void NotifyCollectionChangedEventHandler(object sender, NotifyCollectionChangedEventArgs e);

  public delegate void PropertyChangingEventHandler(object sender, PropertyChangingEventArgs e);
}
