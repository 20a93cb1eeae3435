/*
 * Contract for an applied skill effect: category, type, target stat, source skill, collider,
 * attacker and target, amount, and a duration with its timer, plus Update, OnAdd, OnRemove and a
 * Finished flag.
 */
using SytaVia;
using M2Client;

public interface ISkillEffect
{
    EffectCategory EffectCategory { get; }
    EffectType EffectType { get; }
    StatType TargetStat { get; }
    SkillData SkillData { get; }
    ISkillColliderInfo ColliderInfo { get; }
    object ProcessObject { get; }
    ISkillCharacter Attacker { get; }
    ISkillCharacter Target { get; }
    int EffectIndex { get; }
    int Amount { get; }
    bool Finished { get; }
    float Duration { get; }
    float DurationTimer { get; }

    void Update();
    void OnAdd();
    void OnRemove();
}
