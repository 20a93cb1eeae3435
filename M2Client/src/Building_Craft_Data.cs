/*
 * Gives typed read access to one Building_Craft row, and each property reads a single fixed
 * column. Columns 0 to 4 hold the ID and text fields, columns 5 to 9 hold the level, time and
 * three cost values, and columns 10 and 11 hold the two reward strings. Building_Craft_Table
 * queries the same indices.
 */
using M2;
public class Building_Craft_Data : M2TableRow<Building_Craft_Table, Building_Craft_Data>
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
    
    public string STRING
    {
        get
        {
            return GetStringValue(2);
        }
    }
    
    public string ICON
    {
        get
        {
            return GetStringValue(3);
        }
    }
    
    public string BUILDING_CATEGORY
    {
        get
        {
            return GetStringValue(4);
        }
    }
    
    public M2Int REQUIRE_LEVEL
    {
        get
        {
            return GetIntValue(5);
        }
    }
    
    public M2Int CRAFT_TIME
    {
        get
        {
            return GetIntValue(6);
        }
    }
    
    /// <summary>
    /// The three costs are read from consecutive columns: rubit from 7, food from 8 and resources
    /// from 9.
    /// </summary>
    public M2Int COST_RUBIT
    {
        get
        {
            return GetIntValue(7);
        }
    }
    
    public M2Int COST_FOOD
    {
        get
        {
            return GetIntValue(8);
        }
    }
    
    public M2Int COST_RESOURCES
    {
        get
        {
            return GetIntValue(9);
        }
    }
    
    /// <summary>
    /// CRAFT_REWARD_01 (column 10) and CRAFT_REWARD (column 11) are two separate scalar columns,
    /// not an array.
    /// </summary>
    public string CRAFT_REWARD_01
    {
        get
        {
            return GetStringValue(10);
        }
    }
    
    public string CRAFT_REWARD
    {
        get
        {
            return GetStringValue(11);
        }
    }
}
