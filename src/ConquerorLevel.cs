/*
 * Holds one row of level stats as public fields, marked Serializable so Unity can store it inside
 * other objects.
 */
using UnityEngine;
using System;

/// <summary>
/// 정복군주 레벨 데이터
/// </summary>
[System.Serializable]
public class ConquerorLevel 
{
	public int Num;
	/// <summary>
	/// Level is a float here, unlike the byte Level in CharacterLevel.
	/// </summary>
	public float Level;
	public int NeedCLevelExp;
	public byte Strength;
	public byte Dexterity;
	public byte Constitution;
	public byte Intelligent;
	public int HPBase;
	public int MPBase;
	public int MPRegen;		
	public int NoneAtk;
	public int FireAtk;
	public int WaterAtk;
	public int NatureAtk;
	public int LightAtk;
	public int DarkAtk;
	public int NoneDef;
	public int FireDef;
	public int WaterDef;
	public int NatureDef;
	public int LightDef;
	public int DarkDef;
}
