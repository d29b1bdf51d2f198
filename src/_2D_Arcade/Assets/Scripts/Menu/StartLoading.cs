/*
 * Shows the startup splash. Start lays out the label and spinner and starts Load, which waits for
 * the first frame and 3 seconds, then fades the background, label and spinner together. It then
 * calls ShowAds and loads scene 1. Update pulses the label between scale 1.0 and 1.2, and ResizeUI
 * follows UIResizer's event.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StartLoading : MonoBehaviour
{
    public Text loadingText;

    public Image backGround, circleLoad;

    [Range(0.001f, 0.01f)]
    public float animSpeed;

    private bool scaleUp;

    // Start is called before the first frame update
    void Start()
    {
        ResizeUI();
        StartCoroutine(Load());
    }

    void OnEnable()
    {
        UIResizer.UIResize += ResizeUI;
    }

    void OnDisable()
    {
        UIResizer.UIResize -= ResizeUI;
    }

    // Update is called once per frame
    void Update()
    {
        if (scaleUp)
        {
            if (loadingText.rectTransform.localScale.x < 1.2f)
            {
                loadingText.rectTransform.localScale += new Vector3(animSpeed, animSpeed);
            }
            else
            {
                scaleUp = false;
                loadingText.rectTransform.localScale -= new Vector3(animSpeed, animSpeed);
            }
        }
        else
        {
            loadingText.rectTransform.localScale -= new Vector3(animSpeed, animSpeed);
            if (loadingText.rectTransform.localScale.x < 1f)
            {
                scaleUp = true;
            }
        }

    }

    void ResizeUI()
    {
        loadingText.rectTransform.sizeDelta = new Vector2(Screen.width / 4, Screen.height / 8);
        // The spinner is a square whose side is a tenth of the screen width, so it keeps its shape
        // on any aspect ratio.
        circleLoad.rectTransform.sizeDelta = new Vector2(Screen.width / 10, Screen.width / 10);
    }

    IEnumerator Load()
    {
        // Time.frameCount is 0 until the first frame has run, so the delay below starts only after
        // the splash has been drawn once.
        while (Time.frameCount < 1)
        {
            yield return null;
        }

        yield return new WaitForSeconds(3);
        // Alpha drops by 0.01 per frame, so a fully opaque background takes about 99 frames to
        // fade; the label and spinner fall by the same steps.
        while (backGround.color.a > 0.01f)
        {
            backGround.color -= new Color(0, 0, 0, 0.01f);
            loadingText.color -= new Color(0, 0, 0, 0.01f);
            circleLoad.color -= new Color(0, 0, 0, 0.01f);
            yield return null;
        }
        WhiteSDK.ShowAds();
        SceneManager.LoadScene(1);
    }
}
