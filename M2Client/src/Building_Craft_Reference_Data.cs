/*
 * Gives typed read access to one Building_Craft_Reference row, with each property mapped to a
 * fixed column from 0 to 7.
 */
using M2;
public class Building_Craft_Reference_Data : M2TableRow<Building_Craft_Reference_Table, Building_Craft_Reference_Data>
{
    
    
    public M2Int ID
    {
        get
        {
            return GetIntValue(0);
        }
    }
    
    public string NAME
    {
        get
        {
            return GetStringValue(1);
        }
    }
    
    /// <summary>
    /// Column 2. Together with BUILDING_LEVEL (column 3), it forms the two-part key that
    /// Building_Craft_Reference_Table uses for its pair lookup.
    /// </summary>
    public string CRAFT_REWARD
    {
        get
        {
            return GetStringValue(2);
        }
    }
    
    public M2Int BUILDING_LEVEL
    {
        get
        {
            return GetIntValue(3);
        }
    }
    
    public M2Int REFERENCE_LEVEL
    {
        get
        {
            return GetIntValue(4);
        }
    }
    
    public M2Int COST_RUBIT
    {
        get
        {
            return GetIntValue(5);
        }
    }
    
    public M2Int COST_FOOD
    {
        get
        {
            return GetIntValue(6);
        }
    }
    
    public M2Int COST_RESOURCES
    {
        get
        {
            return GetIntValue(7);
        }
    }
}
