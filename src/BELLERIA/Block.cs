/*
 * Unity component for a block that stores a damage value and a no-damage flag, logs player
 * contact, and hides itself either by deactivating its object or by disabling only its renderer.
 */
using UnityEngine;
namespace BELLERIA 
{
    public class Block : MonoBehaviour
    {  
        //일반 대미지
        [Header("[일반 대미지]")]
        public int normalDamage;

        [Header("[대미지를 주지 않는 블럭인가?]")]
        public bool isNonDamageBlock;

        MeshRenderer meshRenderer;

        void Awake()
        {
            meshRenderer = GetComponent<MeshRenderer>();
        }

        public void TouchPlayer()
        {
            Debug.LogWarning("충돌 : " + name);
            
        }

        public void Destory()
        {
            Debug.Log("블럭 파괴 : " + name);
            gameObject.SetActive(false);
        }

        public void DisableMeshRender()
        {
            // Uses the renderer cached in Awake, so the block stays active while it is invisible.
            meshRenderer.enabled = false;
        }
    }
}
