/*
 * Keeps enums and string constants for tags, layers, scenes, animator triggers, shader properties
 * and PlayerPrefs keys in nested classes so each is spelled in one place; nothing here holds
 * state.
 */
using UnityEngine;

/// <summary>
/// 태그 / 씬 관리 매니저 - AssetID 1-1
/// </summary>
public class TagManager
{	
	/// <summary>
	/// Six values: one plain and one Reverse member for each axis.
	/// </summary>
	public enum BlockArrayAxix
	{
		X,
		Y,
		Z,
		XReverse,
		YReverse,
		ZReverse
	}

    public enum SectorType
    {
        Start,
        Play,
        End
    }

	/// <summary>
	/// These strings must match tags defined in the Unity project; KillZoneManager assigns KillZone
	/// to its own tag in Awake.
	/// </summary>
	public class Tag
	{
		public const string Player = "Player";
		public const string BaseTile = "BaseTile";
		public const string InGameUIManager = "InGameUIManager";
		public const string AdminUIManager = "AdminUIManager";
		public const string RuleManager = "RuleManager";
		public const string SuperManager = "SuperManager";
		public const string SoundManager = "SoundManager";
		public const string GreenCrystal = "GreenCrystal";
		public const string BlueCrystal = "BlueCrystal";
		public const string RedCrystal = "RedCrystal";
		public const string NormalBlock = "NormalBlock";
		public const string HardBlock = "HardBlock";
		public const string SectorEvent = "SectorEvent";
		public const string EventManager = "EventManager";
		public const string KillZone = "KillZone";
    }

	public class Layer
	{
		public const string Ball = "Ball";
		public const string Block = "Block";
	}

	public class Player
	{
		public const string UnLimitBall = "UnLimitBall";
	}

	/// <summary>
	/// InGameManager passes this trigger name to the start UI animator as a literal string, not
	/// through this constant.
	/// </summary>
	public class Animator
	{
		public const string StartGame = "StartGame";
	}

	public class Material 
	{
		
		/// <summary>
		/// The underscore names follow Unity's shader property naming.
		/// </summary>
		public const string MainColor = "_Color";
		public const string HeightFogColor = "_HeightFogColor";
		public const string Emission = "_EmissionColor";
	}

	public class Scene
	{
		public const string Landing = "Landing";
		public const string Battle = "Battle";
	}

	/// <summary>
	/// Inside TagManager this nested class hides UnityEngine.PlayerPrefs, so code here must fully
	/// qualify the Unity one.
	/// </summary>
	public class PlayerPrefs
	{
		public class Key
		{
			/// <summary>
			/// A key's constant name and stored string can differ, as IsSoundOFF maps to
			/// SoundOnOFF.
			/// </summary>
			public const string IsSoundOFF = "SoundOnOFF";
			public const string RemainCrystalCount = "RemainCrystalCount";
			public const string BestCrystalPoint = "BestCrystalPoint";
			public const string AccumulateCrystalPoint = "AccumulateCrystalPoint";
			public const string RestartCount = "RestartCount";
			public const string RemoveADS = "RemoveADS";
			public const string IsPopUpReviewWindow = "IsPopUpReviewWindow";
			public const string IsDoubleCrystal = "IsDoubleCrystal";
			public const string SelectedBallNum = "SelectedBallNum";
			public const string BallNum = "BallNum";
        }

		public class Value
		{
			public const string On = "On";
			public const string Off = "Off";
		}
	}
}
