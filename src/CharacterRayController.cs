/*
 * Each physics step, casts a ray 0.51 units down from the ball. While the ray hits something, the
 * ball's vertical position is frozen; otherwise all constraints are released. The ball is found
 * among this object's children on Awake.
 */
using BELLERIA;
using UnityEngine;

public class CharacterRayController : MonoBehaviour
{
    public CharacterMove characterMove;
    
    private void Awake()
    {
        characterMove = GetComponentInChildren<CharacterMove>();
    }
	
    private void FixedUpdate()
    {
        Vector3 down = new Vector3(0, -1, 0);
        Debug.DrawLine(characterMove.transform.position, characterMove.transform.position + down);
        RaycastHit hit;
        // The ray points straight down in the world, however far the ball has rolled.
        if (Physics.Raycast(characterMove.transform.position, down, out hit, 0.51f))
        {
            Debug.Log(hit.transform.name);
            // Assigning constraints replaces the whole set rather than adding to it.
            characterMove.rb.constraints = RigidbodyConstraints.FreezePositionY;
        }
        else
        {
            characterMove.rb.constraints = RigidbodyConstraints.None;
        }
    }
}
