/*
 * Holds the label and two sprites that make up an item's rarity badge.
 */
using UnityEngine;

public class UIItemRarityIcon : MonoBehaviour
{
	public UILabel RarityText;
	public UISprite RarityOutLine;
	public UISprite RarityInner;
}
