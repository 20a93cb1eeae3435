/*
 * Wraps a combat-power change for a PC class or an NPC as a real-time system message. A Create
 * overload fills the fields. Show then runs IsShowMessage, stops while User.Instance.IsVisit is
 * set, and otherwise calls SetData to pick the up or down message type before the base Show
 * displays it.
 */
using UnityEngine;
using M2Client;

public class CombatSystemMessageData : SystemMessageData
{

    public long Id;
    public int ChangeCombatPower;
    public int CombatPower;
    public int preCombatPower;
    public BaseClassEnum BaseClassType;


    public CombatSystemMessageData(NotifyType notifyType, PriorityType priorityType, int minorPriority = 0,
        bool isMultiShow = true)
        : base(notifyType, priorityType, minorPriority, isMultiShow)
    {
    }


   

    /// <summary>
    /// 创建战斗力改变数据， 此功能用于 pc改变职业等级导致的战力改变消息
    /// </summary>
    public static CombatSystemMessageData Create(int id, int changeCombatPower, int combatPower, int preCombatPower,
        BaseClassEnum baseClassEnum)
    {
        CombatSystemMessageData data = new CombatSystemMessageData(NotifyType.SYSTEM_MESSAGE,
            PriorityType.REALTIME_PRIORITY, 0, true);
        data.Id = id;
        data.ChangeCombatPower = changeCombatPower;
        data.CombatPower = combatPower;
        data.preCombatPower = preCombatPower;
        data.BaseClassType = baseClassEnum;
        return data;
    }

    /// <summary>
    /// Same as the int overload except the id arrives as a long; an int argument binds to the other
    /// overload, and both store into the long Id.
    /// </summary>
    public static CombatSystemMessageData Create(long npcDbId, int changeCombatPower, int combatPower, int preCombatPower,
        BaseClassEnum baseClassEnum)
    {
        CombatSystemMessageData data = new CombatSystemMessageData(NotifyType.SYSTEM_MESSAGE,
            PriorityType.REALTIME_PRIORITY, 0, true);
        data.Id = npcDbId;
        data.ChangeCombatPower = changeCombatPower;
        data.CombatPower = combatPower;
        data.preCombatPower = preCombatPower;
        data.BaseClassType = baseClassEnum;
        return data;
    }

    /// <summary>
    /// 是否显示战力上升 / 下降消息
    /// </summary>
    /// <returns></returns>
    public bool IsShowMessage()
    {
        // A zero change never shows, so SetData reached through Show always sees a non-zero
        // change.
        if (this.ChangeCombatPower == 0)
        {
            return false;
        }

        if (this.BaseClassType == BaseClassEnum.PCCLASS)
        {
            // For PC classes Id holds a class id, narrowed back to int for the lookup; a class the
            // player does not have suppresses the message.
            PcClassData pcClassData = Player.Instance.GetPcClassDataByClassId((int) this.Id);
            if (pcClassData == null)
            {
                return false;
            }
        }
        else if (this.BaseClassType == BaseClassEnum.NPC)
        {
            NpcClassData npcClassData = Player.Instance.GetNpcClassData(this.Id);
            if (npcClassData == null)
            {
                return false;
            }
        }
        // Base class types other than PCCLASS and NPC skip any lookup and are shown.
        return true;
    }


    public string GetIconSystemMessage(M2StrID str, params object[] args)
    {
        return M2Util.OutputStringFormat(str, args);
    }

    public CombatSystemMessageData SetData()
    {
        // Negative maps to COMBAT_POWER_DOWN and positive to COMBAT_POWER_UP; zero leaves
        // SysMsgType unchanged before SetMsgInfo.
        if (ChangeCombatPower < 0)
        {
            this.SysMsgType = SystemMessageType.COMBAT_POWER_DOWN;
        }
        else if (ChangeCombatPower > 0)
        {
            this.SysMsgType = SystemMessageType.COMBAT_POWER_UP;
        }
        SetMsgInfo(this.SysMsgType);
        return this;        
    }

    public override void Show(bool immediately = false)
    {
        if (!IsShowMessage())
        {
            return;
        }

        if (User.Instance.IsVisit)
        {
            return;
        }
        // The type is chosen only after both checks pass, just before the base class displays it.
        SetData();
        base.Show(immediately);
    }

}
