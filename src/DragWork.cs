/*
 * Lets a UI object be dragged with the pointer. Start records the object's position. Each drag
 * event moves it to the pointer and keeps a drag sound playing. Ending the drag snaps it back and
 * stops the sound. isDrag is true from the first drag event until the drag ends.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DragWork : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    [HideInInspector] public Transform parentToReturnTo = null;
    [HideInInspector] public Transform placeHolderParent = null;

    GameObject placeHolder = null;
    Vector3 position;
    public bool isDrag;
    void Start()
    {
        // Captured once, so every drop returns to where the object was at Start, not to where the
        // drag began.
        position = new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y, this.gameObject.transform.position.z);
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        placeHolder = this.gameObject;


    }

    public void OnDrag(PointerEventData eventData)
    {

        transform.position = eventData.position;
        // This is called on every drag event, so the sound is started only when it is not
        // already playing.
        if (!Sounds.instance.Drag.GetComponent<AudioSource>().isPlaying)
            Sounds.instance.Drag.GetComponent<AudioSource>().Play();
        isDrag = true;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // Any move made by other code after Start is also undone here.
        this.gameObject.transform.position = position;
        Sounds.instance.Drag.GetComponent<AudioSource>().Stop();
        isDrag = false;

    }

    

}
