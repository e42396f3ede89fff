using UnityEngine;

public class TimeScaleHandle : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Sets time back to normal speed, undoing a pause that set timeScale to 0.
    /// </summary>
    public void _Time()
    {
        Time.timeScale=1;
    }
}
