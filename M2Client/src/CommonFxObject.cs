/*
 * Turns CommonFxData entries into timed effects for one SkillFx and drives them from a time the
 * caller supplies. After Spawn and Play, each AdvanceTo call spawns an entry through the SkillFx
 * once its window opens and stops it once the window closes. Stop ends any live effects early.
 * AdvanceTo returns false after every entry has passed its end, which also clears the playing
 * flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class CommonFxObject
{
    public class FxObject
    {
        public CommonFxData.FxData Data;
        public float StartTime;
        public float EndTime;
        public Fx Fx;
    }

    SkillFx mSkillFx;
    List<FxObject> mFxList;
    bool mPlaying;
    bool mEnableSkillFxCamera;

    public CommonFxObject( CommonFxData data, SkillFx skillFx )
    {
        mSkillFx = skillFx;
        mEnableSkillFxCamera = data.EnableSkillFxCamera;

        // TotalFrame is divided by 60 to get seconds, e.g. 120 frames gives 2.
        float totalTime = skillFx.Data.TotalFrame / 60f;
        mFxList = new List<FxObject>(data.FxList.Count);

        for (int i = 0; i < data.FxList.Count; i++)
        {
            CommonFxData.FxData src = data.FxList[i];
            // Entries whose start is not before their end are dropped and never spawn.
            if (src.Start >= src.End)
                continue;

            FxObject newFx = new FxObject();
            newFx.Data = src;
            // Percent to seconds: Start 25 on a 2 second skill gives 25 * 0.01 * 2 = 0.5.
            newFx.StartTime = src.Start * 0.01f * totalTime;
            newFx.EndTime = src.End * 0.01f * totalTime;
            newFx.Fx = null;            
            mFxList.Add(newFx);
        }

        mPlaying = false;
    }

    public static CommonFxObject Spawn( CommonFxData data, SkillFx skillFx )
    {
        if (data == null || data.FxList == null || data.FxList.Count == 0)
            return null;
        if (skillFx == null || skillFx.Data == null)
            return null;

        return new CommonFxObject( data, skillFx );
    }

    public bool IsEnableSkillFxCamera()
    {
        return mEnableSkillFxCamera;
    }

    public void Play()
    {
        mPlaying = true;
    }

    public void Stop()
    {
        for (int i = 0; i < mFxList.Count; i++)
        {
            FxObject fxObj = mFxList[i];            
            if (fxObj.Fx != null)
            {
                fxObj.Fx.Stop(false);
                fxObj.Fx = null;
            }
        }

        mPlaying = false;
    }

    public bool AdvanceTo(float time)
    {
        if (!mPlaying)
            return false;

        int deletedFxCount = 0;
        for (int i = 0; i < mFxList.Count; i++)
        {
            FxObject fxObj = mFxList[i];

            // 사라질 시간
            if (fxObj.EndTime <= time)
            {
                if (fxObj.Fx != null)
                {
                    fxObj.Fx.Stop(false);
                    fxObj.Fx = null;
                }                

                deletedFxCount++;
            }
            // 현재 시간에 해당하는 이펙트는 무조건 존재해야 한다.
            else if (fxObj.StartTime <= time)
            {                
                if (fxObj.Fx == null)                
                    fxObj.Fx = mSkillFx.SpawnCommonFx(fxObj.Data.FxName);
            }            
        }

        // If the constructor dropped every entry, both counts are 0 and playback ends on the first
        // call.
        bool isAllDeleted = deletedFxCount == mFxList.Count;
        if (isAllDeleted)
        {
            mPlaying = false;
        }

        return mPlaying;
    }
}
