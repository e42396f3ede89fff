using UnityEngine;

/// <summary>
/// Per-plate flags. plate_occupied keeps a second item off a plate until delivery clears it.
/// </summary>
public class platting_food : MonoBehaviour
{
    public bool plate_occupied;
    public bool locked;

    public static platting_food instance;

    // Start is called before the first frame update
    void Start()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
