namespace BELLERIA
{
	/// <summary>
	/// 타일 고정 타입
	/// </summary>
	public enum FreezeType
	{
		None
	}
}
