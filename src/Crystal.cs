using UnityEngine;

/// <summary>
/// Empty component. Nothing is done here.
/// </summary>
public class Crystal : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
