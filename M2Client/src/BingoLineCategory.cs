/// <summary>
/// Bingo line directions; NONE is -1, so a default value reads as ROW.
/// </summary>
public enum BingoLineCategory
{
	NONE = -1,
	ROW,
	COLUMN,
	DIAGONAL,
}
