/*
 * Stores a direction on a sphere as normalized angles plus a radius and converts it to a Unity
 * vector.
 */
using UnityEngine;
using System;

[Serializable]
public struct SphericalVector {
	public SphericalVector (float azimuth, float zenith, float length) {
		Length = length;
		Zenith = zenith;
		Azimuth = azimuth;
	}

	public Vector3 Position {
		get { return Length * Direction; }
	}

	public Vector3 Direction {
		get {
			Vector3 direction;

			// Zenith 1 points straight up at 90 degrees, and Azimuth 1 is half a turn. For
			// example, Azimuth 0.5 with Zenith 0 gives the unit direction (1, 0, 0).
			float zenithAngle = Zenith * Mathf.PI / 2;
			direction.y = (float)Math.Sin(zenithAngle);
			float horAmplitude = (float)Math.Cos(zenithAngle);

			float azimuthAngle = Azimuth * Mathf.PI;
			direction.x = horAmplitude * (float)Math.Sin(azimuthAngle);
			direction.z = horAmplitude * (float)Math.Cos(azimuthAngle);

			return direction;
		}
	}

	public override string ToString () {
		return string.Format("Azimuth {0:0.0000} : Zenith {1:0.0000} : Length {2:0.0000}]", Azimuth, Zenith, Length);
	}

	public float Length;  // (0.0 ~ MAX_FLOAT), the radius of the sphere
	public float Zenith;
	public float Azimuth;
}
