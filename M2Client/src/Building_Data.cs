/*
 * Gives typed read access to one Building row, where each property reads a fixed column. Scalar
 * fields occupy columns 0 to 4 and 21 to 31, plus 40 and 41. Four-slot arrays cover the mesh
 * columns 5 to 20, the icon columns 32 to 35 and the scale columns 36 to 39. Each array is built
 * from its columns on first read, cached in a private field and returned as the same instance
 * afterwards.
 */
using M2;
public class Building_Data : M2TableRow<Building_Table, Building_Data>
{
    /// <summary>
    /// Caches for the array properties. Each one stays null until its property is first read.
    /// </summary>
    M2Int[] mMESH_LV;
    string[] mMESH_;
    M2Int[] mMESH2_LV;
    string[] mMESH2_;
    string[] mICON_;
    M2Int[] mMESH_SCALE_;
    
    
    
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
    
    public string STRING_DESC
    {
        get
        {
            return GetStringValue(3);
        }
    }
    
    public string CONSTRUCT_MESH
    {
        get
        {
            return GetStringValue(4);
        }
    }
    
    /// <summary>
    /// Scalar columns resume at 21 because columns 5 to 20 belong to the four interleaved mesh
    /// arrays.
    /// </summary>
    public string REQUIRE_CATEGORY
    {
        get
        {
            return GetStringValue(21);
        }
    }
    
    public string CATEGORY
    {
        get
        {
            return GetStringValue(22);
        }
    }
    
    public string CONSTRUCT_STRING
    {
        get
        {
            return GetStringValue(23);
        }
    }
    
    public string DEFAULT
    {
        get
        {
            return GetStringValue(24);
        }
    }
    
    public M2Int DEFAULT_SITE
    {
        get
        {
            return GetIntValue(25);
        }
    }
    
    public string SKILL_TYPE
    {
        get
        {
            return GetStringValue(26);
        }
    }
    
    public string AVAILABLE
    {
        get
        {
            return GetStringValue(27);
        }
    }
    
    public M2Int REQUIRE_LEVEL
    {
        get
        {
            return GetIntValue(28);
        }
    }
    
    public string BUILD_SPOT
    {
        get
        {
            return GetStringValue(29);
        }
    }
    
    public string SELL_BUILDING
    {
        get
        {
            return GetStringValue(30);
        }
    }
    
    public M2Int INDEX
    {
        get
        {
            return GetIntValue(31);
        }
    }
    
    /// <summary>
    /// MESH_COLORR and MESH_COLORG are columns 40 and 41, which come after the scale columns 36 to
    /// 39.
    /// </summary>
    public string MESH_COLORR
    {
        get
        {
            return GetStringValue(40);
        }
    }
    
    public string MESH_COLORG
    {
        get
        {
            return GetStringValue(41);
        }
    }
    
    public M2Int[] MESH_LV
    {
        get
        {
            // The four mesh arrays interleave in blocks of four columns. Slot i takes column 5+4i
            // for MESH_LV, 6+4i for MESH_, 7+4i for MESH2_LV and 8+4i for MESH2_. For example,
            // slot 2 reads columns 13, 14, 15 and 16 across the four arrays.
            return mMESH_LV ?? (mMESH_LV = GetIntArray(new int[] {
                        5,
                        9,
                        13,
                        17}));
        }
    }
    
    public string[] MESH_
    {
        get
        {
            return mMESH_ ?? (mMESH_ = GetStringArray(new int[] {
                        6,
                        10,
                        14,
                        18}));
        }
    }
    
    public M2Int[] MESH2_LV
    {
        get
        {
            return mMESH2_LV ?? (mMESH2_LV = GetIntArray(new int[] {
                        7,
                        11,
                        15,
                        19}));
        }
    }
    
    public string[] MESH2_
    {
        get
        {
            return mMESH2_ ?? (mMESH2_ = GetStringArray(new int[] {
                        8,
                        12,
                        16,
                        20}));
        }
    }
    
    public string[] ICON_
    {
        get
        {
            // Unlike the mesh arrays, ICON_ and MESH_SCALE_ use four consecutive columns each: 32
            // to 35 for icons and 36 to 39 for scales.
            return mICON_ ?? (mICON_ = GetStringArray(new int[] {
                        32,
                        33,
                        34,
                        35}));
        }
    }
    
    public M2Int[] MESH_SCALE_
    {
        get
        {
            return mMESH_SCALE_ ?? (mMESH_SCALE_ = GetIntArray(new int[] {
                        36,
                        37,
                        38,
                        39}));
        }
    }
}
