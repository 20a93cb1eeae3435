/*
 * Looks up character-customization rows (hair, face, hair color, skin color) for the appearance
 * editor. Hair and face rows are selected from their tables by the gender key built in
 * GetGenderString. Both color tables are selected by the faction's enum name. Every method
 * therefore works on a per-gender or per-faction list whose order is the table's selection order.
 * Prev and Next helpers step through that list by row ID with wrap-around. Random and Default
 * helpers pick one row, Safe helpers map an index onto the list by remainder, and Index helpers
 * turn a row ID back into its list position.
 */
using System.Collections.Generic;
using SytaVia;
using UnityEngine;

public static class GCustomizeHelper
{
    /// <summary>
    /// Counts the hair rows for one gender; the same list bounds the positions taken by GetSafeHair
    /// and returned by GetHairIndex.
    /// </summary>
    public static int GetHairCount( Gender gender )
    {
        string tableKey = GetGenderString( gender );
        List<Customize_Hair_Data> rows = M2TableDB.Customize_Hair.SelectByGENDER( tableKey );
        return rows.Count;
    }

    /// <summary>
    /// Hair colors are keyed by faction, not gender: the table is selected with the enum's name, so
    /// the count covers every hair color row whose FACTION text matches that name.
    /// </summary>
    public static int GetHairColorCount( Faction faction )
    {
        List<Customize_Hair_Color_Data> rows = M2TableDB.Customize_Hair_Color.SelectByFACTION( faction.ToString() );
        return rows.Count;
    }

    public static int GetFaceCount( Gender gender )
    {
        string tableKey = GetGenderString( gender );
        List<Customize_Face_Data> rows = M2TableDB.Customize_Face.SelectByGENDER( tableKey );
        return rows.Count;
    }

    public static int GetSkinColorCount( Faction faction )
    {
        List<Customize_Skin_Color_Data> rows = M2TableDB.Customize_Skin_Color.SelectByFACTION( faction.ToString() );
        return rows.Count;
    }

    /// <summary>
    /// Only MALE maps to "M"; every other Gender value falls to "F", so any other gender value
    /// selects the female rows.
    /// </summary>
    public static string GetGenderString( Gender gender )
    {
        string tableKey;
        if ( gender == Gender.MALE )
            tableKey = "M";
        else
            tableKey = "F";
        return tableKey;
    }

    /// <summary>
    /// Despite its name, index is compared with the row ID, not the list position. The row before
    /// the match is returned, wrapping to the last row: with IDs 101, 102, 103, an index of 101
    /// matches at position 0, position -1 wraps, and row 103 is returned. An ID absent from the
    /// gender's list gives null.
    /// </summary>
    public static Customize_Hair_Data GetPrevHair( Gender gender, int index )
    {
        string tableKey = GetGenderString( gender );
        List<Customize_Hair_Data> rows = M2TableDB.Customize_Hair.SelectByGENDER( tableKey );
        for ( int i = 0; i < rows.Count; ++i )
        {
            if ( rows[i].ID == index )
            {
                int targetIndex = i - 1;
                if ( targetIndex < 0 )
                    return rows[rows.Count - 1];

                return rows[targetIndex];
            }
        }

        return null;
    }

    /// <summary>
    /// Mirror of GetPrevHair: the row after the match is returned, and stepping past the end wraps
    /// to the first row, so with IDs 101, 102, 103 an index of 103 returns row 101. A single-row
    /// list returns that same row; an unmatched ID returns null.
    /// </summary>
    public static Customize_Hair_Data GetNextHair( Gender gender, int index )
    {
        string tableKey = GetGenderString( gender );
        List<Customize_Hair_Data> rows = M2TableDB.Customize_Hair.SelectByGENDER( tableKey );
        for ( int i = 0; i < rows.Count; ++i )
        {
            if ( rows[i].ID == index )
            {
                int targetIndex = i + 1;
                if ( targetIndex >= rows.Count )
                    return rows[0];

                return rows[targetIndex];
            }
        }

        return null;
    }

    /// <summary>
    /// Same backward wrap-around step as GetPrevHair, over the faction's hair color list.
    /// </summary>
    public static Customize_Hair_Color_Data GetPrevHairColor( Faction faction, int index )
    {
        List<Customize_Hair_Color_Data> rows = M2TableDB.Customize_Hair_Color.SelectByFACTION( faction.ToString() );
        for ( int i = 0; i < rows.Count; ++i )
        {
            if ( rows[i].ID == index )
            {
                int targetIndex = i - 1;
                if ( targetIndex < 0 )
                    return rows[rows.Count - 1];

                return rows[targetIndex];
            }
        }

        return null;
    }

    /// <summary>
    /// Same forward wrap-around step as GetNextHair, over the faction's hair color list.
    /// </summary>
    public static Customize_Hair_Color_Data GetNextHairColor( Faction faction, int index )
    {
        List<Customize_Hair_Color_Data> rows = M2TableDB.Customize_Hair_Color.SelectByFACTION( faction.ToString() );
        for ( int i = 0; i < rows.Count; ++i )
        {
            if ( rows[i].ID == index )
            {
                int targetIndex = i + 1;
                if ( targetIndex >= rows.Count )
                    return rows[0];

                return rows[targetIndex];
            }
        }

        return null;
    }

    /// <summary>
    /// Same backward wrap-around step by row ID as GetPrevHair, over the gender's face list.
    /// </summary>
    public static Customize_Face_Data GetPrevFace( Gender gender, int index )
    {
        string tableKey = GetGenderString( gender );
        List<Customize_Face_Data> rows = M2TableDB.Customize_Face.SelectByGENDER( tableKey );
        for ( int i = 0; i < rows.Count; ++i )
        {
            if ( rows[i].ID == index )
            {
                int targetIndex = i - 1;
                if ( targetIndex < 0 )
                    return rows[rows.Count - 1];

                return rows[targetIndex];
            }
        }

        return null;
    }

    public static Customize_Face_Data GetNextFace( Gender gender, int index )
    {
        string tableKey = GetGenderString( gender );
        List<Customize_Face_Data> rows = M2TableDB.Customize_Face.SelectByGENDER( tableKey );
        for ( int i = 0; i < rows.Count; ++i )
        {
            if ( rows[i].ID == index )
            {
                int targetIndex = i + 1;
                if ( targetIndex >= rows.Count )
                    return rows[0];

                return rows[targetIndex];
            }
        }

        return null;
    }

    /// <summary>
    /// Same backward wrap-around step as GetPrevHair, over the faction's skin color list.
    /// </summary>
    public static Customize_Skin_Color_Data GetPrevSkinColor( Faction faction, int index )
    {
        List<Customize_Skin_Color_Data> rows = M2TableDB.Customize_Skin_Color.SelectByFACTION( faction.ToString() );
        for ( int i = 0; i < rows.Count; ++i )
        {
            if ( rows[i].ID == index )
            {
                int targetIndex = i - 1;
                if ( targetIndex < 0 )
                    return rows[rows.Count - 1];

                return rows[targetIndex];
            }
        }

        return null;
    }

    public static Customize_Skin_Color_Data GetNextSkinColor( Faction faction, int index )
    {
        List<Customize_Skin_Color_Data> rows = M2TableDB.Customize_Skin_Color.SelectByFACTION( faction.ToString() );
        for ( int i = 0; i < rows.Count; ++i )
        {
            if ( rows[i].ID == index )
            {
                int targetIndex = i + 1;
                if ( targetIndex >= rows.Count )
                    return rows[0];

                return rows[targetIndex];
            }
        }

        return null;
    }

    /// <summary>
    /// Unity's integer Random.Range excludes its upper bound, so val lies in 0 to Count-1 and every
    /// row is equally likely. An empty selection leaves no row to index.
    /// </summary>
    public static Customize_Hair_Data GetRandomHair( Gender gender )
    {
        string tableKey = GetGenderString( gender );
        List<Customize_Hair_Data> rows = M2TableDB.Customize_Hair.SelectByGENDER( tableKey );
        int val = UnityEngine.Random.Range( 0, rows.Count );
        return rows[val];
    }

    public static Customize_Face_Data GetRandomFace( Gender gender )
    {
        string tableKey = GetGenderString( gender );
        List<Customize_Face_Data> rows = M2TableDB.Customize_Face.SelectByGENDER( tableKey );
        int val = UnityEngine.Random.Range( 0, rows.Count );
        return rows[val];
    }

    /// <summary>
    /// Same uniform pick as GetRandomHair, drawn from the faction's hair color rows.
    /// </summary>
    public static Customize_Hair_Color_Data GetRandomHairColor( Faction faction )
    {
        List<Customize_Hair_Color_Data> rows = M2TableDB.Customize_Hair_Color.SelectByFACTION( faction.ToString() );
        int val = UnityEngine.Random.Range( 0, rows.Count );
        return rows[val];
    }

    public static Customize_Skin_Color_Data GetRandomSkinColor( Faction faction )
    {
        List<Customize_Skin_Color_Data> rows = M2TableDB.Customize_Skin_Color.SelectByFACTION( faction.ToString() );
        int val = UnityEngine.Random.Range( 0, rows.Count );
        return rows[val];
    }

    /// <summary>
    /// Returns the first row whose DEFAULT text equals the faction name, and the loop stops there.
    /// Until a match appears, the first row seen is kept as a fallback. With no matching DEFAULT
    /// the gender's first row is returned, and an empty list returns null.
    /// </summary>
    public static Customize_Hair_Data GetDefaultHair( Gender gender, Faction faction )
    {
        string tableKey = GetGenderString( gender );
        string defaultKey = faction.ToString();

        Customize_Hair_Data firstData = null;
        List<Customize_Hair_Data> rows = M2TableDB.Customize_Hair.SelectByGENDER( tableKey );
        for ( int i = 0; i < rows.Count; ++i )
        {
            if ( rows[i].DEFAULT == defaultKey )
            {
                firstData = rows[i];
                break;
            }
            else if ( firstData == null )
            {
                firstData = rows[i];
            }
        }

        return firstData;
    }

    /// <summary>
    /// Same default rule as GetDefaultHair, applied to the gender's face rows.
    /// </summary>
    public static Customize_Face_Data GetDefaultFace( Gender gender, Faction faction )
    {
        string tableKey = GetGenderString( gender );
        string defaultKey = faction.ToString();

        Customize_Face_Data firstData = null;
        List<Customize_Face_Data> rows = M2TableDB.Customize_Face.SelectByGENDER( tableKey );
        for ( int i = 0; i < rows.Count; ++i )
        {
            if ( rows[i].DEFAULT == defaultKey )
            {
                firstData = rows[i];
                break;
            }
            else if ( firstData == null )
            {
                firstData = rows[i];
            }
        }

        return firstData;
    }

    /// <summary>
    /// Hair color uses no DEFAULT lookup here: the faction's first row is the default, so list
    /// order decides it.
    /// </summary>
    public static Customize_Hair_Color_Data GetDefaultHairColor( Faction faction )
    {
        List<Customize_Hair_Color_Data> rows = M2TableDB.Customize_Hair_Color.SelectByFACTION( faction.ToString() );
        return rows[0];
    }

    public static Customize_Skin_Color_Data GetDefaultSkinColor( Faction faction )
    {
        List<Customize_Skin_Color_Data> rows = M2TableDB.Customize_Skin_Color.SelectByFACTION( faction.ToString() );
        return rows[0];
    }

    /// <summary>
    /// Maps a non-negative index onto the list by remainder: with four rows, index 6 gives 6 % 4 =
    /// 2, the third row. Here index is a list position, unlike the ID taken by GetPrevHair and
    /// GetNextHair. C# keeps the sign of the dividend, so a negative index yields a negative
    /// position. An empty list makes the remainder divide by zero.
    /// </summary>
    public static Customize_Hair_Data GetSafeHair( Gender gender, int index )
    {
        string tableKey = GetGenderString( gender );
        List<Customize_Hair_Data> rows = M2TableDB.Customize_Hair.SelectByGENDER( tableKey );
        return rows[index % rows.Count];
    }

    public static Customize_Face_Data GetSafeFace( Gender gender, int index )
    {
        string tableKey = GetGenderString( gender );
        List<Customize_Face_Data> rows = M2TableDB.Customize_Face.SelectByGENDER( tableKey );
        return rows[index % rows.Count];
    }

    /// <summary>
    /// Same remainder mapping as GetSafeHair, over the faction's hair color list.
    /// </summary>
    public static Customize_Hair_Color_Data GetSafeHairColor( Faction faction, int index )
    {
        List<Customize_Hair_Color_Data> rows = M2TableDB.Customize_Hair_Color.SelectByFACTION( faction.ToString() );
        return rows[index % rows.Count];
    }

    public static Customize_Skin_Color_Data GetSafeSkinColor( Faction faction, int index )
    {
        List<Customize_Skin_Color_Data> rows = M2TableDB.Customize_Skin_Color.SelectByFACTION( faction.ToString() );
        return rows[index % rows.Count];
    }

    /// <summary>
    /// Converts a row ID into its position in the gender's hair list, the kind of index GetSafeHair
    /// takes. An unknown ID returns 0, the same value as the first row's position, so a miss cannot
    /// be told apart from a match on the first row.
    /// </summary>
    public static int GetHairIndex( Gender gender, int dataId )
    {
        string tableKey = GetGenderString( gender );
        List<Customize_Hair_Data> rows = M2TableDB.Customize_Hair.SelectByGENDER( tableKey );
        for ( int i = 0; i < rows.Count; ++i )
        {
            if ( rows[i].ID == dataId )
            {
                return i;
            }
        }

        return 0;
    }

    public static int GetFaceIndex( Gender gender, int dataId )
    {
        string tableKey = GetGenderString( gender );
        List<Customize_Face_Data> rows = M2TableDB.Customize_Face.SelectByGENDER( tableKey );
        for ( int i = 0; i < rows.Count; ++i )
        {
            if ( rows[i].ID == dataId )
            {
                return i;
            }
        }

        return 0;
    }

    /// <summary>
    /// Position of the hair color row with this ID in the faction's list, or 0 when no row matches.
    /// </summary>
    public static int GetHairColorIndex( Faction faction, int dataId )
    {
        List<Customize_Hair_Color_Data> rows = M2TableDB.Customize_Hair_Color.SelectByFACTION( faction.ToString() );
        for ( int i = 0; i < rows.Count; ++i )
        {
            if ( rows[i].ID == dataId )
            {
                return i;
            }
        }

        return 0;
    }

    public static int GetSkinColorIndex( Faction faction, int dataId )
    {
        List<Customize_Skin_Color_Data> rows = M2TableDB.Customize_Skin_Color.SelectByFACTION( faction.ToString() );
        for ( int i = 0; i < rows.Count; ++i )
        {
            if ( rows[i].ID == dataId )
            {
                return i;
            }
        }

        return 0;
    }
}
