/*
 * Holds the shared animation constants for actors: controller resource paths, the number of clips
 * in each animation category, and one clip-name builder per category. Each builder joins a
 * category prefix with the index formatted by "{0:00}", which pads to at least two digits and
 * never truncates. The ani_*Max counts are public static fields that any code may reassign, so
 * readers always see the value last assigned.
 */
using UnityEngine;


public class AnimationDefine
{
    /// <summary>
    /// These initializers run once, when the class's static fields are initialized, so a later
    /// change to ResourceDefine.actorModelRootPath does not reach these strings unless they are
    /// reassigned.
    /// </summary>
    public static string animCtrlerPath     = ResourceDefine.actorModelRootPath + "ActorAnimController";
    public static string idleCtrlerPath     = ResourceDefine.actorModelRootPath + "IdleAnimController";
    public static string oneStepCtrlerPath  = ResourceDefine.actorModelRootPath + "OneStepAnimController";
    public static string resultCtrlerPath   = ResourceDefine.actorModelRootPath + "RaidResultAnimController";
    public static string waveCtrlerPath     = ResourceDefine.actorModelRootPath + "WaveAnimController";


    /// <summary>
    /// Matches the signature of every *AniFilePath method below, so the naming rule for a category
    /// can be passed around as a value.
    /// </summary>
    public delegate string GetAniFilePathDelegate(int index);

    //! 최대 공격 에니메이션 개수
    public static int ani_attackMax = 1;
    //! 최대 후퇴 에니메이션 개수
    public static int ani_returnMax = 1;
    //! 최대 이동 에니메이션 개수
    public static int ani_moveMax = 1;
    //! 최대 피격 에니메이션 개수
    public static int ani_hitMax = 1;
    //! 최대 사망 에니메이션 개수
    public static int ani_dieMax = 1;
    //! 최대 대기 에니메이션 개수
    public static int ani_idleMax = 1;
    //! 최대 스킬 에니메이션 개수
    public static int ani_skillMax = 2;
    //! 최대 춤 에니메이션 개수
    public static int ani_waveMax = 1;
    //! 최대 날아가기 에니메이션 개수
    public static int ani_knockbackMax		= 1;
	//! 최대 끌려가기 에니메이션 개수
	public static int ani_pulledMax			= 1;
	//! 최대 멈추기 에니메이션 개수
	public static int ani_stunMax			= 1;
	//! 최대 전투 에니메이션 개수
	public static int ani_fightingMax		= 1;
	//! 최대 주문 시전 에니메이션 개수
	public static int ani_spellMax			= 1;
	
    /// <summary>
    /// Examples: index 3 gives "attack_03", 12 gives "attack_12", 123 gives "attack_123", and -1
    /// gives "attack_-01", because the format pads rather than clips.
    /// </summary>
    public static string attackAniFilePath(int index)
    {	
        return "attack_" + string.Format("{0:00}", index);
    }

    public static string returnAniFilePath(int index)
    {
        return "return_" + string.Format("{0:00}", index);
    }

    public static string moveAniFilePath(int index)
    {
        return "move_" + string.Format("{0:00}", index);
    }

    public static string hitAniFilePath(int index)
    {
        return "hit_" + string.Format("{0:00}", index);
    }

    public static string dieAniFilePath(int index)
    {
        return "death_" + string.Format("{0:00}", index);
    }

    public static string idleAniFilePath(int index)
    {
        return "idle_" + string.Format("{0:00}", index);
    }

    /// <summary>
    /// The only builder whose category count (ani_skillMax) starts at 2, so callers looping up to
    /// that count request two skill clip names.
    /// </summary>
    public static string skillAniFilePath(int index)
    {
        return "skill_" + string.Format("{0:00}", index);
    }

    public static string waveAniFilePath(int index)
    {
        return "wave_" + string.Format("{0:00}", index);
    }   

    public static string knockbackAniFilePath(int index)
    {
        return "knockback_" + string.Format("{0:00}", index);
    }

    public static string pulledAniFilePath(int index)
    {
        return "pulled_" + string.Format("{0:00}", index);
    }

    public static string stunAniFilePath(int index)
    {
        return "stun_" + string.Format("{0:00}", index);
    }   

    public static string fightingAniFilePath(int index)
    {
        return "fighting_" + string.Format("{0:00}", index);
    }

	public static string spellAniFilePath(int index)
	{
		return "spell_" + string.Format("{0:00}", index);
	}	

}
