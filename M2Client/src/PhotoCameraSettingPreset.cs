/*
 * Names a serializable camera setting so that presets can be listed.
 */
using System;
using UnityEngine;


[Serializable]
public class PhotoCameraSettingPreset
{
	public string Name;
	public PhotoCameraSetting Setting;
}
