/*
 * Polls the screen size every frame and raises the static UIResize event when the width or height
 * changes. Screens subscribe their layout methods to that event. The object persists across scene
 * loads, so one instance serves every scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIResizer : MonoBehaviour
{
    public delegate void UIChanges();
    public static event UIChanges UIResize;

    /// <summary>
    /// Holds only the last seen width and height, which are compared each frame.
    /// </summary>
    Rect res = new Rect();

   

    void Start()
    {
        DontDestroyOnLoad(gameObject);

        res.width = Screen.width;
        res.height = Screen.height;
    }

    void Update()
    {
        if (res.width != Screen.width || res.height != Screen.height)
        {
            // With no subscribers the event is null, so invoking it without this check would
            // throw.
            if (UIResize != null)
            {
                UIResize();
            }

            res.width = Screen.width;
            res.height = Screen.height;
        }
    }
}
