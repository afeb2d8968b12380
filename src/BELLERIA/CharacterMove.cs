/*
 * Turns horizontal drags into a sideways steering value and pushes the ball with physics forces.
 * CharacterAI calls OnUpdate every frame; while isTouch is set, it follows the mouse or single
 * touch and updates targetDistance. While isMove is set, FixedUpdate applies a force with that
 * value on x and with speed on z. Collisions with normal blocks and kill zones, and triggers from
 * green crystals, are passed back to CharacterAI.
 */
using BELLERIA;
using UnityEngine;
using UnityEngine.UI;

namespace BELLERIA
{
    public class CharacterMove : MonoBehaviour, ICharacter, IMagicFunction
    {
        private CharacterAI characterAI;

        [HideInInspector]
        public Rigidbody rb;

        [Header("[플레이어 정지]")]
        public bool isMove;

        [Header("[플레이어 터치 정지]")]
        public bool isTouch;

        [Header("[플레이어 보이는]")]
        public bool isDisplay;

        public float speed;
        public float offsetX;
        public float controlOffsetX;
        public float lerpOffest;

        public bool isDown;

        private float targetDistance;
        public Vector2 targetPosition;
        public Vector3 firstTouchPosition;
        public Vector3 moveTouchPosition;
        public bool isMoveMouse;
        public float distanceX;
        public float addForceOffsetX;
        public float addForceOffsetZ;

        // Use this for initialization
        public void InitCharacter(CharacterAI characterAI)
        {
            this.characterAI = characterAI;
            rb = characterAI.rb;

            // Only one touch is reported, which keeps the mouse-button input below tied to a
            // single finger.
            Input.multiTouchEnabled = false;
        }

        public void OnAwake()
        {
            
        }

        public void OnStart()
        {
            
        }

        public void OnFixedUpdate()
        {
            
        }

        public void SetTouchInitialization()
        {
            // CharacterAI.Revive calls this to drop the drag anchors.
            firstTouchPosition = Vector3.zero;
            moveTouchPosition = Vector3.zero;
        }

        /// <summary>
        /// Blend factor for steering: it is set back to lerpOffest whenever the pointer moves and
        /// grows by deltaTime times offsetX on every held frame.
        /// </summary>
        private float lerpTime;
        // Update is called once per frame
        public void OnUpdate()
        {
            if (isTouch)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    firstTouchPosition = Input.mousePosition;
                }

                if (Input.GetMouseButton(0))
                {
                    moveTouchPosition = Input.mousePosition;
                    // z is fixed at 10, while a fresh press stores z 0, so the press frame always
                    // takes the moved branch, even when dx is 0.
                    moveTouchPosition.z = 10f;

                    if (moveTouchPosition != firstTouchPosition)
                    {
                        lerpTime = lerpOffest;

                        // Example: a 10 px drag at deltaTime 0.0165 on a 640 px wide screen gives
                        // 10 × 10 × 2 = 200, which becomes 2 after the next line. Dividing by
                        // deltaTime and scaling by 1280 over the width ties the value to drag
                        // speed rather than to frame rate or resolution.
                        targetDistance = (moveTouchPosition.x - firstTouchPosition.x) * (0.165f / Time.deltaTime) * (1280f / Screen.width);
                        targetDistance *= 0.01f;
                    }

                    // lerpTime grows each held frame. Lerp clamps it to 1, so above that the full
                    // distance is kept.
                    lerpTime += Time.deltaTime * offsetX;

                    firstTouchPosition = moveTouchPosition;
                    // When the pointer is still, the previous value is scaled by lerpTime again,
                    // so it shrinks every frame while lerpTime is below 1.
                    targetDistance = Mathf.Lerp(0f, targetDistance, lerpTime);
                }

                if (Input.GetMouseButtonUp(0))
                {
                    // Letting go removes the sideways force right away.
                    targetDistance = 0;
                }
            }
        }

        public void OnLasteUpdate()
        {

        }

        private void FixedUpdate()
        {
            if (isMove)
            {
                // This is a world-axis force in the default mode, applied on every physics step;
                // after StopMove sets speed to 0, only the sideways part remains.
                rb.AddForce(targetDistance * addForceOffsetX, 0, speed * addForceOffsetZ);
            }
        }

        private void OnCollisionStay(Collision collision)
        {
            if (collision.transform.tag.Equals("BaseTile"))
            {
            }
        }

        private void OnCollisionEnter(Collision collision)
        {
            if (collision.transform.tag.Equals("NormalBlock"))
            {
                // Super mode comes first: the block is destroyed, and TouchBlock with its damage
                // is skipped.
                if (!characterAI.SetSuperMode(collision))
                {
                    characterAI.TouchBlock(collision);
                }
            }

            if (collision.transform.tag.Equals("KillZone"))
            {
                // Each kill-zone contact costs one heart and goes through the same death check as
                // block damage.
                characterAI.Damge(1);
            }
        }

        private void OnTriggerEnter(Collider other)
        {
            if (other.tag.Equals("GreenCrystal"))
            {
                characterAI.GreenCrystalTouch(1, other);
            }
        }

        public void StopMove()
        {
            speed = 0f;
        }

        public void ChangeSpeed(float speed)
        {
            this.speed = speed;
        }

        public void OnInit()
        {
        }

        public void OnActive()
        {
        }

        public void InitTargetDistance()
        {
            targetDistance = 0;
        }
    }
}
