/*
 * Fills one row of pooled inventory slots for the town defense deck screen, as a recycling row
 * whose first entry is the index it is given. Slots are built lazily and freed when the object is
 * disabled. For each slot, UpdateWrapContent reads an NPC from the deck page's NpcList and shows
 * whether it is already in TownDefenseNpcList, and at which position. It also dims NPCs that
 * IsEqualNpcGroupByNpcList reports against that list.
 */
using UnityEngine;

public class UIDefenseDeckInvenBundle : UIRecyclingUpdater, IUseUIPool {
		private UISlot[] mSlots = null;
		public PageDefenseDeck TownBattleDefenseDeck;
		/// <summary>
		/// Building the pool on demand means Slots is filled again after OnDisable has freed it.
		/// </summary>
		public UISlot[] Slots { get { if (mSlots.IsEmpty()) SetPool ();  return mSlots; } }

		public void SetPool () {
				const int slotWidth = 86;
				const int slotHeight = 86;
				int itemCountPerLine = Content.ItemCountPerLine;
				int maxCount = 1;
				// Creates one slot per item of a Content line. They are laid out at 86 by 86, the
				// same size SetSlotsPostProcess gives each slot.
				UIMgr.Instance.SetPools<UISlot, UIDefenseDeckInvenBundle>(ref mSlots, this, transform, itemCountPerLine, SetSlotsPostProcess);
				GUIHelper.SetPositionSlot(slotWidth, slotHeight, itemCountPerLine, maxCount, mSlots);
		}

		void SetSlotsPostProcess(UISlot slot, int index) {
				slot.SetSize (86, 86);
				// Slot clicks go to the deck page, which owns the selection.
				slot.Listener.onClick = TownBattleDefenseDeck.OnClickInvenSlot;
				slot.SafeGetComponent <UIDragScrollView>();
		}

		public void FreePool () { UIMgr.FreePools (ref mSlots); }

		void OnDisable () { FreePool (); }

		/// <summary>
		/// Returns true only for an index inside NpcList, and false when no deck page is set.
		/// </summary>
		public override bool IsExistenceContent (int index) {
				if (TownBattleDefenseDeck != null) {
						if (index >= 0 && TownBattleDefenseDeck.NpcList.Count > index) {
								return true;
						} else
								return false;
				} else
						return false;
		}

		public override void UpdateWrapContent (int index) {
				if (IsExistenceContent (index)) {
						gameObject.SetActive (true);
						for (int i = 0; i < Slots.Length; ++i) {
								// For example, with index 8 and four slots, the slots show entries
								// 8 to 11, and any slot past the end of NpcList is hidden.
								int contentIndex = index + i;
								UIFocusInfo.RemoveAllFocusInfo (Slots [i].Listener);
								if (IsExistenceContent (contentIndex)) {
										Slots [i].gameObject.SetActive (true);
										var npcKey = TownBattleDefenseDeck.NpcList [contentIndex];
										var npcClassData = Player.Instance.GetNpcClassData (TownBattleDefenseDeck.NpcList [contentIndex]);
										// A result of -1 means the NPC is not chosen. Position 0
										// is shown to the player as 1.
										var npcIndex = TownBattleDefenseDeck.TownDefenseNpcList.FindIndex (x => x == npcKey);
										Slots [i].SetClassByClassData (npcClassData);
										Slots [i].Key = npcKey;
										Slots [i].SetSelect (npcIndex >= 0);
										Slots [i].SetDimmed (false);

										if (npcIndex >= 0) {
												Slots [i].SetCenterText (M2Util.OutputStringFormat (M2StrID.PARTY_SELECT_NPC, npcIndex + 1));
										} else if (Player.Instance.IsEqualNpcGroupByNpcList (npcKey, TownBattleDefenseDeck.TownDefenseNpcList)) {
												Slots [i].SetDimmed (true);
												Slots [i].SetCenterText (M2Util.OutputString (M2StrID.PARTY_NOT_SELECT_EQUAL_GROUP_NPC));
										}
								} else {
										Slots [i].gameObject.SetActive (false);
										Slots [i].ResetSlot ();
										Slots [i].Key = 0;
								}
						}
				} else {
						gameObject.SetActive (false);
						for (int i = 0; i < Slots.Length; ++i) {
								Slots [i].gameObject.SetActive (true);
								Slots [i].Key = 0;
								Slots [i].ResetSlot ();
						}
				}
		}
}
