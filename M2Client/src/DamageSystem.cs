/// <summary>
/// Keeps a fixed-size ring buffer of recent hits so repeated hits can be detected. Each hit records
/// a damage id, a skill effect id and whether that hit activated the skill effect. Damage ids come
/// from a static counter shared by all instances. Init must run before registering or querying,
/// since the buffer starts null. Registering past capacity overwrites the oldest slot, and id 0
/// counts as already damaged.
/// </summary>
public class DamageSystem
{
    struct DamageInfo
    {
        public int id;
        public int skillFxId;
        public bool activateSkillEffect;
    }

    static int mLastDamageId = 0;
    DamageInfo[] mDamageInfoList;
    int mNextDamageInfoIndex = 0;

    static public void Reset()
    {
        mLastDamageId = 0;
    }

    static public int GenerateDamageId()
    {
        // Wraps to 1 instead of overflowing to a negative value, so 0, the value held by empty
        // slots, is never issued.
        if (mLastDamageId == int.MaxValue)
            mLastDamageId = 1;
        else
            ++mLastDamageId;
        return mLastDamageId;
    }

    public void Init()
    {
        // Re-initialising keeps the previous capacity and clears all records; the first call uses
        // 16.
        var size = mDamageInfoList == null ? 16 : mDamageInfoList.Length;
        Init(size);
    }
    
    public void Init(int size)
    {
        mDamageInfoList = new DamageInfo[size];
        mNextDamageInfoIndex = 0;
    }

    public bool WasDamagedFrom(int id)
    {
        if (id == 0)
            return true;
        for (int i = 0; i < mDamageInfoList.Length; ++i)
        {
            DamageInfo damageInfo = mDamageInfoList[i];
            if (damageInfo.id == id)
                return true;
        }
        return false;
    }

    /// <param name="checkActivateSkillEffect">Check activateSkillEffect damageInfo</param>
    /// <param name="checkHitOnce">Check activateSkillEffect damageInfo more than once</param>
    public bool WasDamagedFromSkillFx(int skillFxId, bool checkActivateSkillEffect, bool checkHitOnce)
    {
        if (skillFxId == 0)
            return true;
        int hitCount = 0;
        for (int i = 0; i < mDamageInfoList.Length; ++i)
        {
            DamageInfo damageInfo = mDamageInfoList[i];
            if (damageInfo.skillFxId == skillFxId &&
                (damageInfo.activateSkillEffect || checkActivateSkillEffect == false))
            {
                if (checkHitOnce)
                {
                    // With checkHitOnce the result is true only for exactly one matching slot: two
                    // matches return false, and none returns false.
                    ++hitCount;
                    if (hitCount > 1)
                        return false;
                }
                else
                {
                    return true;
                }
            }
        }
        return hitCount > 0;
    }

    public void RegisterDamagedId(int id, int skillFxId, bool activateSkillEffect)
    {
        DamageInfo damageInfo = new DamageInfo() { id = id, skillFxId = skillFxId, activateSkillEffect = activateSkillEffect };
        mDamageInfoList[mNextDamageInfoIndex] = damageInfo;
        // Example with 16 slots: the seventeenth registration wraps to slot 0 and replaces the
        // first.
        mNextDamageInfoIndex = (mNextDamageInfoIndex + 1) % mDamageInfoList.Length;
    }

    public void RemoveSkillFxId(int skillFxId)
    {
        for (int i = 0; i < mDamageInfoList.Length; ++i)
        {
            // Cleared slots read as empty, but the write index does not move, so a cleared slot is
            // refilled only when the ring wraps back to it.
            if (mDamageInfoList[i].skillFxId == skillFxId)
                mDamageInfoList[i] = new DamageInfo();
        }
    }
}
