/// <summary>
/// An actor's animation event repository, whatever its load info type.
/// </summary>
public interface IAnimEventsRepository
{
    void Clear();
}
