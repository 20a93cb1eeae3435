/*
 * Marks an object with a graphic quality level, MID by default.
 */
using System;
using UnityEngine;


public class QualityTag : MonoBehaviour
{
	public GraphicQuality Type = GraphicQuality.MID;
}
