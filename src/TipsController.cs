/*
 * Runs the tips screen. On start it looks up the BASE, TIPS and LOADING sprites, reads progress
 * from PlayerPrefs and shows the intro image in the chosen language. Each mouse release goes to
 * CheckAction, which scales the position into a 720 by 1280 reference space. A release inside that
 * area while the intro shows switches to tip tipsNum from the current stage's folder. The return
 * button saves progress, shows a loading image and, after half a second, loads the scene for
 * nowStage; disabledUI, when set, makes both the tap and the return button do nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TipsController : MonoBehaviour
{
    /// <summary>
    /// Last pointer position in screen pixels, overwritten on each release and on every
    /// CheckTouchPos call.
    /// </summary>
    Vector3 touchPos;

    GameObject baseImage;
    GameObject tipsImage;
    GameObject loadingImage;
    public Button returnButton;

    public bool japanMode = false;
    public bool disabledUI = false;

    public int chapterNum;
    public int nowTips;
    /// <summary>
    /// Number of the tip image shown once the intro is tapped; it is read from saved data and is
    /// not changed here.
    /// </summary>
    public int tipsNum;  //  必要Tip
    /// <summary>
    /// Stages 1 to 3 select the TIPS1 to TIPS3 folder and the Main, Main2 or Main3 scene; for other
    /// values neither an image nor a scene is loaded.
    /// </summary>
    public int nowStage;

    /// <summary>
    /// Factors that convert screen pixels to the reference space, e.g. 720 / 1080 ≈ 0.667 on a
    /// 1080-pixel-wide screen.
    /// </summary>
    float adjustWidth;
    float adjustHeight;

    SpriteRenderer baseSprite;
    SpriteRenderer tipsSprite;
    SpriteRenderer loadingSprite;

    const float refWidth = 720;
    const float refHeight = 1280;

    AudioSource searchSound;

    /// <summary>
    /// Whole reference area, set by SetPos; a tap inside it on the intro reveals the tip.
    /// </summary>
    TouchPoint allPos;

    // Start is called before the first frame update
    void Start()
    {
        // Lookups are by name, so the scene must hold BASE, TIPS and LOADING objects; if one is
        // missing, Find returns null and the next line throws.
        baseImage = GameObject.Find("BASE");
        baseSprite = baseImage.GetComponent<SpriteRenderer>();
        tipsImage = GameObject.Find("TIPS");
        tipsSprite = tipsImage.GetComponent<SpriteRenderer>();
        loadingImage = GameObject.Find("LOADING");
        loadingSprite = loadingImage.GetComponent<SpriteRenderer>();
        baseSprite.sprite = Resources.Load<Sprite>("ETC/BLACK");
        tipsSprite.sprite = Resources.Load<Sprite>("TIPS/TIPS0");
        loadingSprite.sprite = null;

        returnButton.gameObject.SetActive(true);

        SetSound();
        AdjustTouchPoint();
        SetPos();

        // nowTips is not persisted and is reset after loading, so the screen always opens on the
        // intro image.
        LoadData();
        nowTips = 0;

        SetScene();
    }

    // Update is called once per frame
    void Update()
    {
        // Acts on the release of the primary button, then hit-tests the position where it was
        // released.
        if (Input.GetMouseButtonUp(0))
        {
            touchPos = Input.mousePosition;
            Debug.Log("X= " + touchPos.x + " Y= " + touchPos.y);

            CheckAction();
        }
    }


    void Awake()
    {
    }

    void OnApplicationQuit()
    {
        SaveData();
    }

    public void SetScene()
    {
        returnButton.gameObject.SetActive(true);

        // nowTips 0 is the intro, chosen by language alone. Any other value picks folder TIPS1 to
        // TIPS3 by nowStage and the file TIPS or TIPS_J plus the number; for example, stage 2, tip
        // 4 in Japanese gives TIPS2/TIPS_J4.
        if (nowTips == 0)
        {

            if (japanMode)
            {
                tipsSprite.sprite = Resources.Load<Sprite>("TIPS/TIPS_J0");
            }
            else
            {
                tipsSprite.sprite = Resources.Load<Sprite>("TIPS/TIPS0");
            }
        }
        else
        {
            switch (nowStage)
            {
                case 1:
                    if (japanMode)
                    {
                        tipsSprite.sprite = Resources.Load<Sprite>("TIPS1/TIPS_J" + nowTips);
                    }
                    else
                    {
                        tipsSprite.sprite = Resources.Load<Sprite>("TIPS1/TIPS" + nowTips);
                    }
                    break;
                case 2:
                    if (japanMode)
                    {
                        tipsSprite.sprite = Resources.Load<Sprite>("TIPS2/TIPS_J" + nowTips);
                    }
                    else
                    {
                        tipsSprite.sprite = Resources.Load<Sprite>("TIPS2/TIPS" + nowTips);
                    }
                    break;
                case 3:
                    if (japanMode)
                    {
                        tipsSprite.sprite = Resources.Load<Sprite>("TIPS3/TIPS_J" + nowTips);
                    }
                    else
                    {
                        tipsSprite.sprite = Resources.Load<Sprite>("TIPS3/TIPS" + nowTips);
                    }
                    break;
                // For any other stage the sprite is left as it was.
                default:
                    break;
            }
        }
    }

    public void CheckAction()
    {
        if (disabledUI)
        {
            return;
        }

        // Only a tap on the intro does anything. If the saved tipsNum is 0, nowTips stays 0, so
        // each tap replays the sound and the intro image.
        if (nowTips == 0 && CheckTouchPos(allPos))
        {
            nowTips = tipsNum;
            searchSound.Play();
            SetScene();
        }
    }

    public void OnReturnButtonClicked()
    {
        if (disabledUI)
        {
            return;
        }

        searchSound.Play();
        SaveData();
        StartCoroutine(returnGame());

    }

    /// <summary>
    /// Hides the return button and shows the loading image, waits 0.5 s, then loads the scene for
    /// the stage. For stages other than 1 to 3 no scene loads and the button stays hidden.
    /// </summary>
    IEnumerator returnGame()
    {
        returnButton.gameObject.SetActive(false);
        loadingSprite.sprite = Resources.Load<Sprite>("ETC/LOADING");

        yield return new WaitForSeconds(0.5f);

        switch (nowStage)
        {
            case 1:
                SaveData();
                SceneManager.LoadScene("Main");
                break;

            case 2:
                SaveData();
                SceneManager.LoadScene("Main2");
                break;

            case 3:
                SaveData();
                SceneManager.LoadScene("Main3");
                break;

            default:

                break;
        }

    }

    /// <summary>
    /// Reads the current pointer position, scales it to reference coordinates and tests it against
    /// the rectangle with strict bounds, so the edges don't count. For example, on a 1080 by 1920
    /// screen a release at (540, 960) becomes (360, 640), which is inside allPos. A null rectangle
    /// becomes an empty one, which never matches.
    /// </summary>
    bool CheckTouchPos(TouchPoint touchPoint)
    {

        if (touchPoint == null)
        {
            touchPoint = new TouchPoint(0, 0, 0, 0);
        }

        touchPos = Input.mousePosition;

        // The factors are recomputed on every call, so a change in screen size is picked up.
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

        // The constants are float, so the int screen size is promoted and the ratio keeps its
        // fraction.
        adjustWidth = refWidth / screenWidth;
        adjustHeight = refHeight / screenHeight;
    }


    /// <summary>
    /// Matches the exact text that bool.ToString() writes; a missing key reads as an empty string
    /// and so gives false.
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

    public void LoadData()
    {
        // Missing int keys read as 0, so a first run gets stage 0, for which neither SetScene nor
        // returnGame loads anything.
        chapterNum = PlayerPrefs.GetInt("CHAPTERNUM");
        tipsNum = PlayerPrefs.GetInt("TIPSNUM");
        japanMode = StrToBool(PlayerPrefs.GetString("JAPANMODE"));
        nowStage = PlayerPrefs.GetInt("NOWSTAGE");
    }

    public void SaveData()
    {
        PlayerPrefs.SetInt("CHAPTERNUM", chapterNum);
        PlayerPrefs.SetInt("TIPSNUM", tipsNum);
        PlayerPrefs.SetString("JAPANMODE", japanMode.ToString());
        PlayerPrefs.SetInt("NOWSTAGE", nowStage);
    }

    void SetSound()
    {
        // Requires at least one AudioSource on this object; the first one becomes the tap sound.
        AudioSource[] audioSources = GetComponents<AudioSource>();
        searchSound = audioSources[0];
    }

    private void SetPos()
    {
        // Covers the whole reference area, so any release strictly inside the screen counts.
        allPos = new TouchPoint(0, 0, refWidth, refHeight);
    }
}
