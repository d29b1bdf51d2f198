/*
 * Drives the main menu. Start counts launches in PlayerPrefs, restores and persists the music
 * volume, and lays out the UI; ResizeUI reruns on UIResizer's event. Options slides a side panel
 * in or out through two coroutines. isWorked blocks a second slide while one runs, and
 * optionsEnabled records whether the panel is open, which OnPointerClick uses to close it on
 * outside clicks. Several actions call WhiteSDK.ShowAds first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class Menu_1 : MonoBehaviour, IPointerClickHandler
{
    public Button start, options, quit;
    public Image optionPanel, logo;
    public Slider musicLevel;
    public Text volumeText;
    public Toggle graphic, blur, mute;

    /// <summary>
    /// optionsEnabled is true only while the panel is fully open; isWorked is true while Options
    /// has a slide in progress.
    /// </summary>
    public bool optionsEnabled, isWorked;

    public AudioSource musicPlayer;

    void OnEnable()
    {
        UIResizer.UIResize += ResizeUI;
    }

    void OnDisable()
    {
        UIResizer.UIResize -= ResizeUI;
    }

    void Start()
    {
        // A missing key reads as 0, so the first launch stores 1 and gets the default volume of
        // 0.33.
        PlayerPrefs.SetInt("StartsCount", PlayerPrefs.GetInt("StartsCount") + 1);
        if (PlayerPrefs.GetInt("StartsCount") == 1)
        {
            PlayerPrefs.SetFloat("MusicVolume", 0.33f);
        }

        Debug.Log(PlayerPrefs.GetInt("StartsCount"));

        DontDestroyOnLoad(musicPlayer.gameObject);
        // The slider value is set before the listener below is added, so restoring it does not
        // re-save the volume.
        musicPlayer.volume = musicLevel.value = PlayerPrefs.GetFloat("MusicVolume");

        musicLevel.onValueChanged.AddListener(delegate (float value)
        {
            musicPlayer.volume = value;
            PlayerPrefs.SetFloat("MusicVolume", musicLevel.value);
        });
        ResizeUI();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        Debug.Log(eventData.pointerCurrentRaycast.gameObject);
        // A click on anything other than the panel's own image closes the open panel; clicks on
        // the panel's child controls hit those controls instead, so they also close it.
        if (!eventData.pointerCurrentRaycast.gameObject.Equals(optionPanel.gameObject) && optionsEnabled)
        {
            StartCoroutine(CloseOptions());
        }
    }

    public void ResizeUI()
    {
        logo.rectTransform.sizeDelta = new Vector2(Screen.width / 2, Screen.height / 4);
        // The logo takes half the width and a quarter of the height, offset by half its size from
        // its anchor.
        logo.rectTransform.anchoredPosition = new Vector2(logo.rectTransform.sizeDelta.x / 2, -logo.rectTransform.sizeDelta.y / 2);

        start.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width / 4, Screen.height / 6);
        options.GetComponent<RectTransform>().sizeDelta = quit.GetComponent<RectTransform>().sizeDelta = start.GetComponent<RectTransform>().sizeDelta;

        // Each button is a quarter of the screen width and a sixth of its height; options and quit
        // are each stacked one button height below the one above.
        start.GetComponent<RectTransform>().anchoredPosition = new Vector2(start.GetComponent<RectTransform>().sizeDelta.x / 2, (Screen.height / 2) - (start.GetComponent<RectTransform>().sizeDelta.y / 2));
        options.GetComponent<RectTransform>().anchoredPosition = start.GetComponent<RectTransform>().anchoredPosition - new Vector2(0, options.GetComponent<RectTransform>().sizeDelta.y);
        quit.GetComponent<RectTransform>().anchoredPosition = options.GetComponent<RectTransform>().anchoredPosition - new Vector2(0, quit.GetComponent<RectTransform>().sizeDelta.y);

        // The panel spans a third of the width and the full height, placed at +half its width, the
        // closed position that CloseOptions slides back to.
        optionPanel.rectTransform.sizeDelta = new Vector2(Screen.width / 3, Screen.height);
        optionPanel.rectTransform.anchoredPosition = new Vector2(optionPanel.rectTransform.sizeDelta.x / 2, 0);

        // The slider and the toggles are 80% of the panel width and a tenth of its height; the
        // slider sits an eighth of the panel height above its anchor, and the volume text sits
        // above the slider.
        musicLevel.GetComponent<RectTransform>().sizeDelta = new Vector2(optionPanel.rectTransform.sizeDelta.x - (optionPanel.rectTransform.sizeDelta.x * 0.2f), optionPanel.rectTransform.sizeDelta.y / 10);
        musicLevel.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, optionPanel.rectTransform.sizeDelta.y / 8);
        volumeText.rectTransform.sizeDelta = new Vector2(optionPanel.rectTransform.sizeDelta.x - (optionPanel.rectTransform.sizeDelta.x * 0.2f), optionPanel.rectTransform.sizeDelta.y / 12);
        volumeText.rectTransform.anchoredPosition = musicLevel.GetComponent<RectTransform>().anchoredPosition + new Vector2(0, volumeText.rectTransform.sizeDelta.y + (musicLevel.GetComponent<RectTransform>().sizeDelta.y / 2));

        graphic.GetComponent<RectTransform>().sizeDelta = new Vector2(optionPanel.rectTransform.sizeDelta.x - (optionPanel.rectTransform.sizeDelta.x * 0.2f), optionPanel.rectTransform.sizeDelta.y / 10);
        // The toggles start an eighth of the panel height below the anchor, with blur and mute
        // each one toggle height lower.
        graphic.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -optionPanel.rectTransform.sizeDelta.y / 8);
        blur.GetComponent<RectTransform>().sizeDelta = new Vector2(optionPanel.rectTransform.sizeDelta.x - (optionPanel.rectTransform.sizeDelta.x * 0.2f), optionPanel.rectTransform.sizeDelta.y / 10);
        blur.GetComponent<RectTransform>().anchoredPosition = graphic.GetComponent<RectTransform>().anchoredPosition - new Vector2(0, blur.GetComponent<RectTransform>().sizeDelta.y);
        mute.GetComponent<RectTransform>().sizeDelta = new Vector2(optionPanel.rectTransform.sizeDelta.x - (optionPanel.rectTransform.sizeDelta.x * 0.2f), optionPanel.rectTransform.sizeDelta.y / 10);
        mute.GetComponent<RectTransform>().anchoredPosition = blur.GetComponent<RectTransform>().anchoredPosition - new Vector2(0, mute.GetComponent<RectTransform>().sizeDelta.y);

        Debug.Log("Resized Options");

        // Resizing snaps the panel to the closed position, so the flag is cleared to match.
        optionsEnabled = false;
    }

    public void StartGame()
    {
        WhiteSDK.ShowAds();
        SceneManager.LoadScene(2);
    }

    public void Options()
    {
        // A click while a slide is running matches neither branch and is ignored.
        if (!optionsEnabled && !isWorked)
        {
            WhiteSDK.ShowAds();
            isWorked = true;
            StartCoroutine(OpenOptions());
        }
        else if (optionsEnabled && !isWorked)
        {
            isWorked = true;
            StartCoroutine(CloseOptions());
        }
    }

    IEnumerator OpenOptions()
    {
        // Moves 10 px per frame from +half width to -half width, a full panel width; at a
        // 1920-wide screen the 640 px panel goes from 320 to -320 in 64 frames.
        while (optionPanel.rectTransform.anchoredPosition.x > -optionPanel.rectTransform.sizeDelta.x / 2)
        {
            optionPanel.rectTransform.anchoredPosition -= new Vector2(10, 0);
            yield return null;
        }

        optionsEnabled = true;
        isWorked = false;
    }

    IEnumerator CloseOptions()
    {
        while (optionPanel.rectTransform.anchoredPosition.x < optionPanel.rectTransform.sizeDelta.x / 2)
        {
            optionPanel.rectTransform.anchoredPosition += new Vector2(10, 0);
            yield return null;
        }

        optionsEnabled = false;
        isWorked = false;
        WhiteSDK.ShowAds();
    }

    public void Quit()
    {
        WhiteSDK.ShowAds();
        Application.Quit();
    }
}
