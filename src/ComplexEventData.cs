/// <summary>
/// An animation event's kind and its string parameter, without its time.
/// </summary>
public struct ComplexEventData
{
    public AnimationEventType eventType;
    public string eventStringParam;
}
