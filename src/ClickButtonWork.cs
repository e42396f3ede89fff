using UnityEngine;

public class ClickButtonWork : MonoBehaviour
{
    public GameObject t1,t2;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Hides t1 and shows t2, stepping to the next tutorial object.
    /// </summary>
    public void Gone()
    {
        t1.SetActive(false);
        t2.SetActive(true);
    }
}
