/*
 * Keeps a ring buffer of the 16 most recently used SkillFx objects for one owner and hands out
 * 10-bit sync ids, so a sync id can be resolved back to its effect. Entries are reference counted:
 * adding one increments its count, while eviction, release during lookup and Uninit decrement it.
 * Init must run before use; it releases any held entries, allocates the buffer once and restarts
 * ids at 1.
 */
using UnityEngine;

public class SkillFxSync
{
    UnityEngine.Object mOwner;

    public const int RECENT_USED_SKILLFX_BUFFER_SIZE = 16;
    SkillFx[] mRecentUsedSkillFxs;
    int mNextRecentUsedSkillFxIndex;

    int mNextSkillFxSyncId;

    public SkillFxSync(UnityEngine.Object owner)
    {
        mOwner = owner;
    }

    public void Init()
    {
        Uninit();

        if (mRecentUsedSkillFxs == null)
        {
            mRecentUsedSkillFxs = new SkillFx[RECENT_USED_SKILLFX_BUFFER_SIZE];
        }
        
        mNextRecentUsedSkillFxIndex = 0;
      
        // Ids start at 1 because 0 is rejected on lookup and treated as none elsewhere.
        mNextSkillFxSyncId = 1;
    }

    public void Uninit()
    {
        if (mRecentUsedSkillFxs != null)
        {
            for (int i = 0; i < mRecentUsedSkillFxs.Length; i++)
            {
                if (mRecentUsedSkillFxs[i] != null)
                    mRecentUsedSkillFxs[i].DecRef();
                mRecentUsedSkillFxs[i] = null;
            }
        }
    }

    #region Methods - SkillFx

    /// <summary>
    /// Overwrites the oldest slot once 16 effects have been added, releasing its previous occupant
    /// after the new one is counted.
    /// </summary>
    public void AddRecentUsedSkillFx(SkillFx skillFx)
    {
        if (mRecentUsedSkillFxs == null)
            return;

        skillFx.IncRef();
        SkillFx t = mRecentUsedSkillFxs[mNextRecentUsedSkillFxIndex];
        if (t != null)
        {
            t.DecRef();
        }

        mRecentUsedSkillFxs[mNextRecentUsedSkillFxIndex] = skillFx;
        mNextRecentUsedSkillFxIndex = (mNextRecentUsedSkillFxIndex + 1) % mRecentUsedSkillFxs.Length;
    }

    public SkillFx GetRecentUsedSkillFx(int syncId)
    {
        if (syncId == 0)
        {
            Debug.LogErrorFormat(mOwner, "[GetRecentUsedSkillFx] SyndId == 0. ({0})", mOwner.name);
            return null;
        }

        if (SkillFxHelper.IsValidSkillFxSyncId(syncId) == false)
        {
            Debug.LogErrorFormat(mOwner, "[GetRecentUsedSkillFx] SyndId is invalid. ({0} - ID:{1})", mOwner.name, syncId);
            return null;
        }

        if (mRecentUsedSkillFxs == null)
        {
            Debug.LogErrorFormat(mOwner, "[GetRecentUsedSkillFx] SkillFx Buffer is null. ({0})", mOwner.name);
            return null;
        }

        // Walks backwards from the newest entry through every slot once, so the newest effect with
        // a matching id wins. Matches whose Character is null are released and cleared during the
        // walk.
        int index = mNextRecentUsedSkillFxIndex;
        do
        {
            index = (index <= 0 ? mRecentUsedSkillFxs.Length - 1 : index - 1);

            SkillFx skillFx = mRecentUsedSkillFxs[index];

            if (skillFx != null && skillFx.SkillFxSyncId == syncId)
            {
                bool characterIsNull = (skillFx.Character == null);
                if (characterIsNull == true)
                {
                    Debug.LogErrorFormat(mOwner, "[GetRecentUsedSkillFx] SkillFx is released. ({0}, {1}, RefCount:{2})",
                                         mOwner.name, skillFx.Data.Name, skillFx.RefCount);
                    mRecentUsedSkillFxs[index].DecRef();
                    mRecentUsedSkillFxs[index] = null;
                }
                else
                {
                    return skillFx;
                }
            }
        } while (index != mNextRecentUsedSkillFxIndex);

        return null;
    }

    #endregion

    #region Methods - SkillFxSync

    /// <summary>
    /// Returns the start of a block of reserveCount + 1 ids and moves past it, wrapping to 1 when
    /// the block would exceed 1023. Example: next 1020 with reserve 5 gives 1025 &gt; 1023, so it
    /// returns 1 and next becomes 7.
    /// </summary>
    public int GenerateSkillFxSyncId(int reserveCount = 0)
    {
        int id = mNextSkillFxSyncId;
        int value = id + reserveCount;
        if (value > SkillFxHelper.SKILL_FX_SYNC_ID_MAX)
            id = 1;

        mNextSkillFxSyncId = id + reserveCount + 1;
        if (mNextSkillFxSyncId > SkillFxHelper.SKILL_FX_SYNC_ID_MAX)
            mNextSkillFxSyncId = 1;

        return id;
    }

    /// <summary>
    /// Moves the next id back to a previously generated value; 0 is ignored.
    /// </summary>
    public void RevertSkillFxSyncId(int generatedId)
    {
        if (generatedId == 0)
            return;

        mNextSkillFxSyncId = generatedId;
    }

    /// <summary>
    /// Adds inc without wrapping; an out-of-range result is logged but still returned, and 0 stays
    /// 0.
    /// </summary>
    public int IncreaseSkillFxSyncId(int syncId, int inc = 1)
    {
        if (syncId == 0)
            return 0;

        syncId += inc;
        if (SkillFxHelper.IsValidSkillFxSyncId(syncId) == false)
        {
            Debug.LogErrorFormat(mOwner, "[IncreaseSkillFxSyncId] Sync Id is invalid. ({0}, ID:{1})", mOwner.name, syncId);
        }

        return syncId;
    }

    #endregion
}
