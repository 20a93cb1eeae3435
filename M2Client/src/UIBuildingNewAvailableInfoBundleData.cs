/*
 * Grid entry with a click listener, given an item table ID by
 * UIBuildingNewAvailableInfoBundle.SetData.
 */
using UnityEngine;

public class UIBuildingNewAvailableInfoBundleData : MonoBehaviour {
    public UIEventListener Listener;
    
	public void SetData(int itemTableId) {
	}
}
