/*
 * Direction and DisableCondition share one sign convention: -1 for reverse, 0 for neutral, +1 for
 * forward.
 */
namespace AnimationOrTween
{
  public enum Direction
  {
    Reverse = -1, // 0xFFFFFFFF
    Toggle = 0,
    Forward = 1,
  }

  public enum EnableCondition
  {
    DoNothing = 0,
    EnableThenPlay = 1,
  }

  public enum DisableCondition
  {
    DisableAfterReverse = -1, // 0xFFFFFFFF
    DoNotDisable = 0,
    DisableAfterForward = 1,
  }
}
