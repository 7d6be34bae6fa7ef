/*
 * Runs the title screen and defines the TouchPoint rectangle used for hit tests. Start looks up
 * five named sprites, reads progress from PlayerPrefs, and either opens the language picker
 * (chapter 0) or plays the theme under a one-second input lock. While the picker is open, a tap on
 * the Japanese or English rectangle sets japanMode, saves it and starts the opening. After that, a
 * tap in the main area starts LoadingGame, which shows a loading image and loads a scene chosen by
 * nowStage. Taps are scaled from screen pixels into a 720 by 1280 reference space before testing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TitleController : MonoBehaviour
{
    Vector3 touchPos;

    float adjustWidth;
    float adjustHeight;

    AudioSource searchSound;
    AudioSource themeSound;

    GameObject baseImage;
    GameObject animeImage;
    GameObject startImage;
    GameObject loadingImage;
    GameObject languageImage;

    SpriteRenderer baseSprite;
    SpriteRenderer animeSprite;
    SpriteRenderer startSprite;
    SpriteRenderer loadingSprite;
    SpriteRenderer languageSprite;

    public int chapterNum;
    public int nowStage;

    /// <summary>
    /// stopTouch blocks all input while it is true. nowLanguage marks the picker as open and
    /// decides which rectangles CheckAction tests.
    /// </summary>
    public bool japanMode = false;
    public bool fromInfo = false;
    public bool entryFlag = true;
    public bool stopTouch = false;
    public bool nowLanguage = false;

    public float fadingAlpha = 1f;
    public float time = 5;

    TouchPoint allPos;
    TouchPoint japanesePos;
    TouchPoint englishPos;

    const float refWidth = 720;
    const float refHeight = 1280;

    // Start is called before the first frame update
    void Start()
    {
        // Lookups are by name; if BASE, ANIME, START, LOADING or LANGUAGE is missing, Find returns
        // null and the next GetComponent call throws.
        baseImage = GameObject.Find("BASE");
        baseSprite = baseImage.GetComponent<SpriteRenderer>();
        animeImage = GameObject.Find("ANIME");
        animeSprite = animeImage.GetComponent<SpriteRenderer>();
        startImage = GameObject.Find("START");
        startSprite = startImage.GetComponent<SpriteRenderer>();
        loadingImage = GameObject.Find("LOADING");
        loadingSprite = loadingImage.GetComponent<SpriteRenderer>();
        languageImage = GameObject.Find("LANGUAGE");
        languageSprite = languageImage.GetComponent<SpriteRenderer>();
        baseSprite.sprite = Resources.Load<Sprite>("ETC/WHITE");
        animeSprite.sprite = Resources.Load<Sprite>("ETC/3939TOP1");
        startSprite.sprite = Resources.Load<Sprite>("ETC/START");
        loadingSprite.sprite = null;

        SetSound();
        AdjustTouchPoint();
        SetPos();

        LoadData();
        SetDisplay();

        stopTouch = false;
        fromInfo = false;
        fadingAlpha = 1f;
        time = 5;

        // A saved chapter of 2 is reset to 0, which opens the language picker; the SaveData call
        // at the end of Start persists the reset. For example, a saved 2 becomes 0 and the picker
        // is shown.
        if (chapterNum == 2)
        {
            chapterNum = 0;
        }

        // On a first run chapterNum reads as its default 0, so the picker opens; otherwise the
        // theme starts directly.
        if (chapterNum == 0)
        {
            SelectLanguage();
        }
        else
        {
            languageSprite.sprite = null;
            StartCoroutine(OpeningProcedure());
        }

        entryFlag = true;
        SaveData();
    }

    /// <summary>
    /// Shows the picker with input left enabled, so CheckAction can read a choice.
    /// </summary>
    void SelectLanguage()
    {
        nowLanguage = true;

        languageImage.gameObject.SetActive(true);
        languageSprite.sprite = Resources.Load<Sprite>("ETC/SELECTLANGUAGE");
    }

    /// <summary>
    /// Hides the picker, refreshes the start label for the chosen language and starts the opening.
    /// </summary>
    void CloseLanguage()
    {
        nowLanguage = false;

        languageImage.gameObject.SetActive(false);
        languageSprite.sprite = null;
        SetDisplay();
        StartCoroutine(OpeningProcedure());
    }

    // Update is called once per frame
    void Update()
    {
        if (stopTouch)
        {
            return;
        }

        if (Input.GetMouseButtonUp(0))
        {
            touchPos = Input.mousePosition;
            Debug.Log("X= " + touchPos.x + " Y= " + touchPos.y);

            CheckAction();
        }
    }

    void OnApplicationQuit()
    {
        // themeSound is assigned in SetSound, which Start runs first.
        themeSound.Stop();
        SaveData();
    }

    public void SetDisplay()
    {
        if (japanMode)
        {
            startSprite.sprite = Resources.Load<Sprite>("ETC/START_J");
        }
        else
        {
            startSprite.sprite = Resources.Load<Sprite>("ETC/START");
        }
    }

    /// <summary>
    /// In picker mode the Japanese rectangle is tested first, and a tap in neither rectangle does
    /// nothing. Otherwise a tap inside allPos plays the sound and starts LoadingGame.
    /// </summary>
    public void CheckAction()
    {
        if (stopTouch)
        {
            return;
        }

        if (nowLanguage)
        {
            if (CheckTouchPos(japanesePos))
            {
                searchSound.Play();
                japanMode = true;
                SaveData();
                CloseLanguage();
            }
            else if (CheckTouchPos(englishPos))
            {
                searchSound.Play();
                japanMode = false;
                SaveData();
                CloseLanguage();
            }
        }
        else
        {

            if (CheckTouchPos(allPos))
            {
                searchSound.Play();
                StartCoroutine(LoadingGame());
            }
        }
 
    }

    /// <summary>
    /// Sets stopTouch for one second while the theme starts, so taps made during that second are
    /// ignored.
    /// </summary>
    IEnumerator OpeningProcedure()
    {
        stopTouch = true;
        themeSound.Play();

        yield return new WaitForSeconds(1f);

        stopTouch = false;
    }

    /// <summary>
    /// Waits 1 s, refreshes the start label and shows the loading image, then waits 0.5 s and picks
    /// a scene by nowStage. Stage 0 and unknown values go to Select, and stages 1 to 3 go to Main,
    /// Main2 or Main3. Only the stage 0 branch saves before loading.
    /// </summary>
    IEnumerator LoadingGame()
    {

        yield return new WaitForSeconds(1f);

        SetDisplay();
        loadingSprite.sprite = Resources.Load<Sprite>("ETC/LOADING");

        yield return new WaitForSeconds(0.5f);

        switch (nowStage)
        {
            case 0:
                SaveData();
                SceneManager.LoadScene("Select");
                break;

            case 1:
                SceneManager.LoadScene("Main");
                break;

            case 2:
                SceneManager.LoadScene("Main2");
                break;

            case 3:
                SceneManager.LoadScene("Main3");
                break;

            default:
                SceneManager.LoadScene("Select");
                break;
        }
    }


    /// <summary>
    /// Re-enables input after half a second.
    /// </summary>
    IEnumerator delayFalse()
    {
        yield return new WaitForSeconds(0.5f);

        stopTouch = false;
    }

    void LoadData()
    {
        // The default of 0 makes a first run show the language picker.
        chapterNum = PlayerPrefs.GetInt("CHAPTERNUM",0);
        japanMode = StrToBool(PlayerPrefs.GetString("JAPANMODE"));
        // Both flags read false when their keys are missing, because StrToBool accepts only
        // "True".
        fromInfo = StrToBool(PlayerPrefs.GetString("FROMINFO"));
        entryFlag = StrToBool(PlayerPrefs.GetString("ENTRYFLAG"));
        nowStage = PlayerPrefs.GetInt("NOWSTAGE");
    }

    void SaveData()
    {
        PlayerPrefs.SetInt("CHAPTERNUM", chapterNum);
        PlayerPrefs.SetString("JAPANMODE", japanMode.ToString());
        PlayerPrefs.SetString("FROMINFO", fromInfo.ToString());
        PlayerPrefs.SetString("ENTRYFLAG", entryFlag.ToString());
        PlayerPrefs.SetInt("NOWSTAGE", nowStage);
    }

    /// <summary>
    /// Same hit test as on the tips screen: the current pointer position is scaled to reference
    /// coordinates and compared with strict bounds, and a null rectangle never matches.
    /// </summary>
    bool CheckTouchPos(TouchPoint touchPoint)
    {

        if (touchPoint==null)
        {
            touchPoint = new TouchPoint(0, 0, 0, 0);
        }

        touchPos = Input.mousePosition;

        AdjustTouchPoint();

        if (touchPos.y * adjustHeight > touchPoint.startPoint.y && touchPos.y * adjustHeight < touchPoint.endPoint.y
            && touchPos.x * adjustWidth > touchPoint.startPoint.x && touchPos.x * adjustWidth < touchPoint.endPoint.x)
        {
            return true;
        }

        return false;

    }

    void AdjustTouchPoint()
    {
        int screenWidth = Screen.width;
        int screenHeight = Screen.height;

        adjustWidth = refWidth / screenWidth;
        adjustHeight = refHeight / screenHeight;
    }

    /// <summary>
    /// Matches the text bool.ToString() writes, so an empty or missing value gives false.
    /// </summary>
    bool StrToBool(string str)
    {
        if (str == "True")
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    void SetSound()
    {
        // Needs at least two AudioSource components: the first is the tap sound and the second is
        // the theme. With fewer, the indexing throws.
        AudioSource[] audioSources = GetComponents<AudioSource>();
        searchSound = audioSources[0];
        themeSound = audioSources[1];
    }

    private void SetPos()
    {
        // allPos spans the full width between y 400 and 1150, so a tap at reference y 300 is
        // ignored. Mouse y grows upward, so englishPos (y 420 to 600) sits below japanesePos (y
        // 740 to 920) on screen.
        allPos = new TouchPoint(0, 400, refWidth, 1150);
        englishPos = new TouchPoint(100, 420, 620, 600);
        japanesePos = new TouchPoint(100, 740, 620, 920);
    }
}
/// <summary>
/// Axis-aligned rectangle in reference coordinates, given by its lower-left and upper-right
/// corners; z stays 0 and is never compared.
/// </summary>
public class TouchPoint
{ public Vector3 startPoint;
    public Vector3 endPoint;

    /// <summary>
    /// Start must be smaller than end on both axes, or the strict tests in CheckTouchPos can never
    /// pass.
    /// </summary>
    public TouchPoint(float startX,float startY,float endX,float endY)
    {
        startPoint.x = startX;
        startPoint.y = startY;
        endPoint.x = endX;
        endPoint.y = endY;
    }
}
