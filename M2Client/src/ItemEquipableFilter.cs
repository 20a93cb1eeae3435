/*
 * Filters items by whether the chosen class can equip them, against a selection set of ON
 * (equipable) and OFF (not equipable) states.
 */
using System.Collections.Generic;
using M2Client;

public class ItemEquipableFilter : Filter<FilterEquipableType>
{
    public ItemEquipableFilter ()
    {
        mSelectList = new HashSet<FilterEquipableType> (new FilterEquipableTypeComparer ());
    }

    /// <summary>
    /// 착용OK/불가능의 모든 일러스트레이션 보여주기
    /// </summary>
    public void SelectIllustationAll ()
    {
        Add (FilterEquipableType.ON);
        Add (FilterEquipableType.OFF);
    }

    /// <summary>
    /// An equipableClass of "ALL" is always equipable; otherwise a substring match applies, e.g.
    /// "WARRIOR,MAGE" with "MAGE" is true. The item passes only if its state is selected.
    /// </summary>
    public bool CheckCondition (string selectClass, string equipableClass)
    {
        bool isEquipable = false;

        if (equipableClass.Equals ("ALL"))
        {
            isEquipable = true;
        }
        else
        {
            isEquipable = equipableClass.Contains (selectClass);
        }

        if (isEquipable && !mSelectList.Contains (FilterEquipableType.ON))
        {
            return false;
        }
        if (!isEquipable && !mSelectList.Contains (FilterEquipableType.OFF))
        {
            return false;
        }

        return true;
    }
}
