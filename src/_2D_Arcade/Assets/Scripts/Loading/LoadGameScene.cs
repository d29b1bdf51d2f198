/*
 * Runs a loading screen. Start plays the given clip, lays out the bar and label, and starts
 * LoadProgress, which fills the bar in timed steps. Update pulses the label every frame. ResizeUI
 * runs again through UIResizer's static event whenever the screen size changes, and
 * OnEnable/OnDisable pair the subscription so a disabled screen is not resized.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadGameScene : MonoBehaviour
{
    public Text loadingText;

    public Slider loadBar;

    [Range(0.001f, 0.01f)]
    public float animSpeed;

    public AudioClip clip;

    public Image checkConnection;

    /// <summary>
    /// Direction of the label pulse; it starts false, so the first frame shrinks the label and
    /// flips it to growing.
    /// </summary>
    private bool scaleUp;

    private AudioSource audioSource;

    void Start()
    {
        checkConnection.gameObject.SetActive(false);
        // Takes the first AudioSource found in the scene and swaps its clip, so any clip it was
        // playing stops.
        audioSource = FindObjectOfType(typeof(AudioSource)) as AudioSource;
        audioSource.clip = clip;
        audioSource.Play();
        ResizeUI();
        loadBar.value = 0;
        StartCoroutine(LoadProgress());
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
        // The scale swings between about 1.0 and 1.2 by animSpeed per frame; with animSpeed 0.01
        // that is about 20 frames each way.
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

    public void ResizeUI()
    {
        // The bar is 80% of the screen width and an eighth of its height; at 1920x1080 that is
        // 1536x135, raised 135 px from its anchor.
        loadBar.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width - (Screen.width * 0.2f), Screen.height / 8);
        loadBar.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, (Screen.height / 8));

        loadingText.rectTransform.sizeDelta = new Vector2(Screen.width / 4, Screen.height / 8);
        // Aligns the label's right edge with the bar's right edge and lifts it 1.2 label heights
        // above the bar; at 1920x1080 the label is 480x135 at (0+768-240, 135+162) = (528, 297).
        loadingText.rectTransform.anchoredPosition = new Vector2(loadBar.GetComponent<RectTransform>().anchoredPosition.x + (loadBar.GetComponent<RectTransform>().sizeDelta.x / 2)
            - (loadingText.rectTransform.sizeDelta.x / 2), loadBar.GetComponent<RectTransform>().anchoredPosition.y + (loadingText.rectTransform.sizeDelta.y * 1.2f));
    }


    IEnumerator LoadProgress()
    {
        // With a 0–100 slider the bar goes 5, then after 5 real seconds it rises by 5 every 5 s:
        // 10, 15 … 70.
        loadBar.value = loadBar.value + 5;

        yield return new WaitForSecondsRealtime(5);

        while (loadBar.value < 100)
        {
            loadBar.value = loadBar.value + 5;
            // The step to 75 is undone back to 70, so the loop never reaches 100. From then on,
            // every 5 s it calls ShowAds and shows the connection image again.
            if (loadBar.value > 70)
            {
                WhiteSDK.ShowAds();
                loadBar.value -= 5;

                if (!checkConnection.gameObject.activeSelf)
                {
                    checkConnection.gameObject.SetActive(true);
                }
            }
            yield return new WaitForSecondsRealtime(5);
        }
    }

    /// <summary>
    /// Hides the connection image only until the next 5-second tick of LoadProgress, which shows it
    /// again while the bar stays at 70.
    /// </summary>
    public void DisableCheckConnect()
    {
        checkConnection.gameObject.SetActive(false);
    }
}
