/*
 * Eases this panel's vertical scale toward 1 when open and 0 when closed. Change flips the state.
 */
using UnityEngine;

/// <summary>
/// Dropdown - class that opens and closes window
/// </summary>
public class Dropdown : MonoBehaviour {

    public RectTransform container;
    public bool isOpen;

	void Start () {
        container = GetComponent<RectTransform>();
        isOpen = false;
	}
    
	void Update () {
	    if(isOpen)
        {
            Vector3 scale = container.localScale;
            // At 60 fps, Time.deltaTime * 12 is about 0.2, so each frame covers about a fifth of
            // the remaining gap.
            scale.y = Mathf.Lerp(scale.y, 1f, Time.deltaTime * 12);
            container.localScale = scale;
        }
        else
        {
            Vector3 scale = container.localScale;
            scale.y = Mathf.Lerp(scale.y, 0f, Time.deltaTime * 12);
            container.localScale = scale;
        }
	}

    public void Change()
    {
        isOpen = !isOpen;
    }
}
