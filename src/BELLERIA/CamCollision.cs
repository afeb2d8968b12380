/*
 * Turns off the mesh renderer of any block tagged NormalBlock that enters this object's trigger.
 */
using BELLERIA;
using UnityEngine;

namespace BELLERIA
{
    public class CamCollision : MonoBehaviour
    {
        private void OnTriggerEnter(Collider other)
        {
            if (other.transform.tag.Equals("NormalBlock"))
            {
                Block block = other.gameObject.GetComponent<Block>();
                block.DisableMeshRender();
            }
        }
    }
}
