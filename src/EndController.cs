/*
 * Runs the ending screen. Start finds four scene sprites and three audio sources, and reads
 * progress from PlayerPrefs. It advances the cleared-stage count when the stage just finished is
 * the next one in order, resets the current stage and chapter to 0, and saves at once. A coroutine
 * then plays the door sound, starts the theme, enables input and fades in the "next" sprite. Once
 * input is enabled, a mouse release inside the touch region or a press of either button plays a
 * sound, hides both buttons, shows the loading sprite and, after half a second, loads the Select
 * or Title scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class EndController : MonoBehaviour
{
    private Vector3 touchPos;
    private GameObject baseImage, endSceneImage, nextImage, loadingImage;

    public bool disabledUI, japanMode, clearedFlag, fromEnd;
    public int chapterNum, nowStage;
    public int stageCleared;
    /// <summary>
    /// Reference size divided by actual screen size, for example 720/1080 ≈ 0.667 on a 1080-wide
    /// screen, so a tap at x=540 maps to 360 reference units.
    /// </summary>
    private float adjustWidth = 0, adjustHeight = 0;
    public float fadingAlpha;
    public Button homeButton, selectButton;
    private SpriteRenderer baseSprite, endSceneSprite, nextSprite,loadingSprite;
    private Vector3 startPosition;
    private float time;
    public float fadetime;
    /// <summary>
    /// Touch regions are expressed in this 720×1280 reference space, independent of the device
    /// resolution.
    /// </summary>
    private const float refWidth = 720f;
    private const float refHeight = 1280f;
    private AudioSource searchSound, closeDoorSound, themeSound;
    private TouchPoint allPos;   // 画面選択ボタン

    // 開始処理
    private void Start()
    {
        // 各オブジェクトを取得する
        baseImage = GameObject.Find("BASE");
        baseSprite = baseImage.GetComponent<SpriteRenderer>();
        endSceneImage = GameObject.Find("EndScene");
        endSceneSprite = endSceneImage.GetComponent<SpriteRenderer>();
        nextImage = GameObject.Find("Next");
        nextSprite = nextImage.GetComponent<SpriteRenderer>();
        loadingImage = GameObject.Find("LOADING");
        loadingSprite = loadingImage.GetComponent<SpriteRenderer>();

        // 各Spriteを与えておく
        baseSprite.sprite = Resources.Load<Sprite>("ETC/WHITE");
        endSceneSprite.sprite = Resources.Load<Sprite>("ETC/ENDSCENE1");
        nextSprite.sprite = Resources.Load<Sprite>("ETC/NEXT");
        loadingSprite.sprite = null;

        // While true, this blocks Update, CheckAction and both button handlers until
        // EndingProcedure enables input.
        disabledUI = true;                                          // UIを無効化
        fadingAlpha = 0;

        // The "next" sprite starts fully transparent so the later fade begins from nothing.
        nextSprite.material.color = new Color(1, 1, 1, 0);

        // SetSound must run before EndingProcedure plays audio, and LoadData must run before the
        // switch that reads nowStage and stageCleared.
        SetSound();
        AdjustTouchPoint();
        SetPos();
        LoadData();

        // The count only advances when it is exactly one below nowStage: nowStage 2 with
        // stageCleared 1 becomes 2, but stageCleared 0 or 3 is left unchanged. Any other stage
        // keeps the count and shows the first ending image.
        switch (nowStage)
        {
            case 1:
                endSceneSprite.sprite = Resources.Load<Sprite>("ETC/ENDSCENE1");
                if (stageCleared == 0)
                {
                    stageCleared = 1;
                }
                break;
            case 2:
                endSceneSprite.sprite = Resources.Load<Sprite>("ETC/ENDSCENE2");
                if (stageCleared == 1)
                {
                    stageCleared = 2;
                }
                break;
            case 3:
                endSceneSprite.sprite = Resources.Load<Sprite>("ETC/ENDSCENE3");
                if (stageCleared == 2)
                {
                    stageCleared = 3;
                }
                break;
            default:
                endSceneSprite.sprite = Resources.Load<Sprite>("ETC/ENDSCENE1");
                break;
        }

        fromEnd = true;

        // ステージとチャプターをクリア
        nowStage = 0;
        chapterNum = 0;

        // Saving immediately keeps the progress even if the app closes before any button is
        // pressed.
        SaveData();

        StartCoroutine(EndingProcedure());
    }

    // Update is called once per frame
    private void Update()
    {
        // クリック・タッチ操作
        if (Input.GetMouseButtonUp(0))
        {
            touchPos = Input.mousePosition;
            Debug.Log("X= " + touchPos.x + " Y= " + touchPos.y);

            // UIが有効時
            if (!disabledUI)
            {
                CheckAction();
            }
        }
    }

    private void Awake()
    {

    }

    // アプリの終了時の処理
    void OnApplicationQuit()
    {
        themeSound.Stop();
        SaveData();   //セーブ
    }

    // 選択してボタンにして、セーブしてセレクトに戻る
    public void CheckAction()
    {
        if (disabledUI) return;

        // CheckTouchPos reads the mouse position again rather than using the value stored in
        // Update.
        if (CheckTouchPos(allPos))
        {
            // 選択SE
            searchSound.Play();
            SaveData();
            StartCoroutine(GoSelect());
        }
    }

    // 選択へ戻るボタンの処理
    public void OnSelectButtonClicked()
    {
        if (disabledUI) return;

        // 選択SE
        searchSound.Play();

        StartCoroutine(GoSelect());
    }

    // 選択へ戻る
    private IEnumerator GoSelect()
    {
        homeButton.gameObject.SetActive(false);
        selectButton.gameObject.SetActive(false);

        loadingSprite.sprite = Resources.Load<Sprite>("ETC/LOADING");

        // The delay lets the select sound play and the loading sprite show before the scene is
        // replaced.
        yield return new WaitForSeconds(0.5f); // 0.5秒間待つ

        // Selectに遷移
        SceneManager.LoadScene("Select");
    }

    // エンディングの手順
    private IEnumerator EndingProcedure()
    {
        closeDoorSound.Play();

        yield return new WaitForSeconds(0.5f); // 0.5秒間待つ

        // テーマ曲の再生
        themeSound.Play();
        // Input becomes available half a second after start, before the prompt has finished fading
        // in.
        disabledUI = false; // UIを有効化

        yield return new WaitForSeconds(2f);

        nextSprite.sprite = Resources.Load<Sprite>("ETC/NEXT");
        fadetime = 0.5f;
        time = 0;
        fadingAlpha = 0;

        nextSprite.material.color = new Color(1, 1, 1, fadingAlpha);

        // Alpha is the elapsed time divided by 0.5 s, so it reaches 0.5 after about 0.25 s. The
        // loop exits once alpha passes 1, and the line after it pins alpha to exactly 1.
        while (fadingAlpha <= 1)
        {
            time += Time.deltaTime;
            yield return new WaitForSeconds(Time.deltaTime);
            fadingAlpha = time / fadetime;
            nextSprite.material.color = new Color(1, 1, 1, fadingAlpha);
        }

        nextSprite.material.color = new Color(1, 1, 1, 1);
    }

    // 指定した場所をタッチしたか
    private bool CheckTouchPos(TouchPoint touchPoint)
    {
        // A null region becomes zero-sized, and the strict comparisons then always return false.
        if (touchPoint == null)
        {
            touchPoint = new TouchPoint(0, 0, 0, 0);
        }
        touchPos = Input.mousePosition;
        // The scale factors are recomputed on every check so that a changed screen size is still
        // handled.
        AdjustTouchPoint();
        // The bounds are strict, so a tap exactly on an edge counts as outside. For example, on a
        // 1920-tall screen the y scale is 0.667, so raw y of 600 becomes 400 and is rejected.
        if (touchPos.y * adjustHeight > touchPoint.startPoint.y && touchPos.y * adjustHeight < touchPoint.endPoint.y &&
            touchPos.x * adjustWidth > touchPoint.startPoint.x && touchPos.x * adjustWidth < touchPoint.endPoint.x)
        {
            return true;
        }
        return false;
    }

    // タッチする位置を画面サイズに対して調整
    private void AdjustTouchPoint()
    {
        float screenWidth = Screen.width;
        float screenHeight = Screen.height;
        adjustWidth = refWidth / screenWidth;
        adjustHeight = refHeight / screenHeight;
    }

    // 文字列のBoolを変換
    private bool StrToBool(string str)
    {
        // Only the exact text produced by bool.ToString for true counts as true; any other text is
        // false.
        if (str == "True") return true;
        return false;
    }

    // ホームへ戻るボタンの処理
    public void OnHomeButtonClicked()
    {
        if (disabledUI) return;

        // 選択SE
        searchSound.Play();

        StartCoroutine(GoTitle());
    }

    // タイトルへ戻る
    private IEnumerator GoTitle()
    {
        homeButton.gameObject.SetActive(false);
        selectButton.gameObject.SetActive(false);

        loadingSprite.sprite = Resources.Load<Sprite>("ETC/LOADING");

        yield return new WaitForSeconds(0.5f); // 0.5秒間待つ

        // Titleに遷移
        SceneManager.LoadScene("Title");
    }

    // データをロードする
    public void LoadData()
    {
        // These keys must match the ones in SaveData. A missing integer key reads as 0.
        chapterNum = PlayerPrefs.GetInt("CHAPTERNUM");
        japanMode = StrToBool(PlayerPrefs.GetString("JAPANMODE"));
        nowStage = PlayerPrefs.GetInt("NOWSTAGE");
        stageCleared = PlayerPrefs.GetInt("STAGECLEARED");
        fromEnd = StrToBool(PlayerPrefs.GetString("FROMEND"));
    }

    // データをセーブする
    public void SaveData()
    {
        // データの保存
        PlayerPrefs.SetInt("CHAPTERNUM", chapterNum);
        // Booleans are stored as text and read back through StrToBool.
        PlayerPrefs.SetString("JAPANMODE", japanMode.ToString());
        PlayerPrefs.SetInt("NOWSTAGE", nowStage);
        PlayerPrefs.SetInt("STAGECLEARED", stageCleared);
        PlayerPrefs.SetString("FROMEND", fromEnd.ToString());
    }

    // サウンドをセットする
    private void SetSound()
    {
        // このオブジェクトのオーディオソースを取得して配列に格納
        AudioSource[] audioSources = GetComponents<AudioSource>();

        // 格納したオーディオソースを変数に格納
        searchSound = audioSources[0];
        closeDoorSound = audioSources[1];
        themeSound = audioSources[2];
    }

    // 位置をセットする
    private void SetPos()
    {
        // 画面選択ボタン
        allPos = new TouchPoint(0, 400f, refWidth, 1150f);
    }
}
