namespace BELLERIA
{
	/// <summary>
	/// 유니티 이벤트 함수를 대신하는 호출 함수
	/// </summary>
	public interface IMagicFunction
	{
		void OnAwake();
		void OnStart();
		void OnUpdate();
		void OnFixedUpdate();
		void OnLasteUpdate();
	}
}
