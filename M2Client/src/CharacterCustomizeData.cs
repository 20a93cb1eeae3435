/*
 * Holds a character's appearance: gender, hair, face and upper-body mesh names, and colors. It can
 * be built three ways: from a table record whose gender is a string and whose colors go through
 * RgbToColor, from explicit values, or from a BaseCustomizeData whose hair and face table IDs are
 * looked up in M2TableDB to get mesh names. Each constructor fills only some fields, and the rest
 * keep their default values.
 */
using System;
using UnityEngine;
using SytaVia;
using M2Client;

/// <summary>
/// 캐릭터의 커스터마이즈 정보
/// </summary>
[Serializable]
public class CharacterCustomizeData
{
	#region Field
	public Gender Gender;
	public string HairMesh;
	public string FaceMesh;
	public string UpperBodyMesh;

	public Color HairColor;
	public Color SkinColor;
	public Color UpperBodyColor;
	public Color UpperBodyColor2;
	public bool HasRimColor;
	public Color RimColor;


	#endregion


	#region Constructor
	public CharacterCustomizeData()
	{
	}

	public CharacterCustomizeData(Character_Data data)
	{
		// Only the exact strings "MALE" and "FEMALE" map to a gender; any other value, including
		// null or another letter case, gives UNKNOWN.
		switch (data.GENDER)
		{
		case "MALE":
			this.Gender = Gender.MALE;
			break;
		case "FEMALE":
			this.Gender = Gender.FEMALE;
			break;
		default:
			this.Gender = Gender.UNKNOWN;
			break;
		}

		this.HairMesh = data.HEAD;
		this.FaceMesh = data.FACE;
		this.UpperBodyMesh = data.UPPERBODY;

		this.HairColor = data.HAIR_COLOR.RgbToColor();
		this.SkinColor = data.SKIN_COLOR.RgbToColor();
		this.UpperBodyColor = data.UPPERBODY_COLOR.RgbToColor();
		this.UpperBodyColor2 = data.UPPERBODY_COLOR2.RgbToColor();

		// RimColor is still converted when HasRimColor is false, so test HasRimColor before using
		// RimColor.
		this.HasRimColor = !data.RIMLIGHT_COLOR.IsNullOrEmtpyOrZero();
		this.RimColor = data.RIMLIGHT_COLOR.RgbToColor();
	}

	/// <summary>
	/// HasRimColor stays false and RimColor keeps its default value.
	/// </summary>
	public CharacterCustomizeData(Gender gender, string hairMesh, 
	                              string faceMesh, string upperBodyMesh,
	                              Color hairColor, Color skinColor, 
	                              Color upperBodyColor, Color upperBodyColor2)
	{
		this.Gender = gender;
		this.HairMesh = hairMesh;
		this.FaceMesh = faceMesh;
		this.UpperBodyMesh = upperBodyMesh;

		this.HairColor = hairColor;
		this.SkinColor = skinColor;
		this.UpperBodyColor = upperBodyColor;
		this.UpperBodyColor2 = upperBodyColor2;
	}

	/// <summary>
	/// Gender, UpperBodyMesh, both upper-body colors and the rim fields keep their default values.
	/// </summary>
	public CharacterCustomizeData(BaseCustomizeData data)
	{
		Customize_Hair_Data hair = M2TableDB.Customize_Hair.GetDataByID(data.HairTableId);
		this.HairMesh = hair.MESH;

		Customize_Face_Data face = M2TableDB.Customize_Face.GetDataByID(data.FaceTableId);
		this.FaceMesh = face.MESH;

		this.HairColor = M2Math.IntToColor(data.HairColor);
		this.SkinColor = M2Math.IntToColor(data.SkinColor);
	}
	#endregion
}
