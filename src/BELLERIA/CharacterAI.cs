/*
 * Coordinates the player ball. Awake finds the sibling info and movement components and the child
 * effect manager, gives each a reference back to this object, and Update then drives info and
 * movement every frame. CharacterMove's collision callbacks come here to break blocks in super
 * mode, collect crystals or take damage. Damage that leaves hearts below zero hides and freezes
 * the ball and reports death after a short delay. Revive reverses those steps and switches off
 * Ball–Block collisions for the revive time.
 */
using System.Collections;
using System.Collections.Generic;
using BELLERIA;
using UnityEngine;

namespace BELLERIA
{
    public class CharacterAI : MonoBehaviour
    {
        [Header("[캐릭터 죽음 사운드]")]
        public AudioSource dieSound;

        [HideInInspector]
        public MeshRenderer meshRenderer;
        [HideInInspector]
        public Rigidbody rb;

        private CharacterInfo characterInfo;
        private CharacterMove characterMove;
        private CharacterEffectManager characterEffectManager;

        private void Awake()
        {
            // Must come first: CharacterMove.InitCharacter copies rb from this object, and rb is
            // only assigned here.
            SetCompoments();
            characterInfo.InitCharacter(this);
            characterMove.InitCharacter(this);
            characterEffectManager.InitCharacter(this);
        }

        void Start()
        {
            //어드민 캐릭터 위치
            transform.position = Vector3.zero;
            // Admin mode starts the ball at the configured z offset instead of the origin.
            if (AdminManager.ins.isAdminMode)
            {
                transform.Translate(0, 0, AdminManager.ins.positionZ);
            }

            if (AdminManager.ins.isGodMode)
            {
                GodMode();
            }
        }

        void OnEnable()
        {
            // The setting applies to the two layers as a whole, not just to this object.
            Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Ball"), LayerMask.NameToLayer("Block"), false);
        }

        void Update()
        {
            // Info runs first to refresh playTime and positionZ; movement then turns input into
            // the steering value that its FixedUpdate applies.
            characterInfo.OnUpdate();
            characterMove.OnUpdate();
        }

        public void SetPlayerMaterial(int num)
        {
            // num must be a valid index into characterInfo.materials.
            meshRenderer.material = characterInfo.materials[num];
        }

        private void SetCompoments()
        {
            characterInfo = GetComponent<CharacterInfo>();
            characterMove = GetComponent<CharacterMove>();
            characterEffectManager = GetComponentInChildren<CharacterEffectManager>();
            meshRenderer = GetComponent<MeshRenderer>();
            rb = GetComponent<Rigidbody>();
        }

        public bool SetSuperMode(Collision collision)
        {
            // A true result means the hit block was destroyed, so the caller skips TouchBlock and
            // no damage is taken.
            if (characterInfo.shildInfo.isSuperMode)
            {
                collision.gameObject.GetComponent<Block>().Destory();
                return true;
            }
            return false;
        }

        public void SetPlayer(bool isMove, bool isTouch, bool isDisplay)
        {
            characterMove.isMove = isMove;
            characterMove.isTouch = isTouch;
            // isDisplay only switches the mesh renderer; the rigidbody and colliders are left as
            // they are.
            meshRenderer.enabled = isDisplay;
        }

        public void GreenCrystalTouch(int increaseNum, Collider other)
        {
            SoundManager.ins.PlayGetSound();
            DataManager.ins.AddCrystal(increaseNum);
            // The UI shows DataManager's running total, not the increment.
            BattleUIManager.ins.DisplayCrystalCount(DataManager.ins.GetCurrentJem());

            other.GetComponent<CrystalEvent>().TouchEvent();
        }

        public void TouchBlock(Collision collision)
        {
            var block = collision.gameObject.GetComponent<Block>();
            block.TouchPlayer();
            // Blocks flagged isNonDamageBlock still get TouchPlayer but cost no hearts.
            if (!block.isNonDamageBlock)
            {
                Damge(block.normalDamage);
            }
        }

        /// <summary>
        /// num is taken from hearts. The death sequence runs when CheckHearts returns false, that
        /// is when hearts fell below zero.
        /// </summary>
        public void Damge(int num)
        {
            characterInfo.Hearts(-num);
            if (!characterInfo.CheckHearts())
            {
                meshRenderer.enabled = false;
                characterEffectManager.PlayDestoryEffect();
                characterEffectManager.revivalEffect.SetActive(false);
                // The body stays where it died until Revive clears the constraints.
                rb.constraints = RigidbodyConstraints.FreezeAll;
                StartCoroutine(DieEvent());
            }
        }

        public IEnumerator DieEvent()
        {
            // When sound is off, only the sound is skipped; the 0.1 s wait and PlayerDie still
            // happen.
            if (!DataManager.ins.IsSoundOff())
            {
                dieSound.Play();
            }

            yield return new WaitForSeconds(0.1f);
            InGameManager.ins.PlayerDie();
        }

        public void Revive()
        {
            meshRenderer.enabled = true;
            // Only x and y return to 0; z is kept, so the ball comes back at the point along the
            // course where it died.
            transform.position = new Vector3(0, 0, transform.position.z);
            // Clearing the steering value and touch anchors keeps an old drag from pushing the
            // ball sideways after revival.
            characterMove.InitTargetDistance();
            rb.velocity = Vector3.zero;
            rb.constraints = RigidbodyConstraints.None;
            characterMove.SetTouchInitialization();
            InGameManager.ins.RevivePlayer();

            characterEffectManager.PlayReviveEffect();
            characterEffectManager.StopPlayerDestoryEffect();

            StartCoroutine(ReviveMode());
        }

        public void GodMode()
        {
            Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Ball"), LayerMask.NameToLayer("Block"));
        }

        private IEnumerator ReviveMode()
        {
            // This uses the same DataManager revive time that PlayReviveEffect uses to time the
            // revival effect.
            Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Ball"), LayerMask.NameToLayer("Block"));
            yield return new WaitForSeconds(DataManager.ins.GetReviveTime());
            Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Ball"), LayerMask.NameToLayer("Block"), false);
        }
    }
}
