/*
 * Holds one row of character level stats as public fields; the Serializable attribute lets Unity
 * store it inside other objects and assets.
 */
using UnityEngine;
using System;

/// <summary>
/// 캐릭터 레벨 데이터
/// </summary>
[System.Serializable]
public class CharacterLevel
{
	public int Num;
	/// <summary>
	/// Byte fields like this one hold only values from 0 to 255.
	/// </summary>
	public byte Level;
	public int Class;
	public int NeedExp;
	public byte Action;
	public int Restore_Time;
	public byte Strength;
	public byte Dexterity;
	public byte Constitution;
	public byte Intelligent;
	public int HPBase;
	public int MPBase;
	public int MPRegen;
	public byte SkillPoint;
	public byte UniquePoint;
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
	public int BaseAttack;
}
