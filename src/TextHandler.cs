using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Has no behaviour; it only attaches to a scene object.
/// </summary>
public class TextHandler : MonoBehaviour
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
