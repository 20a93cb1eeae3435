/*
 * Holds one break-in spawn request: the character, when it appears, how long it stays, and how it
 * is placed. A duration of zero or less becomes positive infinity, so the character never
 * despawns.
 */
using System;
using M2;

public class BreakInData
{
    public BreakInData(M2CombatCharacterBase character, int spawnTime, int spawnDuration, BreakInSpawnType spawnType)
    {
        Character = character;
        SpawnTime = spawnTime;
        SpawnDurationTime = spawnDuration <= 0 ? Single.PositiveInfinity : spawnDuration;
        SpawnType = spawnType;
    }

    public M2CombatCharacterBase Character { get; private set; }
    public M2Float SpawnTime { get; private set; }
    public M2Float SpawnDurationTime { get; private set; }
    public BreakInSpawnType SpawnType { get; private set; }
}
