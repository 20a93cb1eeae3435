/// <summary>
/// Kinds of drop info: item, book, NPC soulstone or fragment.
/// </summary>
public enum DropInfoType
{
	ITEM,
	BOOK,
	NPC_NPCSOULSTONE,
	FRAGMENT,
}
