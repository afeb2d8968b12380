/*
 * Keeps a fog of child particle systems ahead of a moving target by leapfrogging the rearmost box
 * forward along z, and switches their start lifetime and gravity between two option sets. Awake
 * gathers the systems and copies the first one's box depth, lifetime and gravity; Start places the
 * first checkpoint one box depth ahead. Each time the target passes a checkpoint, Update advances
 * it and relocates one box.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SkyEffectManager : SingletonDestroyMonoBehaviour<SkyEffectManager> {
    [Header("[타겟]")]
    public Transform target;

    [Header("[이벤트 시작]")]
    public bool isStartEvent;

    [Header("[최초 설정(자동설정)]")]
    public SkyEffectOption initSkyEffectOption;

    [Header("[게임 시작 설정(수동설정)]")]
    public SkyEffectOption startSkyEffectOption;

    [Header("[포그길이(자동할당)]")]
    public float particleLength;

    [Header("[카운트 증가값(자동할당)]")]
    public int count;

    [Header("[다음 체크 포인트(자동할당)]")]
    public float checkPosition;

    [Header("[포그리스트(자동할당)]")]
    public List<ParticleSystem> particles;

    private void Awake() {
        particles = new List<ParticleSystem>(GetComponentsInChildren<ParticleSystem>());

        // Needs at least one child particle system; all are assumed to share this one's box depth.
        var particle = particles[0];

        particleLength = particle.shape.box.z;

        initSkyEffectOption.liftTime = particle.main.startLifetime.constant;
        initSkyEffectOption.gravitySpeed = particle.main.gravityModifier.constant;
    }

    private void Start() {
        checkPosition = particleLength;
    }

    private void Update() {
        // At most one box moves per frame, even if the target jumps several lengths.
        if (target.position.z > checkPosition) {
            count++;
            checkPosition += particleLength;

            // With 3 boxes of depth 10, crossing z 10 gives count 1, so box 0 moves forward 30;
            // crossing 20 moves box 1.
            int particleIndex = (count - 1) % particles.Count;
            particles[particleIndex].transform.Translate(0f, 0f, particleLength * particles.Count);
        }
    }

    public void SetInitEvent()  {
        SetEvent(initSkyEffectOption.liftTime, initSkyEffectOption.gravitySpeed);

        foreach (var item in particles) {
            item.gameObject.SetActive(false);
            item.gameObject.SetActive(true);
        }
    }

    public void SetStartEvent() {
        SetEvent(startSkyEffectOption.liftTime, startSkyEffectOption.gravitySpeed);
    }

    public void SetEvent(float lifeTime, float gravity) {
        foreach (var item in particles) {
            var mainModu = item.main;

            var lifeCurve = mainModu.startLifetime;
            lifeCurve.constant = lifeTime;

            var gravityCurve = mainModu.gravityModifier;
            gravityCurve.constant = gravity;

            // MinMaxCurve is a struct, so edited copies take effect only once assigned back to the
            // module.
            mainModu.startLifetime = lifeCurve;
            mainModu.gravityModifier = gravityCurve;
        }
    }
}

[Serializable]
public class SkyEffectOption {
    [Header("[라이프 타임]")]
    public float liftTime;

    [Header("[중력 속도]")]
    public float gravitySpeed;
}
