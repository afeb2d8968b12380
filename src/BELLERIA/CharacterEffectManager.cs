/*
 * Plays the player's destroy particles and a timed revival effect. PlayReviveEffect unparents the
 * revival object, places it at the player's position and starts a countdown from DataManager's
 * revive time. Update then hides the object once that countdown runs out. The interface hooks are
 * empty.
 */
using BELLERIA;
using UnityEngine;

namespace BELLERIA
{
    public class CharacterEffectManager : MonoBehaviour, ICharacter, IMagicFunction
    {
        private CharacterAI characterAI;

        [Header("[파괴 이펙트]")]
        public ParticleSystem destoryEffect;
        [Header("[부활 이펙트]")]
        public GameObject revivalEffect;

        private bool isActiveRevivalEffect = false;

        private float remainRevivalEffectTime = 0f;

        public void InitCharacter(CharacterAI characterAI)
        {
            this.characterAI = characterAI;
        }

        private void Awake()
        {
            // The revival effect stays hidden until PlayReviveEffect shows it.
            revivalEffect.SetActive(false);
        }

        private void Update()
        {
            if (isActiveRevivalEffect)
            {
                remainRevivalEffectTime -= Time.deltaTime;
                // Example: with a revive time of 3, the countdown loses deltaTime each frame, and
                // the effect is hidden on the first frame it reaches 0 or less.
                if (remainRevivalEffectTime <= 0f)
                {
                    isActiveRevivalEffect = false;
                    revivalEffect.SetActive(false);
                }
            }
        }

        public void OnAwake()
        {
            
        }

        public void OnFixedUpdate()
        {
            
        }

        public void OnLasteUpdate()
        {
           
        }

        public void OnStart()
        {
            
        }

        public void OnUpdate()
        {
            
        }

        public void PlayReviveEffect()
        {
            isActiveRevivalEffect = true;
            remainRevivalEffectTime = DataManager.ins.GetReviveTime();
            // Once unparented, the effect stays where the ball revived instead of following it.
            revivalEffect.transform.parent = null;
            Debug.LogWarning("부활 이펙트 발생");
            revivalEffect.SetActive(true);
            revivalEffect.transform.rotation = Quaternion.identity;
            revivalEffect.transform.position = transform.position;
        }

        public void PlayDestoryEffect()
        {
            destoryEffect.gameObject.SetActive(true);
            // This resets the rotation of this object, not of the particle system, before the
            // effect plays.
            transform.rotation = Quaternion.identity;
            destoryEffect.Play();
        }

        public void StopPlayerDestoryEffect()
        {
            destoryEffect.gameObject.SetActive(false);
        }

        public void OnInit()
        {
        }

        public void OnActive()
        {
        }
    }
}
