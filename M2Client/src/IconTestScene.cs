/*
 * Test scene that waits for the tables to load, then fills a UITable with one icon slot for each
 * item row whose mesh colour is set, and finally lays out the table and resets its parent scroll
 * view.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using M2;

public class IconTestScene : MonoBehaviour
{
	public UITable Table;
	public UISlot ItemSlotTemplate;

	IEnumerator Start ()
	{
		yield return StartCoroutine (M2TableDB.LoadTables ());
		
		foreach (KeyValuePair<M2Int, Item_Data> kv in M2TableDB.Item.rowsByID)
		{
			Item_Data item = kv.Value;
			
			if (!item.GetMeshColor ().IsNullOrEmtpyOrZero ())
			{
				AddItem (item);
			}
		}
		
		Table.Reposition ();
		
		UIScrollView scrollview    = Table.transform.parent.GetComponent<UIScrollView> ();
		scrollview.ResetPosition ();
	}

	private void AddItem (Item_Data item)
	{
		// Each clone is activated and then given unit scale, because reparenting keeps its world
		// scale.
		GameObject slot = GameObject.Instantiate (ItemSlotTemplate.gameObject) as GameObject;
		slot.SetActive (true);
		slot.transform.parent = Table.transform;
		slot.transform.localScale = Vector3.one;
		
		UISlot uiSlot = slot.GetComponent<UISlot> ();
		uiSlot.ResetSlot ();
		uiSlot.SetIconByItemTableId (item.ID);
		
		uiSlot.SafeGetComponent<UIDragScrollView> ();
	}
}
