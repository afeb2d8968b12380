/*
 * Drives one crystal. Init records its placed position as the destination and moves it by the
 * start offset. Event_EaseInOutExpo slides it back with iTween over moveTime, and TouchEvent plays
 * the pickup particle and Touch animation, then hides the crystal 1.5 s later. CrystalManager
 * calls Init and starts the move; CharacterAI calls TouchEvent.
 */
using System.Collections;
using System.Collections.Generic;
using BELLERIA;
using UnityEngine;

public class CrystalEvent : MonoBehaviour
{
    [Header("[크리스탈 시작 시간(누적)(자동할당)]")]
    [Tooltip("타일이 시작되는 시간(누적시간)")]
    public float eventACTime;

    [Header("[크리스탈 이벤트 시간]")]
    [Tooltip("이벤트 시작 시간(바로 앞의 타일의 이벤트가 끝나고 시작되는 시간)")]
    public float eventTime;

    [Header("[크리스탈 시작 위치 조종(더미 타일로 조정)]")]
    [Tooltip("더미 타일의 위치가 적용된다.")]
    public Vector3 eventStartPosition;

    [Header("[크리스탈 도착 위치(자동할당)]")]
    [Tooltip("현재 타일의 위치가 기록된다.")]
    public Vector3 eventEndPosition;

    [Header("[타일 이동 시간]")]
    public float moveTime;

    [Header("[충돌 오디오 소스]")]
    public AudioSource audioSource;

    [Header("[메쉬 렌더러 컴포넌트]")]
    public MeshRenderer meshRenderer;

    private ParticleSystem pickUpParticle;

    private Animator crystalAnimator;

    public void Init(float eventTime, float moveTime, Vector3 eventStartPosition)
    {
        crystalAnimator = GetComponentInChildren<Animator>(true);
        this.eventTime = eventTime;
        this.moveTime = moveTime;
        this.eventStartPosition = eventStartPosition;
        // The destination is read before the offset is added. Example: a crystal placed at
        // (0,1,50) with offset (0,5,0) starts at (0,6,50) and moves back to (0,1,50).
        this.eventEndPosition = transform.position;
        transform.position += eventStartPosition;

        pickUpParticle = GetComponentInChildren<ParticleSystem>(true);

    }

    public void Event_EaseInOutExpo()
    {
        iTween.MoveTo(gameObject, iTween.Hash(
            "x", eventEndPosition.x,
            "y", eventEndPosition.y,
            "z", eventEndPosition.z,
            "time", moveTime,
            "easeType", iTween.EaseType.easeInOutExpo)
        );

    }

    public void PlayIdleAnim()
    {
        crystalAnimator.SetTrigger("Idle");
    }

    public void TouchEvent()
    {
        // The pickup particle is optional; without one, only the animation runs.
        if (pickUpParticle != null)
        {
            pickUpParticle.Play();
        }
        crystalAnimator.SetTrigger("Touch");
        StartCoroutine(DistoryCrystal());
    }

    private IEnumerator DistoryCrystal()
    {
        yield return new WaitForSeconds(1.5f);
        // The crystal is deactivated, not destroyed.
        gameObject.SetActive(false);
    }
}
