/// <summary>
/// Kinds of animation event. NONE is what an unknown function or event name maps to.
/// </summary>
public enum AnimationEventType
{
    NONE,
    Attack_EVENT,
    ShowObject_EVENT,
    HideObject_EVENT,
    AttackMoveStart_EVENT,
    AttackEnd_EVENT,
    AttackMoveEnd_EVENT,
    AttackBackStart_EVENT,
    AttackBackEnd_EVENT,
    Skill_EVENT,
    SkillEnd_EVENT,
    DieEnd_EVENT,
    Fighting_EVENT,
    Spell_EVENT,
    Sound_EVENT,
    Effect_EVENT,
}
