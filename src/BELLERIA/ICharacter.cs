namespace BELLERIA
{
	/// <summary>
	/// 캐릭터 구성 요소 - CharacterAI가 초기화한다.
	/// </summary>
	public interface ICharacter
	{
		void InitCharacter(CharacterAI characterAI);
		void OnInit();
		void OnActive();
	}
}
