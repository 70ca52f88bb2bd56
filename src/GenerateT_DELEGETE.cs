/// <summary>
/// Makes one new event load info for ActorAnimEventsRepository.FixEventData.
/// </summary>
public delegate AnimationEventLoadInfo GenerateT_DELEGETE();
