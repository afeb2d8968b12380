/*
 * Keeps the player's counters and settings: play time, z position, hearts, crystal count,
 * materials and shield data. CharacterAI calls OnUpdate every frame, which adds the frame time to
 * playTime and copies the transform's z into positionZ. Damage reaches hearts through Hearts, and
 * CheckHearts then decides whether the ball survives. The remaining interface hooks are empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BELLERIA
{
    /// <summary>
    /// Shield settings; CharacterAI.SetSuperMode reads isSuperMode to let the ball break normal
    /// blocks instead of taking damage.
    /// </summary>
    [Serializable]
    public class ShildInfo
    {
        [Header("[슈퍼모드인가?]")]
        public bool isSuperMode;

        [Header("[슈퍼모드 필요개수]")]
        public int needCrystalCount;

        [Header("[슈퍼모드 증가 스피드]")]
        public float increaseSpeed;

        [Header("[슈퍼모드 시간]")]
        public int superModeTime;
    }

    public class CharacterInfo : MonoBehaviour, ICharacter, IMagicFunction
    {
        [Header("[메터리얼 리스트]")]
        public List<Material> materials;

        [Header("[클리스탈 개수]")]
        public int crystalCount;

        [Header("[플레이 타임]")]
        public float playTime;

        [Header("[z축 위치]")]
        public float positionZ;

        [Header("[충돌횟수]")]
        public int collusionCount;

        [Header("[생명력]")]
        public int hearts;

        [Space]
        [Header("[실드 정보")]
        public ShildInfo shildInfo;

        private CharacterAI characterAI;

        public void InitCharacter(CharacterAI characterAI)
        {
            this.characterAI = characterAI;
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

        public void OnUpdate()
        {
            playTime += Time.deltaTime;

            // SectorRandomEvent compares this copy against each sector's start and end to find the
            // current sector.
            positionZ = transform.position.z;
        }

        public void OnLasteUpdate()
        {
            
        }

        public void Hearts(int count)
        {
            hearts += count;
        }

        public bool CheckHearts()
        {
            // Zero still counts as alive. Example: hearts 1 minus 1 gives 0, which returns true;
            // hearts 0 minus 1 gives -1, which is clamped back to 0 and returns false.
            if (hearts < 0)
            {
                hearts = 0;
                return false;
            }
            return true;
        }

        public void OnInit()
        {
        }

        public void OnActive()
        {
        }
    }
}
