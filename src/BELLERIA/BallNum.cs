namespace BELLERIA
{
	/// <summary>
	/// 공 번호 - Ball_1은 무료 기본 공
	/// </summary>
	public class BallNum
	{
		public const int Ball_1 = 0;
	}
}
