/*
 * Eases this object toward a target plus a fixed offset on each physics step, skipping any step
 * where the target's position has a NaN coordinate.
 */
using UnityEngine;


/// <summary>
/// 카메라 설정 물
/// </summary>
public class SmoothFollow : MonoBehaviour
{
	public GameObject target;
	public Vector3 offset;
	public float lerpOfset;

	/// <summary>
	/// The offset is the main camera's starting world position, not the gap between this object and
	/// the target.
	/// </summary>
	void Awake () 
	{
		//초기화
		offset = Camera.main.transform.position;
	}
	
	void FixedUpdate () 
	{
		if (object.Equals(this.target, null) == false)
		{
			//2-카메라의 z축 이동을 롤로우 업 시키기
			if (float.IsNaN (this.target.transform.position.x) == false &&
			    float.IsNaN (this.target.transform.position.y) == false && 
			    float.IsNaN (this.target.transform.position.z) == false)
			{
				// Inside FixedUpdate, deltaTime is the fixed step, so with a step of 0.02 and
				// lerpOfset 5 the object closes a tenth of the gap each step.
				transform.position = Vector3.Lerp (transform.position, this.target.transform.position + offset, Time.deltaTime * this.lerpOfset);
			}
		}
	}
}
