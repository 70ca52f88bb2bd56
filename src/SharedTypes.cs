/// <summary>
/// Shared callbacks for tween end, progress and bullet attack or removal, a sound-category enum,
/// and two structs with the same first/last/no_bullet flags.
/// </summary>
public delegate void TweenEndCB();

public delegate void WirteStateUpdateCB(float progress);

public delegate void OnBulletAttackDelegate(BaseBullet bullet, IActor targetActor);

public delegate void OnBulletRemoveDelegate(BaseBullet bullet);

public enum SOUND_FX_TYPE
{
  SYS_COMMON,
  ACTOR,
  FX,
  UI,
  MAX,
}

public struct SkillEventStringParam
{
  public bool first;
  public bool last;
  public bool no_bullet;
}

public struct AttackEventStringParam
{
  public bool first;
  public bool last;
  public bool no_bullet;
}
