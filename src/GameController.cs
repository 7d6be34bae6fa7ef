/*
 * Runs a room-escape puzzle. Update passes each released tap to CheckAction, which scales the tap
 * into a 720x1280 reference space, tests it against named rectangles for the current view, and
 * changes puzzle flags, item statuses and the view name. Most paths end in SetScene, which turns
 * that state into sprite paths for one base layer and eleven overlays and refreshes the item bar.
 * A view is a room direction (directionName with sceneName "BLANK"), a close-up with a back stack
 * in sceneStock1–4, or an item view (itemMode). Progress and five camera photos persist through
 * PlayerPrefs, and coroutines animate while disabledUI blocks taps.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Keeps the whole game state in fields and shares it across every handler. The only separate data
/// are the Item assets in item and ownItem, whose itemStatus values this class rewrites and saves
/// by name.
/// </summary>
public class GameController : MonoBehaviour
{
    /// <summary>
    /// Passed to Maio.Start in Start. The Maio handlers attached just before that call only write
    /// log lines.
    /// </summary>
    public string MEDIA_ID;

	//タッチ座標
    private Vector3 touchPos;

    //シーンの向き
    public string directionName;

    //詳細シーン名
    public string sceneName;

    //アイテム選択状態
    public string hotItemName;

    //現在所持のアイテム
    public string currentItemName;

    //ローディングステータス
    public bool disabledUI;

    //アイテムビューモードステータス
    public bool itemMode;

    //アイテムGETサウンドフラグ
    public bool gotItem;

    //日本語モードステータス
    public bool japanMode;

    //方向操作ボタンZENDEN 表示ステータス
    public bool buttonStat;
    //店、道順選択のチャプター番号
    public int chapterNum;
    //Tip操作番号
    public int tipsNum;

    //場面切り替えボタン
    public Button turnRightButton;
    /// <summary>
    /// The turn and back buttons are shown and hidden together by SwitchButtons. After that,
    /// ChangeDirectionButton enables the turn pair only in a room view and the back button only in
    /// a close-up or item view.
    /// </summary>
    public Button turnLeftButton;
    public Button goBackButton;
    public Button informationButton;
    public Button selectButton;

    //情景のプレハブ
    public SceneLayers currentScene;
    /// <summary>
    /// Reference units per screen pixel. AdjustTouchPoint recomputes this on every CheckTouchPos
    /// call, so a resolution change is picked up on the next tap. For example, a 1080-pixel-wide
    /// screen gives 720 / 1080 ≈ 0.667.
    /// </summary>
    private float adjustWidth;
    private float adjustHeight;
    //フェードビューモード
    public Scene fadingMask;

    //フェードアルファ値
    public float fadingAlpha;
    //オーバーレイアルファ値
    public float overWrapAlpha;
    //アクション用カウンタ
    public float counter;

    //ベースレイヤー
    private SpriteRenderer baseSprite;

    //オーバーレイレイヤー1
    private SpriteRenderer ol1Sprite;
        //オーバーレイレイヤー2
    private SpriteRenderer ol2Sprite;
        //オーバーレイレイヤー3
    private SpriteRenderer ol3Sprite;
        //オーバーレイレイヤー4
    private SpriteRenderer ol4Sprite;
        //オーバーレイレイヤー5
    private SpriteRenderer ol5Sprite;
        //オーバーレイレイヤー6
    private SpriteRenderer ol6Sprite;
        //オーバーレイレイヤー7
    private SpriteRenderer ol7Sprite;
        //オーバーレイレイヤー8
    private SpriteRenderer ol8Sprite;
        //オーバーレイレイヤー9
    private SpriteRenderer ol9Sprite;
        //オーバーレイレイヤー10
    private SpriteRenderer ol10Sprite;
        //オーバーレイレイヤー11
    private SpriteRenderer ol11Sprite;
    //黒幕レイヤー
    private SpriteRenderer fadingSprite;


    //アラートビューモード
    public Scene alert;

    //アラートYESボタン
    public Button leftButton;
    //アラートNOボタン
    public Button rightButton;
    //アラートYESボタン画像
    private Image leftButtonImage;
    //アラートNOボタン画像
    private Image rightButtonImage;

    //アラートビューモード画像
    private Image alertImage;
    //場面切り替え画像
    private Image turnLeftButtonImage;
    private Image turnRightButtonImage;
    private Image goBackButtonImage;


    //ローディング画像
    private GameObject loadingImage;
    /// <summary>
    /// Cleared in Start. It receives ETC/LOADING just before the scene is left for Info, Select or
    /// Tips, and is not cleared again in this class.
    /// </summary>
    private SpriteRenderer loadingSprite;

	//カウント用
    private float time;
    //カウント用
    public float fadetime;


    //アイテムデータベース
    public Item[] item;

    //アイテムビューボックス
    public ItemBox itemBox1;
    public ItemBox itemBox2;
    public ItemBox itemBox3;
    public ItemBox itemBox4;
    public ItemBox itemBox5;
    public ItemBox itemBox6;
    public ItemBox itemBox7;

    //アイテムビュー画像
    public Image itemBoxImage1;
    public Image itemBoxImage2;
    public Image itemBoxImage3;
    public Image itemBoxImage4;
    public Image itemBoxImage5;
    public Image itemBoxImage6;
    public Image itemBoxImage7;

    /// <summary>
    /// Image components of the seven bar slots, in the same order as itemBox1–7. ClearItems and
    /// DisplayItems write the small item sprites into them on every SetScene.
    /// </summary>
    private Image itemImage1;
    private Image itemImage2;
    private Image itemImage3;
    private Image itemImage4;
    private Image itemImage5;
    private Image itemImage6;
    private Image itemImage7;

    //空データ
    public Item blankItem;

    //矢印データ
    public Item leftArrow;
    /// <summary>
    /// OnItemBox1Clicked and OnItemBox7Clicked compare slot names with "LeftArrow" and
    /// "RightArrow". The itemName values of these two assets must match those strings exactly for
    /// page switching to react.
    /// </summary>
    public Item rightArrow;

    //所持アイテムデータベース
    public Item[] ownItem;

    //geminiアイテムボックスのページステータス
    private bool itemBoxPage;

    //Const
    private const float refWidth= 720f;
    /// <summary>
    /// All TouchPoint rectangles in SetPos are written in this 720 by 1280 space. CheckTouchPos
    /// multiplies raw pixel coordinates into it before comparing, so the rectangles work at any
    /// resolution with the same aspect ratio.
    /// </summary>
    private const float refHeight= 1280f;

    /// <summary>
    /// Status codes kept in Item.itemStatus and stored as PlayerPrefs ints. ORIGIN (0) means the
    /// item is still in the world, OWNED (1) lists it in the bar, and DISPOSED (8) means it was
    /// used, placed or combined away. Zero is also what GetItemStatus returns for an unknown name
    /// and what LoadItemData reads for a missing key.
    /// </summary>
    private const int ORIGIN = 0;
    private const int OWNED = 1;
    private const int PLACED1 = 2;
    private const int PLACED2 = 3;
    private const int PLACED3 = 4;
    private const int PLACED4 = 5;
    private const int PLACED5 = 6;
    private const int PLACED6 = 7;
    private const int DISPOSED = 8;

    /// <summary>
    /// Resource paths for the base layer and overlays 1–11, rebuilt on each SetScene; "BLANK"
    /// leaves a layer empty. After SetScene returns they still hold the paths just drawn, and
    /// CameraFlashAnime copies exactly those into photo1.
    /// </summary>
    private string baseStr;
    private string ol1Str;
    private string ol2Str;
    private string ol3Str;
    private string ol4Str;
    private string ol5Str;
    private string ol6Str;
    private string ol7Str;
    private string ol8Str;
    private string ol9Str;
    private string ol10Str;
    private string ol11Str;

    //写真履歴用
    public string[] photo1;
    /// <summary>
    /// Each photo array must have at least eleven entries: index 0 is a base path and 1–10 are
    /// overlay paths. photo1 is the newest shot and photo5 the oldest. Entry 0 equal to "BLANK"
    /// marks an empty slot for CheckAction's photo cycling.
    /// </summary>
    public string[] photo2;
    public string[] photo3;
    public string[] photo4;
    public string[] photo5;

    //ジオメトリ用
    public string sceneStock1;
    /// <summary>
    /// Back stack of close-up names. StockScene pushes sceneName into sceneStock1, and
    /// OnGoBackButtonClicked pops sceneStock1 back into sceneName. Popping "BLANK" returns to the
    /// room view, and a fifth push drops the oldest entry.
    /// </summary>
    public string sceneStock2;
    public string sceneStock3;
    public string sceneStock4;

    //シーン選択状態 true = 選択状態
    public bool sceneLook;
    /// <summary>
    /// itemLook switches the CUP item view to its second image. sceneLook records the opened state
    /// in BROWNBOX and the cup shown in BIRD_R. Turning, going back or closing an item view clears
    /// the flags that belong to that view.
    /// </summary>
    public bool itemLook;
    public bool sceneLook2;
    public bool itemLook2;

    //ギミック用カウンタ
    public int gimmickTrigger;
    public int gimmickTrigger2;

    //フェードインステータス
    public bool entryFlag;
    /// <summary>
    /// SetScene checks entryFlag before fadeFlag. FadeIn clears whichever flag it ran for, so each
    /// fade runs once. entryFlag is saved, so it stays set until its fade has actually started.
    /// </summary>
    public bool fadeFlag;

    //カメラステータス
    private int nowPhoto;

    //時計ステータス
    private int num1;
    /// <summary>
    /// Lock dial digits shared by LOCK1–LOCK3. They are not saved, and OnGoBackButtonClicked zeroes
    /// them, so a combination has to be dialled within a single visit to the lock.
    /// </summary>
    private int num2;
    private int num3;
    private int num4;

    //空間ステータス
    public bool wallBroken;
    /// <summary>
    /// Puzzle flags, saved as "True"/"False" strings under FLAG0 to FLAG13 in exactly the order
    /// they are listed here. On a first run LoadData doesn't read them, so they keep their
    /// inspector values until the first SaveData. The drawer and box flags are true while those are
    /// locked.
    /// </summary>
    public bool barrelOpen;
    public bool chairBroken;
    public bool drawer1Lock;
    public bool drawer2Lock;
    public bool drawer3Lock;
    public bool fallingCup;
    public bool boxLock;
    public bool waterGimmick;
    public bool birdRGimmick;
    public bool frameGimmick;
    public bool keyGimmick;
    public bool redkeyGimmick;
    public bool upperTreeGimmick;

    /// <summary>
    /// Chair progress, saved as INT0. It starts at 0 by the 1N wall, and the right tap moves it to
    /// 1 (1E), 2 (1S), 3 (1W) and 4 (1N again). The tap at 4 breaks the wall and sets 5, after
    /// which the chair is drawn only at 2E.
    /// </summary>
    public int chairPosition;
    /// <summary>
    /// Plant stage 0–5, saved as INT1. Planting SEED takes it 0→1 and watering 1→2. Turning away
    /// then takes 2→3. Picking TRI off the leaves takes 3→4, and turning again takes 4→5, the full
    /// tree the ladder can be leaned on.
    /// </summary>
    public int treeGrow;
    /// <summary>
    /// Door stage 0–4, saved as INT2. The orange key takes it 0→1, two plain taps take 1→3, and the
    /// red key takes 3→4. A tap at 4 starts the ending fade.
    /// </summary>
    public int escapeDoorOpen;

    /* ポジションコード
    1 = N-E
    2 = E-S
    3 = S-W
    4 = W-N
    5 = N-W
    6 = S-E
    */

    //audio
    private AudioSource breakSound;
    /// <summary>
    /// Bound by SetSound to this GameObject's AudioSource components by index. Each field's name
    /// must line up with the component order in the inspector.
    /// </summary>
    private AudioSource cameraSound;
    private AudioSource clickSound;
    private AudioSource closeDoorSound;
    private AudioSource lockedDoorSound;
    private AudioSource drawerSound;
    private AudioSource getItemSound;
    private AudioSource hammerSound;
    private AudioSource dropSound;
    private AudioSource moveSound;
    private AudioSource popBgmSound;
    private AudioSource sceneChangeSound;
    private AudioSource searchSound;
    private AudioSource shelfOpenSound;
    private AudioSource unlockSound;
    private AudioSource unlock2Sound;
    private AudioSource waterSound;

    /// <summary>
    /// Tap rectangles in reference units, built once by SetPos. allPos and cameraShotPos cover the
    /// full width between heights 400 and 1150. Because mouse y counts up from the bottom, a tap in
    /// the bottom 400 or top 130 reference units matches neither.
    /// </summary>
    private TouchPoint allPos;
    private TouchPoint cameraShotPos;
    private TouchPoint centerPos;
    private TouchPoint chairNPos;
    private TouchPoint chairEPos;
    private TouchPoint chairSPos;
    private TouchPoint chairWPos;
    private TouchPoint frameLeftPos;
    private TouchPoint frameRightPos;
    private TouchPoint floorPos;
    private TouchPoint birdOPos;
    private TouchPoint drawer1Pos;
    private TouchPoint drawer2Pos;
    private TouchPoint drawer3Pos;
    private TouchPoint buttonPos;
    private TouchPoint num1Pos;
    private TouchPoint num2Pos;
    private TouchPoint num3Pos;
    private TouchPoint num4Pos;
    private TouchPoint deskPos;
    private TouchPoint cupPos;
    private TouchPoint underDeskPos;
    private TouchPoint birdRPos;
    private TouchPoint chairPos;
    private TouchPoint chair2Pos;
    private TouchPoint potPos;
    private TouchPoint boxPos;
    private TouchPoint cirPos;
    private TouchPoint squPos;
    private TouchPoint triPos;
    private TouchPoint deskCirPos;
    private TouchPoint potBarrelPos;
    private TouchPoint drawerOpenPos;
    private TouchPoint treePos;
    private TouchPoint wordPos;
    private TouchPoint floorWordPos;
    private TouchPoint fallenPillarPos;
    private TouchPoint orangekeyPos;
    private TouchPoint redkeyPos;

    /// <summary>
    /// Kept apart from the list above but built the same way in SetPos. It is used only in the 2S
    /// and 2E room views.
    /// </summary>
    private TouchPoint cameraPos;
    private TouchPoint upperTreePos;


    /// <summary>
    /// Order matters here. Components and sounds must be fetched before LoadData or SetScene use
    /// them. LoadData must run before LoadPhotoData, because a first run writes blank photos that
    /// LoadPhotoData then reads back. SetScene runs last, so the first frame and entry fade reflect
    /// the loaded state.
    /// </summary>
    void Start()
    {

		// These Maio callbacks only log. They are registered before Maio.Start is called, and the
		// reward branch below does nothing when an ad finishes unskipped.
		Maio.OnInitialized += () => {
		Debug.Log("Maio.OnInitialized");
		};

		Maio.OnChangedCanShow += (zoneId, newValue) => {
			Debug.Log(string.Format("Maio.OnChangedCanShow('{0}', {1})", zoneId, newValue));
		};

		Maio.OnStartAd += (zoneId) => {
			Debug.Log(string.Format("Maio.OnStartAd('{0}')", zoneId));
		};

		Maio.OnFinishedAd += (zoneId, playtime, skipped, rewardParam) => {
			Debug.Log(string.Format("Maio.OnFinishedAd('{0}', {1}, {2}, '{3}')", zoneId, playtime, skipped, rewardParam));
			if (!skipped) {
				// 報酬処理
			}
		};

		Maio.OnClickedAd += (zoneId) => {
			Debug.Log(string.Format("Maio.OnClickedAd('{0}')", zoneId));
		};

		Maio.OnClosedAd += (zoneId) => {
			Debug.Log(string.Format("Maio.OnClosedAd('{0}')", zoneId));
		};

		Maio.OnFailed += (zoneId, reason) => {
			Debug.Log(string.Format("Maio.OnFailed('{0}', {1}", zoneId, reason));
		};

		Maio.Start(MEDIA_ID);
        //スプライトコンポーネント取得
        baseSprite = currentScene.baseLayer.GetComponent<SpriteRenderer>();
        ol1Sprite = currentScene.overLay1.GetComponent<SpriteRenderer>();
        ol2Sprite = currentScene.overLay2.GetComponent<SpriteRenderer>();
        ol3Sprite = currentScene.overLay3.GetComponent<SpriteRenderer>();
        ol4Sprite = currentScene.overLay4.GetComponent<SpriteRenderer>();
        ol5Sprite = currentScene.overLay5.GetComponent<SpriteRenderer>();
        ol6Sprite = currentScene.overLay6.GetComponent<SpriteRenderer>();
        ol7Sprite = currentScene.overLay7.GetComponent<SpriteRenderer>();
        ol8Sprite = currentScene.overLay8.GetComponent<SpriteRenderer>();
        ol9Sprite = currentScene.overLay9.GetComponent<SpriteRenderer>();
        ol10Sprite = currentScene.overLay10.GetComponent<SpriteRenderer>();
        ol11Sprite = currentScene.overLay11.GetComponent<SpriteRenderer>();
        fadingSprite = fadingMask.GetComponent<SpriteRenderer>();

        //ボタンコンポーネント取得
        leftButtonImage = leftButton.GetComponent<Image>();
        rightButtonImage = rightButton.GetComponent<Image>();

        //画像コンポーネント取得
        alertImage = alert.GetComponent<Image>();
        turnLeftButtonImage = turnLeftButton.GetComponent<Image>();
        turnRightButtonImage = turnRightButton.GetComponent<Image>();
        goBackButtonImage = goBackButton.GetComponent<Image>();

        //ローディング画像取得
        loadingImage = GameObject.Find("LOADING");
        loadingSprite = loadingImage.GetComponent<SpriteRenderer>();

        //ローディング画像消去
        loadingSprite.sprite = null;

        //フェードアルファ初期化
        fadingAlpha = 0f;

        //UI非アクティブオフ
        disabledUI = false;

        //アイテムビュー画像取得
        itemImage1 = itemBoxImage1.GetComponent<Image>();
        itemImage2 = itemBoxImage2.GetComponent<Image>();
        itemImage3 = itemBoxImage3.GetComponent<Image>();
        itemImage4 = itemBoxImage4.GetComponent<Image>();
        itemImage5 = itemBoxImage5.GetComponent<Image>();
        itemImage6 = itemBoxImage6.GetComponent<Image>();
        itemImage7 = itemBoxImage7.GetComponent<Image>();

        //サウンドセット
        SetSound();

        //タッチエリア調整
        AdjustTouchPoint();

        //タッチエリア用
        SetPos();

        //コンフィグ読み込み
        LoadData();

        //写真i履歴読み込み
        LoadPhotoData();


        //ナビボタン有効化
        SwitchButtons(true);

        //ボックス選択初期化
        ClearSelectedItemBox();

        //ページステータスを所持リストに設定
        itemBoxPage = true;

        //変数初期化
        gotItem = false;
        // Each session starts outside item view with nothing selected, whatever was saved. The
        // saved sceneName and directionName still decide which room or close-up appears first.
        currentItemName = hotItemName = "BLANK";
        itemMode = false;

        //Alert処理
        ShowAlert(false);


        sceneLook = sceneLook2 = itemLook = itemLook2 = false;
        gimmickTrigger = gimmickTrigger2 = nowPhoto = 0;

        SetScene();
    }


    /// <summary>
    /// Acts on the button release only. Input.mousePosition is in pixels from the bottom-left
    /// corner, and CheckTouchPos scales it later. While disabledUI is true, releases are ignored;
    /// that is how animations, fades and the alert block taps.
    /// </summary>
    void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {

            touchPos = Input.mousePosition;
            Debug.Log("X= " + touchPos.x + " Y= " + touchPos.y );
            if (!disabledUI)
            CheckAction();
        }
    }


    private void Awake(){
	}

    /// <summary>
    /// Only the progress data from SaveData is written here. Photos are stored separately by
    /// SavePhotoData right after each shot.
    /// </summary>
    void OnApplicationQuit()
    {
		SaveData();
    }

    private IEnumerator MomentStop()
    {
        disabledUI = true;
        yield return new WaitForSeconds(0.3f);
        disabledUI = false;
    }

    /// <summary>
    /// Rotates the compass letter clockwise (N→E→S→W→N) and keeps the room digit, so "2W" becomes
    /// "2N". A second character outside those four is left unchanged. Substring(1, 1) throws if
    /// directionName is shorter than two characters.
    /// </summary>
    public void OnTurnRightButtonClicked()
    {
        if (disabledUI) return;

        searchSound.Play();
        string str = directionName.Substring(1, 1);

        if (str == "N")
        {
            str = "E";
        }
        else if (str == "E")
        {
            str = "S";
        }
        else if (str == "S")
        {
            str = "W";
        }
        else if (str == "W")
        {
            str = "N";
        }

        // Turning away is what advances the plant past a watered or picked stage: 2 becomes 3 and
        // 4 becomes 5. Going back from the pot close-up leaves treeGrow alone, so the change shows
        // only after a turn in either direction.
        if (treeGrow == 2 || treeGrow == 4) treeGrow++;

        sceneLook = false;
        directionName = directionName.Substring(0, 1) + str;
        SetScene();
    }

    /// <summary>
    /// Same as the right turn but counter-clockwise (N→W→S→E→N), so "1N" becomes "1W". It has the
    /// same plant-growth step and the same reset of sceneLook.
    /// </summary>
    public void OnTurnLeftButtonClicked()
    {
        if (disabledUI) return;
        searchSound.Play();
        string str = directionName.Substring(1, 1);

        if (str == "N")
        {
            str = "W";
        }
        else if (str == "W")
        {
            str = "S";
        }
        else if (str == "S")
        {
            str = "E";
        }
        else if (str == "E")
        {
            str = "N";
        }

        if (treeGrow == 2 || treeGrow == 4) treeGrow++;

        sceneLook = false;
        directionName = directionName.Substring(0, 1) + str;

        SetScene();
    }


    /// <summary>
    /// Does one of two things. In item view it only closes the item view and keeps the close-up or
    /// room underneath. Otherwise it pops one close-up level off the back stack, abandons
    /// half-entered sequences, and may retire spent items, each followed by a redraw.
    /// </summary>
    public void OnGoBackButtonClicked()
    {
        if (disabledUI) return;

        if (itemMode)
        {
            itemMode = false;
            hotItemName = currentItemName = "BLANK";

            // Resetting nowPhoto makes the next camera view open on the camera image itself rather
            // than on the last photo shown.
            nowPhoto = 0;

            itemLook = itemLook2 = false;
            ClearSelectedItemBox();
        }
        else
        {
            // Pops the back stack. For example, stock "LOCK1", "BLANK", "BLANK", "BLANK" makes
            // sceneName "LOCK1" and leaves the stock all "BLANK". A second back press then returns
            // to the room view.
            sceneName = sceneStock1;
            sceneStock1 = sceneStock2;
            sceneStock2 = sceneStock3;
            sceneStock3 = sceneStock4;
            sceneStock4 = "BLANK";

            sceneLook = sceneLook2 = false;
            // Leaving a close-up restarts every counter-driven puzzle. The frame and box sequences
            // drop to 0 and all four lock dials return to 0.
            gimmickTrigger = gimmickTrigger2 = 0;
            num1 = num2 = num3 = num4 = 0;

            sceneLook = false;
            // Leaving a close-up also retires items whose use is over. After the ladder exists and
            // the barrel is open, the hammer is disposed. After the plant has been watered and the
            // box opened, the cup is disposed. Only one of the two runs per tap. The status check
            // against DISPOSED keeps each from repeating.
            if (GetItemStatus("LADDER") != ORIGIN && barrelOpen && GetItemStatus("HAMMER") != DISPOSED)
            {
                SetItemStatus("HAMMER", DISPOSED, true);
                SaveData();
            }
            else if (treeGrow >= 2 && !boxLock && GetItemStatus("CUP") != DISPOSED)
            {
                SetItemStatus("CUP", DISPOSED, true);
                SaveData();
            }
        }
        // Plays on every back press in both branches, before the redraw.
        searchSound.Play();
        SetScene();
    }

    /// <summary>
    /// Rebuilds the whole picture from state. It clears all layers, picks paths for item view, room
    /// view or close-up, and adds the "ROOM1/" or "CLOSEUP1/" prefix. It then starts any pending
    /// fade, loads the sprites, plays a pending pickup sound, and refreshes the navigation buttons
    /// and item bar. Nearly every state change in this class ends by calling it.
    /// </summary>
    public void SetScene()
    {
        // Indexes 0–11 clear the twelve layers. Index 12 falls to ClearSceneImage's default case
        // and changes nothing.
        for (int i = 0; i <= 12; i++)
        {
            ClearSceneImage(i);
        }

        baseStr = ol1Str = ol2Str = ol3Str = ol4Str = ol5Str = ol6Str = ol7Str = ol8Str = ol9Str = ol10Str = ol11Str = "BLANK";

        if (itemMode)
        {
            // Item-view paths are used as written here and get no folder prefix. The photo entries
            // below already hold full paths, because they were copied from prefixed strings.
            ol1Str = "ITEM/" + currentItemName;

            if (currentItemName == "CAMERA")
            {
                // nowPhoto 0 leaves only the camera image on overlay 1. Values 1–5 replace every
                // layer with that stored photo and put the frame on overlay 11, which photos never
                // occupy because only indexes 0–10 are stored.
                switch (nowPhoto)
                {
                    case 1:
                        // Slot 1 is the only one that can be reached while empty, since
                        // CheckAction always moves nowPhoto from 0 to 1. An empty first slot is
                        // drawn as a black picture with its "BLANK" overlays left empty.
                        if (photo1[0] == "BLANK")
                        {
                            baseStr = "ITEM/PHOTOBLACK";
                        }
                        else
                        {
                            baseStr = photo1[0];
                        }
                        ol1Str = photo1[1];
                        ol2Str = photo1[2];
                        ol3Str = photo1[3];
                        ol4Str = photo1[4];
                        ol5Str = photo1[5];
                        ol6Str = photo1[6];
                        ol7Str = photo1[7];
                        ol8Str = photo1[8];
                        ol9Str = photo1[9];
                        ol10Str = photo1[10];
                        ol11Str = "ITEM/PHOTOFRAME";
                        break;
                    case 2:
                        baseStr = photo2[0];
                        ol1Str = photo2[1];
                        ol2Str = photo2[2];
                        ol3Str = photo2[3];
                        ol4Str = photo2[4];
                        ol5Str = photo2[5];
                        ol6Str = photo2[6];
                        ol7Str = photo2[7];
                        ol8Str = photo2[8];
                        ol9Str = photo2[9];
                        ol10Str = photo2[10];
                        ol11Str = "ITEM/PHOTOFRAME";
                        break;
                    case 3:
                        baseStr = photo3[0];
                        ol1Str = photo3[1];
                        ol2Str = photo3[2];
                        ol3Str = photo3[3];
                        ol4Str = photo3[4];
                        ol5Str = photo3[5];
                        ol6Str = photo3[6];
                        ol7Str = photo3[7];
                        ol8Str = photo3[8];
                        ol9Str = photo3[9];
                        ol10Str = photo3[10];
                        ol11Str = "ITEM/PHOTOFRAME";
                        break;
                    case 4:
                        baseStr = photo4[0];
                        ol1Str = photo4[1];
                        ol2Str = photo4[2];
                        ol3Str = photo4[3];
                        ol4Str = photo4[4];
                        ol5Str = photo4[5];
                        ol6Str = photo4[6];
                        ol7Str = photo4[7];
                        ol8Str = photo4[8];
                        ol9Str = photo4[9];
                        ol10Str = photo4[10];
                        ol11Str = "ITEM/PHOTOFRAME";
                        break;
                    case 5:
                        baseStr = photo5[0];
                        ol1Str = photo5[1];
                        ol2Str = photo5[2];
                        ol3Str = photo5[3];
                        ol4Str = photo5[4];
                        ol5Str = photo5[5];
                        ol6Str = photo5[6];
                        ol7Str = photo5[7];
                        ol8Str = photo5[8];
                        ol9Str = photo5[9];
                        ol10Str = photo5[10];
                        ol11Str = "ITEM/PHOTOFRAME";
                        break;
                    default:
                        break;
                }
            }

            if (currentItemName == "CUP" && itemLook)
            {
                ol1Str = "Item/CUP2";
            }

        }

        else if (sceneName == "BLANK")
        {
            // Room view. The base defaults to the direction name, for example "1E", and the checks
            // below swap in a variant for the current flags, chair position or item statuses.
            // Overlays show pickable objects while they are still at ORIGIN.
            baseStr = directionName;

            // Once the wall is broken, only the barrel decides the 1N image. Before that, chair
            // positions 0 and 4 draw the chair against this wall, and any other position leaves
            // the plain "1N" base.
            if (directionName == "1N")
            {
                if (wallBroken)
                {
                    if (barrelOpen)
                    {
                        baseStr = "1N_BARRELOPEN";
                    }
                    else
                    {
                        baseStr = "1N_OPEN";
                    }
                }
                else
                {
                    if (chairPosition == 0)
                    {
                        baseStr = "1N_CHAIR1";
                    }
                    else if (chairPosition == 4)
                    {
                        baseStr = "1N_CHAIR2_1";
                    }
                }
            }
            else if (directionName == "1E")
            {
                if (wallBroken)
                {
                    baseStr = "1E_FRAME";
                    // The fallen-pillar overlay stays until PILLARS leaves ORIGIN, whether it was
                    // picked up at 1S or disposed straight into WOODS_PILLARS there.
                    if (GetItemStatus("PILLARS") == ORIGIN)
                    {
                        ol1Str = "1E_FALLENPILLAR";
                    }
                    // After RedkeyAnime sets redkeyGimmick, the fallen key is part of the base
                    // image until REDKEY is picked up. It replaces the frame image but keeps any
                    // pillar overlay.
                    if (redkeyGimmick && GetItemStatus("REDKEY") == ORIGIN)
                    {
                        baseStr = "1E_KEY5";
                    }
                }
                else
                {
                    if (chairPosition == 1)
                    {
                        baseStr = "1E_CHAIR";
                    }
                }
            }
            else if (directionName == "1S")
            {
                if (wallBroken)
                {
                    // While the fallen pillar still lies here, no door stage is drawn. CheckAction
                    // likewise tests the pillar rectangle before the door rectangle in this view.
                    if (GetItemStatus("PILLARS") == ORIGIN)
                    {
                        baseStr = "1S_FALLENPILLAR";
                    }
                    else
                    {
                        // One image per door stage. For example, escapeDoorOpen 2 draws
                        // "ROOM1/1S_OPEN2", and any value outside 0–4 leaves the base as "1S".
                        switch (escapeDoorOpen)
                        {
                            case 0:
                                baseStr = "1S";
                                break;
                            case 1:
                                baseStr = "1S_OPEN1";
                                break;
                            case 2:
                                baseStr = "1S_OPEN2";
                                break;
                            case 3:
                                baseStr = "1S_OPEN3";
                                break;
                            case 4:
                                baseStr = "1S_OPEN4";
                                break;
                            default:
                                break;
                        }
                    }

                }
                else
                {
                    baseStr = "1S_PILLAR";
                    if (chairPosition == 2)
                    {
                        baseStr = "1S_CHAIR";
                    }
                }
            }
            else if (directionName == "1W")
            {
                if (wallBroken)
                {
                    baseStr = "1W_FRAME";

                    // The seed and pillar overlays use separate layers, so both can show at once.
                    // The key base image replaces the frame but not these overlays.
                    if (GetItemStatus("SEED") == ORIGIN)
                    {
                        ol1Str = "1W_FRAME_SEED";
                    }
                    if (GetItemStatus("PILLARS") == ORIGIN)
                    {
                        ol2Str = "1W_FALLENPILLAR";
                    }
                    if (keyGimmick && GetItemStatus("ORANGEKEY") == ORIGIN)
                    {
                        baseStr = "1W_KEY5";
                    }
                }
                else
                {
                    if (chairPosition == 3)
                    {
                        baseStr = "1W_CHAIR";
                    }
                }
            }






            // Room-2 directions form a separate chain from room 1, but directionName can match
            // only one of them. The second digit of the name decides which chain applies.
            if (directionName == "2N")
            {
                if (barrelOpen)
                {
                    baseStr = "2N_BARRELOPEN";
                }
            }
            else if (directionName == "2E")
            {
                // Once the ladder is placed at the tree, a single picture replaces the chair and
                // the tree overlay.
                if (GetItemStatus("LADDER") == DISPOSED)
                {
                    baseStr = "2E_LADDER";
                }
                else
                {
                    // The chair is drawn here only at position 5. A broken chair is drawn until
                    // WOODS is taken from it, after which the plain 2E base shows.
                    if (chairPosition == 5)
                    {
                        if (chairBroken)
                        {
                            if (GetItemStatus("WOODS") == ORIGIN)
                            {
                                baseStr = "2E_BROKENCHAIR";
                            }
                        }
                        else
                        {
                            baseStr = "2E_CHAIR";
                        }
                    }
                    if (treeGrow >= 5)
                    {
                        ol2Str = "2E_TREE";
                    }
                }
            }
            else if (directionName == "2S")
            {
                // The door seen from the room-2 side follows the same stages as 1S. The camera and
                // pillar overlays appear only while the door is still shut (stage 0).
                switch (escapeDoorOpen)
                {
                    case 0:

                        if (chairBroken)
                        {
                            if (GetItemStatus("WOODS") == ORIGIN)
                            {
                                baseStr = "2S_BROKENCHAIR";
                            }
                            else
                            {
                                baseStr = "2S";
                            }
                        }
                        else
                        {
                            baseStr = "2S_CHAIR";
                        }

                        if (GetItemStatus("CAMERA") == ORIGIN)
                        {
                            ol1Str = "2S_CAMERA";
                        }
                        if (GetItemStatus("PILLARS") == ORIGIN)
                        {
                            ol2Str = "2S_FALLENPILLAR";
                        }
                        break;
                    case 1:
                        baseStr = "2S_OPEN1";
                        break;
                    case 2:
                        baseStr = "2S_OPEN2";
                        break;
                    case 3:
                        baseStr = "2S_OPEN3";
                        break;
                    case 4:
                        baseStr = "2S_OPEN4";
                        break;
                    default:
                        break;
                }
            }
            else if (directionName == "2W")
            {
                // A shape that is DISPOSED sits in the box slot, so it is overlaid on the box
                // visible from this side. The overlays are drawn whatever the cup state.
                if (GetItemStatus("CIR") == DISPOSED) ol2Str = "2W_CIR";
                if (GetItemStatus("SQU") == DISPOSED) ol3Str = "2W_SQU";
                if (GetItemStatus("TRI") == DISPOSED) ol4Str = "2W_TRI";
                // After the cup falls, the image depends on whether CUP is still on the floor
                // (ORIGIN) or has been picked up, which leaves the spilled water.
                if (fallingCup)
                {
                    if (GetItemStatus("CUP") == ORIGIN)
                    {
                        baseStr = "2W_FALLINGCUP";
                    }
                    else
                    {
                        baseStr = "2W_WATER";
                    }
                }
            }



            // Only real paths get the folder prefix. "BLANK" stays bare so the load step below
            // still recognises and skips it.
            if (baseStr != "BLANK") baseStr = "ROOM1/" + baseStr;
            if (ol1Str != "BLANK") ol1Str = "ROOM1/" + ol1Str;
            if (ol2Str != "BLANK") ol2Str = "ROOM1/" + ol2Str;
            if (ol3Str != "BLANK") ol3Str = "ROOM1/" + ol3Str;
            if (ol4Str != "BLANK") ol4Str = "ROOM1/" + ol4Str;
            if (ol5Str != "BLANK") ol5Str = "ROOM1/" + ol5Str;
            if (ol6Str != "BLANK") ol6Str = "ROOM1/" + ol6Str;
            if (ol7Str != "BLANK") ol7Str = "ROOM1/" + ol7Str;
            if (ol8Str != "BLANK") ol8Str = "ROOM1/" + ol8Str;
            if (ol9Str != "BLANK") ol9Str = "ROOM1/" + ol9Str;
            if (ol10Str != "BLANK") ol10Str = "ROOM1/" + ol10Str;
            if (ol11Str != "BLANK") ol11Str = "ROOM1/" + ol11Str;
        }
        else
        {
            // Close-up view. The base defaults to the close-up name, for example "CABINET"
            // becoming "CLOSEUP1/CABINET", and the checks below pick variants that reflect
            // progress.
            baseStr = sceneName;

            // The Japanese-language image is chosen from japanMode, which LoadData reads from the
            // JAPANMODE key.
            if (sceneName == "BIRD_O")
            {
                if (japanMode)
                {
                    baseStr = "BIRD_O_J";
                }
            }

            if (sceneName == "WALLNUMBER")
            {
                if (wallBroken)
                {
                    if (barrelOpen)
                    {
                        baseStr = "WALLNUMBER_OPEN_BARRELOPEN";
                    }
                    else
                    {
                        baseStr = "WALLNUMBER_OPEN";
                    }
                }
            }

            if (sceneName == "UPPERTREE")
            {
                if (GetItemStatus("LADDER") == DISPOSED)
                {
                    baseStr = "UPPERTREE_LADDER";
                }
            }

            if (sceneName == "CAMERAFLOOR")
            {
                if (GetItemStatus("CAMERA") == ORIGIN)
                {
                    baseStr = "CAMERAFLOOR_CAMERA";
                }
            }

            if (sceneName == "CHAIR")
            {
                if (chairBroken)
                {
                    if (GetItemStatus("WOODS") == ORIGIN)
                    {
                        baseStr = "CHAIR_BROKEN";
                    }
                    else
                    {
                        baseStr = "CHAIR_NO";
                    }
                }
                else
                {
                    baseStr = "CHAIR";
                }
            }

            // Opened, the box shows the nail until NAIL leaves ORIGIN. Closed, it overlays each
            // shape that has been placed.
            if (sceneName == "BROWNBOX")
            {
                if (sceneLook)
                {
                    if (GetItemStatus("NAIL") == ORIGIN)
                    {
                        baseStr = "BROWNBOX_OPEN_NAIL";
                    }
                    else
                    {
                        baseStr = "BROWNBOX_OPEN";
                    }
                }
                else
                {
                    if (GetItemStatus("CIR") == DISPOSED) ol1Str = "BROWNBOX_CIR";
                    if (GetItemStatus("TRI") == DISPOSED) ol2Str = "BROWNBOX_TRI";
                    if (GetItemStatus("SQU") == DISPOSED) ol3Str = "BROWNBOX_SQU";
                }
            }

            if (sceneName == "DESK")
            {
                if (fallingCup)
                {
                    if (GetItemStatus("CUP") == ORIGIN)
                    {
                        baseStr = "DESK_FALLINGCUP";
                    }
                    else
                    {
                        baseStr = "DESK_WATER";
                    }
                    if (GetItemStatus("CIR") == ORIGIN) ol1Str = "DESK_CIR";
                }
            }

            if (sceneName == "BARREL")
            {
                if (barrelOpen)
                {
                    baseStr = "BARREL_OPEN";
                }
            }

            // Stage-to-image mapping. For example, treeGrow 3 or 4 shows leaves, with TRI drawn on
            // them only while TRI is still at ORIGIN; a value above 5 keeps the base "POT".
            if (sceneName == "POT")
            {
                switch (treeGrow)
                {
                    case 0:
                        baseStr = "POT";
                        break;
                    case 1:
                    case 2:
                        baseStr = "POT_SEED";
                        break;
                    case 3:
                    case 4:
                        if (GetItemStatus("TRI") == ORIGIN)
                        {
                            baseStr = "POT_LEAF_TRI";
                        }
                        else
                        {
                            baseStr = "POT_LEAF";
                        }
                        break;
                    case 5:
                        baseStr = "POT_TREE";
                        break;
                    default:
                        break;

                }

            }

            if (sceneName == "BIRD_R")
            {
                if (sceneLook)
                {
                    baseStr = "BIRD_R_CUP";
                }
            }

            if (sceneName == "REDKEYFLOOR")
            {
                if (GetItemStatus("REDKEY") == ORIGIN) baseStr = "REDKEYFLOOR_KEY";
            }
            if (sceneName == "KEYFLOOR")
            {
                if (GetItemStatus("ORANGEKEY") == ORIGIN) baseStr = "KEYFLOOR_KEY";
            }

            if (sceneName == "FLOOR")
            {
                if (GetItemStatus("SEED") == ORIGIN) baseStr = "FLOOR_SEED";
            }

            // The three open drawers share one empty image and differ only in which item is drawn
            // while it is still at ORIGIN.
            if (sceneName == "DRAWEROPEN1")
            {
                baseStr = "DRAWEROPEN";
                if (GetItemStatus("SQU") == ORIGIN)
                {
                    baseStr = "DRAWEROPEN_SQU";
                }
            }

            if (sceneName == "DRAWEROPEN2")
            {
                baseStr = "DRAWEROPEN";
                if (GetItemStatus("STICK") == ORIGIN)
                {
                    baseStr = "DRAWEROPEN_STICK";
                }
            }
            if (sceneName == "DRAWEROPEN3")
            {
                baseStr = "DRAWEROPEN";
                if (GetItemStatus("HEAD") == ORIGIN)
                {
                    baseStr = "DRAWEROPEN_HEAD";
                }
            }

            // Each dial digit selects its own overlay. For example, num1 = 7 loads
            // "CLOSEUP1/NUM1_7". LOCK3 uses DOT images, whose digits CheckAction keeps in 0–2.
            if (sceneName == "LOCK1")
            {
                baseStr = "LOCK";
                ol1Str = "NUM1_" + num1;
                ol2Str = "NUM2_" + num2;
                ol3Str = "NUM3_" + num3;
                ol4Str = "NUM4_" + num4;
            }
            if (sceneName == "LOCK2")
            {
                baseStr = "LOCK";
                ol1Str = "NUM1_" + num1;
                ol2Str = "NUM2_" + num2;
                ol3Str = "NUM3_" + num3;
                ol4Str = "NUM4_" + num4;
            }
            if (sceneName == "LOCK3")
            {
                baseStr = "LOCK";
                ol1Str = "DOT1_" + num1;
                ol2Str = "DOT2_" + num2;
                ol3Str = "DOT3_" + num3;
                ol4Str = "DOT4_" + num4;
            }

            if (baseStr != "BLANK") baseStr = "CLOSEUP1/" + baseStr;
            if (ol1Str != "BLANK") ol1Str = "CLOSEUP1/" + ol1Str;
            if (ol2Str != "BLANK") ol2Str = "CLOSEUP1/" + ol2Str;
            if (ol3Str != "BLANK") ol3Str = "CLOSEUP1/" + ol3Str;
            if (ol4Str != "BLANK") ol4Str = "CLOSEUP1/" + ol4Str;
            if (ol5Str != "BLANK") ol5Str = "CLOSEUP1/" + ol5Str;
            if (ol6Str != "BLANK") ol6Str = "CLOSEUP1/" + ol6Str;
            if (ol7Str != "BLANK") ol7Str = "CLOSEUP1/" + ol7Str;
            if (ol8Str != "BLANK") ol8Str = "CLOSEUP1/" + ol8Str;
            if (ol9Str != "BLANK") ol9Str = "CLOSEUP1/" + ol9Str;
            if (ol10Str != "BLANK") ol10Str = "CLOSEUP1/" + ol10Str;
            if (ol11Str != "BLANK") ol11Str = "CLOSEUP1/" + ol11Str;
        }

        // entryFlag wins over fadeFlag. With neither set, the fade sprite is removed, so the white
        // sheet left by a flash or fade disappears on the next redraw.
        if (entryFlag)
        {
            StartCoroutine(FadeIn(1, 2, false));
        }
        else if (fadeFlag)
        {
            StartCoroutine(FadeIn(0.8f, 0.5f, true));
        }
        else
        {
            fadingSprite.sprite = null;
        }


        // Sprites are reloaded by path on every redraw. Resources.Load returns null for a path
        // with no matching resource, which leaves that layer empty instead of failing.
        if (baseStr != "BLANK") SetSceneImage(baseStr, 0);
        if (ol1Str != "BLANK") SetSceneImage(ol1Str, 1);
        if (ol2Str != "BLANK") SetSceneImage(ol2Str, 2);
        if (ol3Str != "BLANK") SetSceneImage(ol3Str, 3);
        if (ol4Str != "BLANK") SetSceneImage(ol4Str, 4);
        if (ol5Str != "BLANK") SetSceneImage(ol5Str, 5);
        if (ol6Str != "BLANK") SetSceneImage(ol6Str, 6);
        if (ol7Str != "BLANK") SetSceneImage(ol7Str, 7);
        if (ol8Str != "BLANK") SetSceneImage(ol8Str, 8);
        if (ol9Str != "BLANK") SetSceneImage(ol9Str, 9);
        if (ol10Str != "BLANK") SetSceneImage(ol10Str, 10);
        if (ol11Str != "BLANK") SetSceneImage(ol11Str, 11);

        // gotItem is set by GotItemProcedure and consumed by the redraw inside SetItemStatus, so
        // the pickup sound plays once per pickup even though more redraws follow.
        if (gotItem)
        {
            getItemSound.Play();
            gotItem = false;
        }

        // The navigation and item bar are refreshed after the layers. UnloadUnusedAssets then
        // releases sprites that no layer references any more.
        ChangeDirectionButton();
        DisplayItems();
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Handles one tap. It checks item view first, then a camera shot, then room directions, then
    /// close-ups. Branches that redraw for themselves or start a coroutine return early. The rest
    /// fall through to the closing search sound and SetScene, which is how a plain change of
    /// sceneName becomes visible.
    /// </summary>
    public void CheckAction()
    {
        if (itemMode)
        {
            if (currentItemName == "CAMERA")
            {
                // Steps through the photo pages, skipping empty ones. With only two photos stored,
                // taps go 0 → 1 → 2 → 3, and 3 finds photo3 blank and falls back to 0, the camera
                // itself. Past 5, the default case wraps to 0.
                if (CheckTouchPos(allPos))
                {
                    nowPhoto++;
                    switch (nowPhoto)
                    {
                        case 0:
                            break;
                        case 1:
                            break;
                        case 2:
                            if (photo2[0] == "BLANK")
                            {
                                nowPhoto = 0;
                            }
                            break;
                        case 3:
                            if (photo3[0] == "BLANK")
                            {
                                nowPhoto = 0;
                            }
                            break;
                        case 4:
                            if (photo4[0] == "BLANK")
                            {
                                nowPhoto = 0;
                            }
                            break;
                        case 5:
                            if (photo5[0] == "BLANK")
                            {
                                nowPhoto = 0;
                            }
                            break;
                        default:
                            nowPhoto = 0;
                            break;
                    }
                }
            }

            // Any tap on the picture toggles the second CUP image. The toggle doesn't depend on
            // what is selected in the bar.
            if (currentItemName == "CUP")
            {
                if (CheckTouchPos(allPos))
                {
                    if (itemLook == true)
                    {
                        itemLook = false;
                    }
                    else
                    {
                        itemLook = true;
                    }
                }
            }

            // The order doesn't matter: view STICK while HEAD is selected in the bar, or the
            // reverse. Both halves are disposed and HAMMER is granted and opened in item view.
            if (currentItemName == "STICK")
            {
                if (CheckTouchPos(allPos) && hotItemName == "HEAD")
                {
                    SetItemStatus("HEAD", DISPOSED, true);
                    SetItemStatus("STICK", DISPOSED, true);
                    GotItemProcedure("HAMMER", true);
                    return;
                }
            }
            if (currentItemName == "HEAD")
            {
                if (CheckTouchPos(allPos) && hotItemName == "STICK")
                {
                    SetItemStatus("HEAD", DISPOSED, true);
                    SetItemStatus("STICK", DISPOSED, true);
                    GotItemProcedure("HAMMER", true);
                    return;
                }
            }

            if (currentItemName == "WOODS_PILLARS")
            {
                // The ladder needs the hammer and the nail both owned, plus one of them
                // in hand while WOODS_PILLARS is being viewed.
                if (CheckTouchPos(allPos) && GetItemStatus("HAMMER") == OWNED && GetItemStatus("NAIL") == OWNED)
                {
                    if (hotItemName == "HAMMER" || hotItemName == "NAIL")
                    {
                        SetItemStatus("HAMMER", DISPOSED, true);
                        SetItemStatus("NAIL", DISPOSED, true);
                        SetItemStatus("WOODS_PILLARS", DISPOSED, true);
                        hammerSound.Play();
                        GotItemProcedure("LADDER", false);
                        return;
                    }
                }
            }

        }
        else
        {
            // With the camera selected outside item view, a tap in the shot area takes a photo
            // instead of interacting. The return skips the closing redraw, so CameraFlashAnime
            // captures the layers as they are now on screen.
            if (hotItemName == "CAMERA")
            {
                if (CheckTouchPos(cameraShotPos))
                {
                    StartCoroutine(CameraFlashAnime());
                    return;
                }
            }

            if (sceneName == "BLANK")
            {
                if (directionName == "1N")
                {
                    if (CheckTouchPos(birdOPos))
                    {
                        sceneName = "BIRD_O";
                    }
                    // After the wall is broken, the wall number opens only while drawer1Lock is
                    // still set, and the centre leads through to 2N. That move redraws and
                    // returns, so the room-2 checks below don't also see the new direction in the
                    // same tap.
                    if (wallBroken)
                    {
                        if (CheckTouchPos(wordPos) && drawer1Lock)
                        {
                            sceneName = "WALLNUMBER";
                        }
                        else if (CheckTouchPos(centerPos))
                        {
                            directionName = "2N";
                            searchSound.Play();
                            SetScene();
                            return;
                        }
                    }
                    else
                    {
                        // Before the break, the wall number always opens. The centre moves the
                        // chair from 0 to 1, and the chair spot at position 4 starts BreakAnime
                        // after setting 5 and saving.
                        if (CheckTouchPos(wordPos))
                        {
                            sceneName = "WALLNUMBER";
                        }
                        else if (CheckTouchPos(centerPos))
                        {
                            if (chairPosition == 0)
                            {
                                chairPosition++;
                                moveSound.Play();
                            }
                        }
                        else if (CheckTouchPos(chairNPos))
                        {
                            if (chairPosition == 4)
                            {
                                chairPosition++;
                                StartCoroutine(BreakAnime());
                                SaveData();
                                return;
                            }
                        }
                    }
                }
                else if (directionName == "1E")
                {
                    // With the wall broken, the red key can be picked up once it has fallen.
                    // Otherwise, the two frames feed the gimmickTrigger sequence shared with the
                    // 1W frames and flash their lit image for 0.3 seconds.
                    if (wallBroken)
                    {
                        if (CheckTouchPos(redkeyPos) && redkeyGimmick && GetItemStatus("REDKEY") == ORIGIN)
                        {
                            sceneName = "REDKEYFLOOR";
                        }
                        else
                        {
                            if (CheckTouchPos(frameLeftPos))
                            {
                                StartCoroutine(MomentAnime("ROOM1/1E_FRAMEON_R", 0.3f));
                                shelfOpenSound.Play();

                                // Before the orange key is used, this frame always restarts the
                                // sequence at 1. After it is used, it drops the red key only when
                                // the 1W right frame has just brought the counter to 2; any other
                                // state resets the counter to 0.
                                if (GetItemStatus("ORANGEKEY") == DISPOSED)
                                {
                                    if (gimmickTrigger == 2 && !redkeyGimmick)
                                    {
                                        StartCoroutine(RedkeyAnime());
                                    }
                                    else
                                    {
                                        gimmickTrigger = 0;
                                    }
                                }
                                else
                                {
                                    gimmickTrigger = 1;
                                }
                                return;
                            }
                            else if (CheckTouchPos(frameRightPos))
                            {
                                StartCoroutine(MomentAnime("ROOM1/1E_FRAMEON_Y", 0.3f));
                                shelfOpenSound.Play();
                                // Before the orange key is used, this frame advances 1→2 and 2→3
                                // and resets anything else. After the key is used, it always
                                // resets, so the second sequence never involves it.
                                if (GetItemStatus("ORANGEKEY") == DISPOSED)
                                {
                                    gimmickTrigger = 0;
                                }
                                else if (gimmickTrigger == 1)
                                {
                                    gimmickTrigger = 2;
                                }
                                else if (gimmickTrigger == 2)
                                {
                                    gimmickTrigger = 3;
                                }
                                else
                                {
                                    gimmickTrigger = 0;
                                }

                                return;
                            }
                        }
                    }
                    else if (CheckTouchPos(chairEPos))
                    {
                        if (chairPosition == 1)
                        {
                            chairPosition++;
                            moveSound.Play();
                        }
                    }

                }
                else if (directionName == "1S")
                {
                    if (wallBroken)
                    {
                        // The pillar tap is tested first. If WOODS is already owned, the two
                        // become WOODS_PILLARS at once; otherwise PILLARS is taken on its own.
                        // Either way the item view opens.
                        if (CheckTouchPos(fallenPillarPos) && GetItemStatus("PILLARS") == ORIGIN)
                        {
                            if (GetItemStatus("WOODS") == OWNED)
                            {
                                SetItemStatus("PILLARS", DISPOSED, true);
                                SetItemStatus("WOODS", DISPOSED, true);
                                GotItemProcedure("WOODS_PILLARS", true);
                                return;
                            }
                            else
                            {
                                GotItemProcedure("PILLARS", true);
                                return;
                            }
                        }
                        else if (CheckTouchPos(centerPos))
                        {
                            // Door stages. A stage that needs a key plays the locked sound unless
                            // the right key is selected. Stages 1 and 2 advance on any tap, and
                            // stage 4 starts the ending.
                            switch (escapeDoorOpen)
                            {
                                case 0:
                                    if (hotItemName == "ORANGEKEY")
                                    {
                                        StartCoroutine(EscapeDoorAnime());
                                        return;
                                    }
                                    else
                                    {
                                        lockedDoorSound.Play();
                                    }
                                    break;

                                case 1:
                                    escapeDoorOpen++;
                                    unlockSound.Play();
                                    SetScene();
                                    SaveData();
                                    return;
                                case 2:
                                    escapeDoorOpen++;
                                    unlockSound.Play();
                                    SetScene();
                                    SaveData();
                                    return;
                                case 3:
                                    if (hotItemName == "REDKEY")
                                    {
                                        StartCoroutine(EscapeDoorAnime());
                                        return;
                                    }
                                    else
                                    {
                                        lockedDoorSound.Play();
                                    }
                                    break;
                                case 4:
                                    searchSound.Play();
                                    StartCoroutine(EndAnime());
                                    return;
                                default:
                                    break;
                            }
                        }
                    }
                    else if (CheckTouchPos(centerPos))
                    {
                        // Before the wall is broken, the door only answers with the locked sound,
                        // and only at stage 0. Taps at other stages fall through to the chair
                        // check below.
                        switch (escapeDoorOpen)
                        {
                            case 0:
                                lockedDoorSound.Play();
                                return;


                        }
                    }
                    else if (CheckTouchPos(chairSPos))
                    {
                        if (chairPosition == 2)
                        {
                            chairPosition++;
                            moveSound.Play();
                        }
                    }

                }
                else if (directionName == "1W")
                {
                    if (wallBroken)
                    {
                        // The checks run in a fixed order: floor seed, fallen orange key, then the
                        // frames. A tap matching an earlier rectangle never reaches the frame
                        // sequence.
                        if (CheckTouchPos(floorPos) && GetItemStatus("SEED") == ORIGIN)
                        {
                            sceneName = "FLOOR";
                        }
                        else if (CheckTouchPos(orangekeyPos) && keyGimmick && GetItemStatus("ORANGEKEY") == ORIGIN)
                        {
                            sceneName = "KEYFLOOR";
                        }
                        else
                        {
                            // Before the orange key is used, this frame moves the counter from 4
                            // to 5 and resets it otherwise. After the key is used, it always
                            // resets.
                            if (CheckTouchPos(frameLeftPos))
                            {
                                StartCoroutine(MomentAnime("ROOM1/1W_FRAMEON_P", 0.3f));
                                shelfOpenSound.Play();

                                if (GetItemStatus("ORANGEKEY") == DISPOSED)
                                {
                                    gimmickTrigger = 0;
                                }
                                else if (gimmickTrigger == 4)
                                {
                                    gimmickTrigger = 5;
                                }
                                else
                                {
                                    gimmickTrigger = 0;
                                }
                                return;
                            }
                            else if (CheckTouchPos(frameRightPos))
                            {
                                // Before the orange key is used, this frame advances 3→4 and drops
                                // the orange key from 5, but only if frameGimmick is set and
                                // keyGimmick is not; otherwise it resets. Combined with the 1E
                                // frames the order is 1E left, 1E right, 1E right, 1W right, 1W
                                // left, 1W right.
                                StartCoroutine(MomentAnime("ROOM1/1W_FRAMEON_O", 0.3f));
                                shelfOpenSound.Play();

                                // Once ORANGEKEY is DISPOSED (used on the door), the frames run a
                                // second, shorter sequence. 1W right sets 1 (and stays at 2 if
                                // repeated), and 1E left at 2 drops the red key.
                                if (GetItemStatus("ORANGEKEY") == DISPOSED)
                                {
                                    if (gimmickTrigger == 1 || gimmickTrigger == 2)
                                    {
                                        gimmickTrigger = 2;
                                    }
                                    else
                                    {
                                        gimmickTrigger = 1;
                                    }
                                }
                                else if (gimmickTrigger == 3)
                                {
                                    gimmickTrigger = 4;
                                }
                                else if (gimmickTrigger == 5 && !keyGimmick && frameGimmick)
                                {
                                    StartCoroutine(KeyAnime());
                                }
                                else
                                {
                                    gimmickTrigger = 0;
                                }

                                return;
                            }
                        }
                    }
                    else if (CheckTouchPos(chairWPos))
                    {
                        if (chairPosition == 3)
                        {
                            chairPosition++;
                            moveSound.Play();
                        }
                    }
                }
                // This is a separate if, not part of the room-1 chain, so a room-1 tap that
                // doesn't return also runs through these checks. Only one direction can match,
                // though.
                if (directionName == "2N")
                {
                    if (CheckTouchPos(centerPos))
                    {
                        sceneName = "BARREL";
                    }
                }
                else if (directionName == "2E")
                {
                    // treePos overlaps the pot and upper-tree rectangles. Only a ladder placed at
                    // a full tree (treeGrow ≥ 5) returns here; any other tap in that area
                    // continues to the pot, chair or upper-tree checks below.
                    if (CheckTouchPos(treePos))
                    {
                        if (hotItemName == "LADDER")
                        {
                            if (treeGrow >= 5)
                            {
                                SetItemStatus("LADDER", DISPOSED, true);
                                SetItemStatus("CUP", DISPOSED, true);
                                SetItemStatus("CUPWATER", DISPOSED, true);
                                SaveData();
                                sceneChangeSound.Play();
                                SetScene();
                                return;
                            }
                        }
                    }
                    // In 2E the checks run centre (cabinet), pot, chair and upper tree, and the
                    // first match wins.
                    if (CheckTouchPos(centerPos))
                    {
                        sceneName = "CABINET";
                    }
                    else if (CheckTouchPos(potPos))
                    {
                        sceneName = "POT";
                    }
                    else if (CheckTouchPos(chair2Pos))
                    {
                        sceneName = "CHAIR";
                    }
                    else if (CheckTouchPos(upperTreePos))
                    {
                        // Viewing the upper tree always sets upperTreeGimmick. With the ladder
                        // already placed, it also sets frameGimmick, which the 1W frame sequence
                        // needs before it can drop the orange key.
                        sceneName = "UPPERTREE";
                        if (GetItemStatus("LADDER") == DISPOSED)
                        {
                            if (!upperTreeGimmick)
                            {
                                upperTreeGimmick = true;
                                SaveData();
                            }
                            if (!frameGimmick)
                            {
                                frameGimmick = true;
                                SaveData();
                            }
                        }
                        else if (!upperTreeGimmick)
                        {
                            upperTreeGimmick = true;
                            SaveData();
                        }
                    }


                }
                else if (directionName == "2W")
                {
                    // The brown box opens only while NAIL is still at ORIGIN. After the nail is
                    // taken, the box area does nothing.
                    if (CheckTouchPos(deskPos))
                    {
                        sceneName = "DESK";
                    }
                    else if (CheckTouchPos(boxPos) && GetItemStatus("NAIL") == ORIGIN)
                    {
                        sceneName = "BROWNBOX";
                    }
                }
                else if (directionName == "2S")
                {
                    // The floor number opens only while drawer2Lock is set. The centre leads back
                    // to 1S, and the camera on the floor is reachable only until it is picked up.
                    if (CheckTouchPos(floorWordPos) && drawer2Lock)
                    {
                        sceneName = "FLOORNUMBER";
                    }
                    else if (CheckTouchPos(chairPos))
                    {
                        sceneName = "CHAIR";
                    }
                    else if (CheckTouchPos(centerPos))
                    {
                        directionName = "1S";
                        searchSound.Play();
                        SetScene();
                        return;
                    }
                    else if (CheckTouchPos(cameraPos) && GetItemStatus("CAMERA") == ORIGIN)
                    {
                        sceneName = "CAMERAFLOOR";
                    }
                }
            }
            else
            {
                if (sceneName == "BROWNBOX")
                {
                    // While the box is locked, taps on placed shapes form the order SQU, CIR, CIR,
                    // TRI, TRI, SQU. SQU starts the count at 1, each correct CIR or TRI tap
                    // advances it, and a wrong tap resets it to 0. A tap on a shape not yet placed
                    // does nothing.
                    if (boxLock)
                    {
                        if (CheckTouchPos(cirPos))
                        {
                            // Holding the matching shape places it in the slot (DISPOSED). Only
                            // after that does tapping the slot count toward the sequence.
                            if (hotItemName == "CIR")
                            {
                                SetItemStatus("CIR", DISPOSED, true);
                                dropSound.Play();
                                SaveData();
                                SetScene();
                                return;
                            }
                            else
                            {
                                if (GetItemStatus("CIR") == DISPOSED)
                                {
                                    if (gimmickTrigger == 1)
                                    {
                                        gimmickTrigger = 2;
                                    }
                                    else if (gimmickTrigger == 2)
                                    {
                                        gimmickTrigger = 3;
                                    }
                                    else
                                    {
                                        gimmickTrigger = 0;
                                    }
                                    clickSound.Play();
                                    StartCoroutine(MomentAnime("CLOSEUP1/BROWNBOX_CIR_ON", 0.3f));
                                    return;
                                }
                            }
                        }
                        else if (CheckTouchPos(squPos))
                        {
                            if (hotItemName == "SQU")
                            {
                                SetItemStatus("SQU", DISPOSED, true);
                                dropSound.Play();
                                SaveData();
                                SetScene();
                                return;
                            }
                            else
                            {
                                if (GetItemStatus("SQU") == DISPOSED)
                                {
                                    clickSound.Play();
                                    StartCoroutine(MomentAnime("CLOSEUP1/BROWNBOX_SQU_ON", 0.3f));
                                    // The final SQU opens the box only when the count is 5 and
                                    // birdRGimmick is set. Otherwise SQU restarts the count at 1,
                                    // so a mistake can be recovered by starting again from SQU.
                                    if (gimmickTrigger == 5 && birdRGimmick)
                                    {
                                        StartCoroutine(BoxAnime());
                                        return;
                                    }
                                    else
                                    {
                                        gimmickTrigger = 1;
                                        return;
                                    }
                                }
                            }
                        }
                        else if (CheckTouchPos(triPos))
                        {
                            if (hotItemName == "TRI")
                            {
                                SetItemStatus("TRI", DISPOSED, true);
                                dropSound.Play();
                                SaveData();
                                SetScene();
                                return;
                            }
                            else
                            {
                                if (GetItemStatus("TRI") == DISPOSED)
                                {
                                    if (gimmickTrigger == 3)
                                    {
                                        gimmickTrigger = 4;
                                    }
                                    else if (gimmickTrigger == 4)
                                    {
                                        gimmickTrigger = 5;
                                    }
                                    else
                                    {
                                        gimmickTrigger = 0;
                                    }
                                    clickSound.Play();
                                    StartCoroutine(MomentAnime("CLOSEUP1/BROWNBOX_TRI_ON", 0.3f));
                                    return;
                                }
                            }
                        }
                    }
                    else if (CheckTouchPos(allPos))
                    {
                        // Once the box is unlocked, the first tap opens the lid and the next takes
                        // the nail. A tap after that does nothing here.
                        if (sceneLook == true)
                        {
                            if (GetItemStatus("NAIL") == ORIGIN)
                            {
                                GotItemProcedure("NAIL", true);
                                return;
                            }
                        }
                        else
                        {
                            shelfOpenSound.Play();
                            sceneLook = true;
                        }
                    }
                }
                else if (sceneName == "BARREL")
                {
                    // Before the barrel is open, only the hammer acts, breaking it open. After it
                    // is open, CUP is filled into CUPWATER, and CUPWATER is poured back, returning
                    // an empty CUP to the bar.
                    if (CheckTouchPos(potBarrelPos))
                    {
                        if (barrelOpen)
                        {
                            if (hotItemName == "CUP")
                            {
                                SetItemStatus("CUP", DISPOSED, true);
                                GotItemProcedure("CUPWATER", true);
                                return;
                            }
                            else if (hotItemName == "CUPWATER")
                            {
                                // CUP is set to OWNED rather than ORIGIN, so emptying the cup keeps
                                // it in the bar.
                                SetItemStatus("CUPWATER", DISPOSED, true);
                                SetItemStatus("CUP", OWNED, true);
                                waterSound.Play();
                                SetScene();
                                SaveData();
                                return;
                            }
                        }
                        else
                        {
                            if (hotItemName == "HAMMER")
                            {
                                barrelOpen = true;
                                breakSound.Play();
                                SetScene();
                                SaveData();
                                return;
                            }
                        }
                    }
                }
                else if (sceneName == "CAMERAFLOOR")
                {
                    if (CheckTouchPos(allPos))
                    {
                        if (GetItemStatus("CAMERA") == ORIGIN)
                        {
                            GotItemProcedure("CAMERA", true);
                            return;
                        }
                    }
                }
                else if (sceneName == "POT")
                {
                    if (CheckTouchPos(potBarrelPos))
                    {
                        // The water only counts at stage 1. At stage 0, CUPWATER is poured away
                        // and the plant stays at 0. Stages 2 and 4 react to nothing here, because
                        // growth past them happens when turning.
                        switch (treeGrow)
                        {
                            case 0:
                                if (hotItemName == "SEED")
                                {
                                    SetItemStatus("SEED", DISPOSED, true);
                                    treeGrow++;
                                    sceneChangeSound.Play();
                                    SetScene();
                                    SaveData();
                                    return;
                                }
                                else if (hotItemName == "CUPWATER")
                                {
                                    SetItemStatus("CUPWATER", DISPOSED, true);
                                    SetItemStatus("CUP", OWNED, true);
                                    waterSound.Play();
                                    SetScene();
                                    SaveData();
                                    return;
                                }
                                break;
                            case 1:
                                if (hotItemName == "CUPWATER")
                                {
                                    SetItemStatus("CUPWATER", DISPOSED, true);
                                    SetItemStatus("CUP", OWNED, true);
                                    treeGrow++;
                                    waterSound.Play();
                                    SetScene();
                                    SaveData();
                                    return;
                                }
                                break;
                            // At stage 3, a tap picks TRI from the leaves and moves to 4. This
                            // runs GotItemProcedure's save plus a second one.
                            case 3:
                                if (CheckTouchPos(potBarrelPos) && GetItemStatus("TRI") == ORIGIN)
                                {
                                    GotItemProcedure("TRI", true);
                                    treeGrow++;
                                    SaveData();

                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
                else if (sceneName == "BIRD_O")
                {
                    // Tapping the close-up opens the hint prompt. Which hint is offered is decided
                    // in OnTipsButtonClicked from current progress.
                    if (CheckTouchPos(allPos))
                    {
                        OnTipsButtonClicked();
                        return;
                    }
                }
                else if (sceneName == "BIRD_R")
                {
                    // The cup image appears only when CUP is selected; any later tap hides it
                    // again. This sceneLook is cleared when leaving, like the box's.
                    if (CheckTouchPos(allPos))
                    {
                        if (sceneLook == true)
                        {
                            sceneLook = false;
                        }
                        else if (hotItemName == "CUP")
                        {
                            sceneLook = true;
                        }
                    }
                }
                else if (sceneName == "REDKEYFLOOR")
                {
                    if (CheckTouchPos(allPos))
                    {
                        if (GetItemStatus("REDKEY") == ORIGIN)
                        {
                            GotItemProcedure("REDKEY", true);
                            return;
                        }
                    }
                }
                else if (sceneName == "KEYFLOOR")
                {
                    if (CheckTouchPos(allPos))
                    {
                        if (GetItemStatus("ORANGEKEY") == ORIGIN)
                        {
                            GotItemProcedure("ORANGEKEY", true);
                            return;
                        }
                    }
                }
                else if (sceneName == "CHAIR")
                {
                    if (CheckTouchPos(allPos))
                    {
                        // A broken chair gives WOODS. If PILLARS is already owned, the two are
                        // joined into WOODS_PILLARS at once instead.
                        if (chairBroken && GetItemStatus("WOODS") == ORIGIN)
                        {
                            if (GetItemStatus("PILLARS") == OWNED)
                            {
                                SetItemStatus("PILLARS", DISPOSED, true);
                                SetItemStatus("WOODS", DISPOSED, true);
                                GotItemProcedure("WOODS_PILLARS", true);
                                return;
                            }
                            else
                            {
                                GotItemProcedure("WOODS", true);
                                return;
                            }
                        }
                        // The hammer breaks the chair on a tap that doesn't return above. The
                        // hammer stays in the bar, because nothing here changes its status.
                        if (hotItemName == "HAMMER")
                        {
                            chairBroken = true;
                            breakSound.Play();
                            SaveData();
                        }
                    }

                }
                else if (sceneName == "FLOOR")
                {
                    if (CheckTouchPos(centerPos))
                    {
                        if (GetItemStatus("SEED") == ORIGIN)
                        {
                            GotItemProcedure("SEED", true);
                            return;
                        }
                    }
                }
                else if (sceneName == "DESK")
                {
                    // The first cup tap knocks the cup down and the second picks it up. The circle
                    // on the desk can be taken only after the fall.
                    if (CheckTouchPos(cupPos))
                    {
                        if (!fallingCup)
                        {
                            fallingCup = true;
                            sceneChangeSound.Play();
                            SaveData();
                        }
                        else
                        {
                            if (GetItemStatus("CUP") == ORIGIN)
                            {
                                GotItemProcedure("CUP", true);
                                return;
                            }
                        }
                    }
                    else if (CheckTouchPos(deskCirPos))
                    {
                        if (fallingCup)
                        {
                            if (GetItemStatus("CIR") == ORIGIN)
                            {
                                GotItemProcedure("CIR", true);
                                return;
                            }
                        }
                    }
                    else if (CheckTouchPos(underDeskPos))
                    {
                        // Looking under the desk works only after the fall and while drawer3Lock
                        // is set. It records waterGimmick, which LOCK3 requires, and pushes DESK
                        // so going back returns to the desk.
                        if (fallingCup && drawer3Lock)
                        {
                            if (!waterGimmick)
                            {
                                waterGimmick = true;
                                SaveData();
                            }
                            StockScene();
                            sceneName = "WATERDROP";
                        }
                    }
                }
                else if (sceneName == "DRAWEROPEN1")
                {
                    if (CheckTouchPos(drawerOpenPos))
                    {
                        if (GetItemStatus("SQU") == ORIGIN)
                        {
                            GotItemProcedure("SQU", true);
                            return;
                        }
                    }
                }
                else if (sceneName == "DRAWEROPEN2")
                {
                    if (CheckTouchPos(drawerOpenPos))
                    {
                        if (GetItemStatus("STICK") == ORIGIN)
                        {
                            GotItemProcedure("STICK", true);
                            return;
                        }
                    }
                }
                else if (sceneName == "DRAWEROPEN3")
                {
                    if (CheckTouchPos(drawerOpenPos))
                    {
                        if (GetItemStatus("HEAD") == ORIGIN)
                        {
                            GotItemProcedure("HEAD", true);
                            return;
                        }
                    }
                }
                else if (sceneName == "LOCK1")
                {
                    // On the lock, the button tests the dials and the four digit rectangles each
                    // advance one dial.
                    if (CheckTouchPos(buttonPos))
                    {
                        clickSound.Play();
                        StartCoroutine(MomentAnime("CLOSEUP1/LOCK_ON", 0.3f));

                        // The button always flashes. Only the exact digits 7, 5, 9, 3 start the
                        // unlock, and a wrong combination leaves the dials as they are.
                        if (num1 == 7 && num2 == 5 && num3 == 9 && num4 == 3)
                        {
                            StartCoroutine(Drawer1Anime());
                        }
                        return;
                    }
                    else if (CheckTouchPos(num1Pos))
                    {
                        clickSound.Play();
                        // Dials wrap from 9 to 0. The redraw shows the new digit image at once,
                        // and the return skips the closing search sound.
                        num1++;
                        if(num1 > 9)
                        {
                            num1 = 0;
                        }
                        SetScene();
                        return;
                    }
                    else if (CheckTouchPos(num2Pos))
                    {
                        clickSound.Play();
                        num2++;
                        if (num2 > 9)
                        {
                            num2 = 0;
                        }
                        SetScene();
                        return;
                    }
                    else if (CheckTouchPos(num3Pos))
                    {
                        clickSound.Play();
                        num3++;
                        if (num3 > 9)
                        {
                            num3 = 0;
                        }
                        SetScene();
                        return;
                    }
                    else if (CheckTouchPos(num4Pos))
                    {
                        clickSound.Play();
                        num4++;
                        if (num4 > 9)
                        {
                            num4 = 0;
                        }
                        SetScene();
                        return;
                    }
                }
                else if (sceneName == "LOCK2")
                {
                    if (CheckTouchPos(buttonPos))
                    {
                        clickSound.Play();
                        StartCoroutine(MomentAnime("CLOSEUP1/LOCK_ON", 0.3f));

                        // Same handling as LOCK1 but with its own digits, 4, 8, 6, 2. A successful
                        // entry unlocks drawer 2.
                        if (num1 == 4 && num2 == 8 && num3 == 6 && num4 == 2)
                        {
                            StartCoroutine(Drawer2Anime());
                        }
                        return;
                    }
                    else if (CheckTouchPos(num1Pos))
                    {
                        clickSound.Play();
                        num1++;
                        if (num1 > 9)
                        {
                            num1 = 0;
                        }
                        SetScene();
                        return;
                    }
                    else if (CheckTouchPos(num2Pos))
                    {
                        clickSound.Play();
                        num2++;
                        if (num2 > 9)
                        {
                            num2 = 0;
                        }
                        SetScene();
                        return;
                    }
                    else if (CheckTouchPos(num3Pos))
                    {
                        clickSound.Play();
                        num3++;
                        if (num3 > 9)
                        {
                            num3 = 0;
                        }
                        SetScene();
                        return;
                    }
                    else if (CheckTouchPos(num4Pos))
                    {
                        clickSound.Play();
                        num4++;
                        if (num4 > 9)
                        {
                            num4 = 0;
                        }
                        SetScene();
                        return;
                    }
                }
                else if (sceneName == "LOCK3")
                {
                    if (CheckTouchPos(buttonPos))
                    {
                        clickSound.Play();
                        StartCoroutine(MomentAnime("CLOSEUP1/LOCK_ON", 0.3f));

                        // The digits must read 0, 2, 1, 2 and the space under the desk must have
                        // been seen (waterGimmick). Without that flag even the right digits do
                        // nothing.
                        if (num1 == 0 && num2 == 2 && num3 == 1 && num4 == 2 && waterGimmick)
                        {
                            StartCoroutine(Drawer3Anime());
                        }
                        return;
                    }
                    else if (CheckTouchPos(num1Pos))
                    {
                        clickSound.Play();
                        num1++;
                        // These dials run only 0–2, so a third tap from 2 wraps to 0, matching the
                        // three DOT images per position.
                        if (num1 > 2)
                        {
                            num1 = 0;
                        }
                        SetScene();
                        return;
                    }
                    else if (CheckTouchPos(num2Pos))
                    {
                        clickSound.Play();
                        num2++;
                        if (num2 > 2)
                        {
                            num2 = 0;
                        }
                        SetScene();
                        return;
                    }
                    else if (CheckTouchPos(num3Pos))
                    {
                        clickSound.Play();
                        num3++;
                        if (num3 > 2)
                        {
                            num3 = 0;
                        }
                        SetScene();
                        return;
                    }
                    else if (CheckTouchPos(num4Pos))
                    {
                        clickSound.Play();
                        num4++;
                        if (num4 > 2)
                        {
                            num4 = 0;
                        }
                        SetScene();
                        return;
                    }
                }


                else if (sceneName == "CABINET")
                {
                    // A drawer answers only while its item is still inside (ORIGIN). It pushes
                    // CABINET so going back returns here, then opens either the lock or, if
                    // already unlocked, the drawer.
                    if (CheckTouchPos(drawer1Pos))
                    {
                        if (GetItemStatus("SQU") == ORIGIN)
                        {
                            StockScene();
                            if (drawer1Lock)
                            {
                                sceneName = "LOCK1";
                            }
                            else
                            {
                                drawerSound.Play();
                                sceneName = "DRAWEROPEN1";
                                SetScene();
                                return;
                            }
                        }
                    }
                    else if (CheckTouchPos(drawer2Pos))
                    {
                        if (GetItemStatus("STICK") == ORIGIN)
                        {
                            StockScene();
                            if (drawer2Lock)
                            {
                                sceneName = "LOCK2";
                            }
                            else
                            {
                                drawerSound.Play();
                                sceneName = "DRAWEROPEN2";
                                SetScene();
                                return;
                            }
                        }
                    }
                    else if (CheckTouchPos(drawer3Pos))
                    {
                        if (GetItemStatus("HEAD") == ORIGIN)
                        {
                            StockScene();
                            if (drawer3Lock)
                            {
                                sceneName = "LOCK3";
                            }
                            else
                            {
                                drawerSound.Play();
                                sceneName = "DRAWEROPEN3";
                                SetScene();
                                return;
                            }
                        }
                    }
                    else if (CheckTouchPos(birdRPos))
                    {
                        // Looking at this bird sets birdRGimmick, the condition the brown-box
                        // sequence checks before it opens.
                        StockScene();
                        if (!birdRGimmick)
                        {
                            birdRGimmick = true;
                            SaveData();
                        }
                        sceneName = "BIRD_R";
                    }
                }
            }
        }

        // The search sound plays for any tap inside the main area that reached this point, whether
        // or not it changed anything. The redraw then makes plain view changes visible.
        if (CheckTouchPos(allPos))
        {
            searchSound.Play();
        }

        SetScene();
    }
    /// <summary>
    /// Flashes white while input is blocked, then shifts the photo history and stores the current
    /// layers as the newest photo. Deselecting the camera afterwards means the next tap interacts
    /// normally rather than taking another shot.
    /// </summary>
    private IEnumerator CameraFlashAnime()
    {
        disabledUI = true;
        cameraSound.Play();
        time = fadetime = 0.5f;
        fadingAlpha = 1;

        fadingSprite.sprite = Resources.Load<Sprite>("ETC/WHITE");

        fadingSprite.material.color = new Color(1, 1, 1, fadingAlpha);

        // Alpha falls linearly from 1 over 0.5 seconds. With 0.1-second frames it goes 0.8, 0.6 …
        // 0.0, −0.2, and the loop stops on the first negative value.
        while (fadingAlpha >= 0)
        {
            time = time - Time.deltaTime;

            yield return new WaitForSeconds(Time.deltaTime);

            fadingAlpha = time / fadetime;

            fadingSprite.material.color = new Color(1, 1, 1, fadingAlpha);
        }

        disabledUI = false;

        // Shifts oldest first so no slot is overwritten before it is copied. photo5 is lost, and
        // photo1 keeps its old values until the lines below replace them.
        for (int i = 0; i <= 10; i++)
        {
            photo5[i] = photo4[i];
            photo4[i] = photo3[i];
            photo3[i] = photo2[i];
            photo2[i] = photo1[i];
        }

        photo1[0] = baseStr;
        photo1[1] = ol1Str;
        photo1[2] = ol2Str;
        photo1[3] = ol3Str;
        photo1[4] = ol4Str;
        photo1[5] = ol5Str;
        photo1[6] = ol6Str;
        photo1[7] = ol7Str;
        photo1[8] = ol8Str;
        photo1[9] = ol9Str;
        photo1[10] = ol10Str;

        ClearSelectedItemBox();

        SavePhotoData();
        SetScene();
    }

    /// <summary>
    /// Plays the chair-through-wall frames on overlay 8 and switches the base to the open wall,
    /// then commits wallBroken. The closing redraw clears overlay 8 again.
    /// </summary>
    private IEnumerator BreakAnime()
    {
        disabledUI = true;
        yield return new WaitForSeconds(0.1f);
        SetSceneImage("ROOM1/1N_CHAIR2_1", 8);
        yield return new WaitForSeconds(0.05f);
        SetSceneImage("ROOM1/1N_CHAIR2_2", 8);
        yield return new WaitForSeconds(0.05f);
        SetSceneImage("ROOM1/1N_CHAIR2_3", 8);
        breakSound.Play();
        yield return new WaitForSeconds(0.05f);
        SetSceneImage("ROOM1/1N_CHAIR2_4", 8);
        yield return new WaitForSeconds(0.05f);
        SetSceneImage("ROOM1/1N_CHAIR2_5", 8);
        SetSceneImage("ROOM1/1N_OPEN", 0);
        yield return new WaitForSeconds(0.05f);
        ClearSceneImage(8);
        disabledUI = false;

        wallBroken = true;

        SetScene();

        SaveData();
    }
    /// <summary>
    /// Drops the orange key with frames on overlay 8, then sets keyGimmick so the 1W frame sequence
    /// can't fire again. Both counters are reset for the later red-key sequence.
    /// </summary>
    private IEnumerator KeyAnime()
    {
        disabledUI = true;
        yield return new WaitForSeconds(0.3f);
        SetSceneImage("ROOM1/1W_KEY1", 8);
        yield return new WaitForSeconds(0.1f);
        SetSceneImage("ROOM1/1W_KEY2", 8);
        yield return new WaitForSeconds(0.1f);
        SetSceneImage("ROOM1/1W_KEY3", 8);
        yield return new WaitForSeconds(0.05f);
        SetSceneImage("ROOM1/1W_KEY4", 8);
        yield return new WaitForSeconds(0.05f);
        SetSceneImage("ROOM1/1W_KEY5", 8);
        SetSceneImage("ROOM1/1W_KEY5", 0);
        yield return new WaitForSeconds(0.05f);
        ClearSceneImage(8);
        dropSound.Play();
        disabledUI = false;

        keyGimmick = true;
        gimmickTrigger = gimmickTrigger2 = 0;
        SetScene();

        SaveData();

    }

    /// <summary>
    /// Same frames for the red key on the 1E side. gimmickTrigger is not reset here, but
    /// redkeyGimmick now blocks a repeat.
    /// </summary>
    private IEnumerator RedkeyAnime()
    {
        disabledUI = true;
        yield return new WaitForSeconds(0.3f);
        SetSceneImage("ROOM1/1E_KEY1", 8);
        yield return new WaitForSeconds(0.1f);
        SetSceneImage("ROOM1/1E_KEY2", 8);
        yield return new WaitForSeconds(0.1f);
        SetSceneImage("ROOM1/1E_KEY3", 8);
        yield return new WaitForSeconds(0.05f);
        SetSceneImage("ROOM1/1E_KEY4", 8);
        yield return new WaitForSeconds(0.05f);
        SetSceneImage("ROOM1/1E_KEY5", 8);
        SetSceneImage("ROOM1/1E_KEY5", 0);
        yield return new WaitForSeconds(0.05f);
        ClearSceneImage(8);
        dropSound.Play();
        disabledUI = false;

        redkeyGimmick = true;
        SetScene();

        SaveData();
    }

    /// <summary>
    /// Waits 1.5 seconds with taps blocked, unlocks, and opens the drawer. Clearing the back stack
    /// means going back from the open drawer returns straight to the room view, not to the lock.
    /// </summary>
    private IEnumerator Drawer1Anime()
    {
        disabledUI = true;
        yield return new WaitForSeconds(0.5f);
        unlock2Sound.Play();
        yield return new WaitForSeconds(1f);
        drawerSound.Play();
        disabledUI = false;

        drawer1Lock = false;
        ClearStockScene();
        sceneName = "DRAWEROPEN1";
        SetScene();

        SaveData();
    }

    private IEnumerator Drawer2Anime()
    {
        disabledUI = true;
        yield return new WaitForSeconds(0.5f);
        unlock2Sound.Play();
        yield return new WaitForSeconds(1f);
        drawerSound.Play();
        disabledUI = false;

        drawer2Lock = false;
        ClearStockScene();
        sceneName = "DRAWEROPEN2";
        SetScene();

        SaveData();
    }

    private IEnumerator Drawer3Anime()
    {
        disabledUI = true;
        yield return new WaitForSeconds(0.5f);
        unlock2Sound.Play();
        yield return new WaitForSeconds(1f);
        drawerSound.Play();
        disabledUI = false;

        drawer3Lock = false;
        ClearStockScene();
        sceneName = "DRAWEROPEN3";
        SetScene();

        SaveData();
    }

    /// <summary>
    /// After the unlock sound, the lid is shown already open (sceneLook), so the next tap takes the
    /// nail.
    /// </summary>
    private IEnumerator BoxAnime()
    {
        disabledUI = true;
        yield return new WaitForSeconds(0.5f);
        unlock2Sound.Play();
        yield return new WaitForSeconds(1f);
        shelfOpenSound.Play();
        disabledUI = false;

        boxLock = false;
        sceneLook = true;
        SetScene();

        SaveData();
    }

    /// <summary>
    /// The door advances one stage, and the key used is chosen by status. If ORANGEKEY is already
    /// DISPOSED, this was the second lock and REDKEY is disposed; otherwise it is the orange key.
    /// </summary>
    private IEnumerator EscapeDoorAnime()
    {
        disabledUI = true;
        unlock2Sound.Play();
        yield return new WaitForSeconds(1f);
        unlockSound.Play();
        disabledUI = false;

        escapeDoorOpen++;
        if (GetItemStatus("ORANGEKEY") == DISPOSED)
        {
            SetItemStatus("REDKEY", DISPOSED, true);
        }
        else
        {
            SetItemStatus("ORANGEKEY", DISPOSED, true);
        }

        SetScene();

        SaveData();
    }
    /// <summary>
    /// Fades to white over 3 seconds with the same linear alpha as the flash, then saves and loads
    /// the End scene. disabledUI is not set here, so taps during the fade are still processed.
    /// </summary>
    private IEnumerator EndAnime()
    {
        time = 0;
        fadetime = 3;
        fadingAlpha = 0;
        fadingSprite.sprite = Resources.Load<Sprite>("ETC/WHITE");
        fadingSprite.material.color = new Color(1, 1, 1, fadingAlpha);

        while (fadingAlpha <= 1)
        {
            time = time + Time.deltaTime;
            yield return new WaitForSeconds(Time.deltaTime);
            fadingAlpha = time / fadetime;
            fadingSprite.material.color = new Color(1, 1, 1, fadingAlpha);
        }
        SaveData();
        SceneManager.LoadScene("End");
    }

    /// <summary>
    /// Draws a flash image on overlay 11 for tm seconds. The redraw afterwards clears that layer,
    /// unless the scene itself puts something there.
    /// </summary>
    private IEnumerator MomentAnime(string imgName, float tm)
    {
        SetSceneImage(imgName, 11);
        yield return new WaitForSeconds(tm);
        SetScene();
    }

    /// <summary>
    /// Shows or hides every navigation button and bar slot together, and records the state in
    /// buttonStat. ChangeDirectionButton does nothing while buttonStat is false, so hidden controls
    /// stay hidden through redraws.
    /// </summary>
    private void SwitchButtons(bool bl)
    {
        if (bl)
        {
            buttonStat = true;
            turnRightButton.gameObject.SetActive(true);
            turnLeftButton.gameObject.SetActive(true);
            goBackButton.gameObject.SetActive(true);
            itemBox1.gameObject.SetActive(true);
            itemBox2.gameObject.SetActive(true);
            itemBox3.gameObject.SetActive(true);
            itemBox4.gameObject.SetActive(true);
            itemBox5.gameObject.SetActive(true);
            itemBox6.gameObject.SetActive(true);
            itemBox7.gameObject.SetActive(true);
            itemBoxImage1.gameObject.SetActive(true);
            itemBoxImage2.gameObject.SetActive(true);
            itemBoxImage3.gameObject.SetActive(true);
            itemBoxImage4.gameObject.SetActive(true);
            itemBoxImage5.gameObject.SetActive(true);
            itemBoxImage6.gameObject.SetActive(true);
            itemBoxImage7.gameObject.SetActive(true);
            informationButton.gameObject.SetActive(true);
            selectButton.gameObject.SetActive(true);
        }
        else
        {
            buttonStat = false;
            turnRightButton.gameObject.SetActive(false);
            turnLeftButton.gameObject.SetActive(false);
            goBackButton.gameObject.SetActive(false);
            itemBox1.gameObject.SetActive(false);
            itemBox2.gameObject.SetActive(false);
            itemBox3.gameObject.SetActive(false);
            itemBox4.gameObject.SetActive(false);
            itemBox5.gameObject.SetActive(false);
            itemBox6.gameObject.SetActive(false);
            itemBox7.gameObject.SetActive(false);
            itemBoxImage1.gameObject.SetActive(false);
            itemBoxImage2.gameObject.SetActive(false);
            itemBoxImage3.gameObject.SetActive(false);
            itemBoxImage4.gameObject.SetActive(false);
            itemBoxImage5.gameObject.SetActive(false);
            itemBoxImage6.gameObject.SetActive(false);
            itemBoxImage7.gameObject.SetActive(false);
            informationButton.gameObject.SetActive(false);
            selectButton.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Index 0 is the base and 1–11 the overlays. Any other index is ignored.
    /// </summary>
    private void ClearSceneImage(int i)
    {
        switch (i)
        {
            case 0:
                baseSprite.sprite = null;
                break;
            case 1:
                ol1Sprite.sprite = null;
                break;
            case 2:
                ol2Sprite.sprite = null;
                break;
            case 3:
                ol3Sprite.sprite = null;
                break;
            case 4:
                ol4Sprite.sprite = null;
                break;
            case 5:
                ol5Sprite.sprite = null;
                break;
            case 6:
                ol6Sprite.sprite = null;
                break;
            case 7:
                ol7Sprite.sprite = null;
                break;
            case 8:
                ol8Sprite.sprite = null;
                break;
            case 9:
                ol9Sprite.sprite = null;
                break;
            case 10:
                ol10Sprite.sprite = null;
                break;
            case 11:
                ol11Sprite.sprite = null;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Loads the sprite by resource path before choosing the layer, so an index outside 0–11 still
    /// performs the load but assigns nothing.
    /// </summary>
    private void SetSceneImage(string imgName, int i)
    {
        Sprite sprite = Resources.Load<Sprite>(imgName);
        switch (i)
        {
            case 0:
                baseSprite.sprite = sprite;
                break;
            case 1:
                ol1Sprite.sprite = sprite;
                break;
            case 2:
                ol2Sprite.sprite = sprite;
                break;
            case 3:
                ol3Sprite.sprite = sprite;
                break;
            case 4:
                ol4Sprite.sprite = sprite;
                break;
            case 5:
                ol5Sprite.sprite = sprite;
                break;
            case 6:
                ol6Sprite.sprite = sprite;
                break;
            case 7:
                ol7Sprite.sprite = sprite;
                break;
            case 8:
                ol8Sprite.sprite = sprite;
                break;
            case 9:
                ol9Sprite.sprite = sprite;
                break;
            case 10:
                ol10Sprite.sprite = sprite;
                break;
            case 11:
                ol11Sprite.sprite = sprite;
                break;
            default:
                break;
        }

    }
    /// <summary>
    /// Sets the item-view state before changing the status, because SetItemStatus redraws and
    /// saves. The new item is then shown at once, with the pickup sound if snd is true.
    /// </summary>
    private void GotItemProcedure(string str, bool snd)
    {
        gotItem = snd;
        currentItemName = str;
        hotItemName = "BLANK";
        itemMode = true;
        SetItemStatus(str, OWNED, true);
    }

    /// <summary>
    /// Changes only the first item with a matching name. It redraws and saves whether or not a
    /// match was found, so an unknown name still costs a full SetScene and SaveData.
    /// </summary>
    public void SetItemStatus(string itemName, int val, bool clearSelect)
    {
        for (int i = 0; i < item.Length; i++)
        {
            // The match is exact and case-sensitive.
            if (item[i].itemName == itemName)
            {
                item[i].itemStatus = val;
                if (clearSelect)
                {
                    hotItemName = "BLANK";
                    ClearSelectedItemBox();
                }
                SetScene();
                SaveData();
                return;
            }
        }
        SetScene();
        SaveData();
    }

    /// <summary>
    /// Covers the screen in opaque white and holds it for intervalTime, then fades it out linearly
    /// over executeTime. For example, an entry fade is 1 second solid and 2 seconds fading. Input
    /// stays blocked unless shortCut or another timer re-enables it.
    /// </summary>
    private IEnumerator FadeIn(float intervalTime, float executeTime, bool shortCut)
    {
        disabledUI = true;

        if (entryFlag)
        {
            entryFlag = false;
            fadingSprite.sprite = Resources.Load<Sprite>("ETC/WHITE");
        }
        else if (fadeFlag)
        {
            fadeFlag = false;

            fadingSprite.sprite = Resources.Load<Sprite>("ETC/WHITE");
        }

        // The timer starts before the solid-white wait. With the values SetScene uses for fadeFlag
        // (0.8, 0.5), taps are accepted again after 0.25 seconds, while the sheet is still fully
        // opaque.
        if (shortCut)
        {
            StartCoroutine(ShortCuts(executeTime));
        }

        time = fadetime = executeTime;

        fadingAlpha = 1;
        fadingSprite.material.color = new Color(1, 1, 1, fadingAlpha);

        yield return new WaitForSeconds(intervalTime);

        while (fadingAlpha >= 0)
        {
            time = time - Time.deltaTime;

            yield return new WaitForSeconds(Time.deltaTime);

            fadingAlpha = time / fadetime;

            fadingSprite.material.color = new Color(1, 1, 1, fadingAlpha);
        }
    }

    /// <summary>
    /// Runs alongside FadeIn and only re-enables input, after half the fade duration.
    /// </summary>
    private IEnumerator ShortCuts(float executeTime)
    {
        yield return new WaitForSeconds(executeTime / 2);
        disabledUI = false;
    }

    /// <summary>
    /// Pushes the current close-up. For example, sceneName "CABINET" with stock "BLANK", "BLANK" …
    /// becomes stock "CABINET", "BLANK" …, and the caller then changes sceneName to the deeper
    /// view.
    /// </summary>
    private void StockScene()
    {
        sceneStock4 = sceneStock3;
        sceneStock3 = sceneStock2;
        sceneStock2 = sceneStock1;
        sceneStock1 = sceneName;
    }
    private void ClearStockScene()
    {
        sceneStock4 = sceneStock3 = sceneStock2 = sceneStock1 = "BLANK";
    }

    //引数の名前を持つアイテムのステータスを返す
    private int GetItemStatus(string str)
    {
        // Linear search by exact name; the first match wins. An unknown or misspelt name reads as
        // ORIGIN, so it behaves like an item nobody has touched.
        for (int i = 0; i < item.Length; i++)
        {
            if (item[i].itemName == str)
            {
                return item[i].itemStatus;
            }
        }
        return ORIGIN;
    }
    //ナビ一括操作
    private void ChangeDirectionButton()
    {
        // While SwitchButtons has hidden the navigation, this leaves it hidden. Otherwise item
        // view and close-ups get only the back button, and a room view gets only the turn buttons.
        if (!buttonStat)
        {
            return;
        }

        //移動不能
        if (itemMode)
        {
            turnRightButton.gameObject.SetActive(false);
            turnLeftButton.gameObject.SetActive(false);
            goBackButton.gameObject.SetActive(true);
        }
        else if (sceneName == "BLANK")
        {
            turnRightButton.gameObject.SetActive(true);
            turnLeftButton.gameObject.SetActive(true);
            goBackButton.gameObject.SetActive(false);
        }
        else
        {
            goBackButton.gameObject.SetActive(true);
            turnRightButton.gameObject.SetActive(false);
            turnLeftButton.gameObject.SetActive(false);
        }
    }

    //タッチ位置補正
    private bool CheckTouchPos(TouchPoint touchPoint)
    {
        // A missing rectangle becomes all zeros, which never matches because the strict
        // comparisons can't hold on a zero-width range.
        if (touchPoint == null) touchPoint = new TouchPoint(0, 0, 0, 0);

        //マウス座標
        touchPos = Input.mousePosition;
        AdjustTouchPoint();

        // Edges are exclusive. For example, on a 1080x1920 screen a tap at pixel (540, 960) scales
        // to (360, 640) and is then compared with the rectangle's start and end corners.
        if (touchPos.y * adjustHeight > touchPoint.startPoint.y && touchPos.y * adjustHeight < touchPoint.endPoint.y &&
        touchPos.x * adjustWidth > touchPoint.startPoint.x && touchPos.x * adjustWidth < touchPoint.endPoint.x)
        {
            return true;
        }
        return false;
    }
    private void AdjustTouchPoint()
    {
        int screenWidth = Screen.width;
        int screenHeight = Screen.height;
        // Screen.width and Screen.height are whole pixels, and the division here is done in float,
        // so the ratio keeps its fraction.
        adjustWidth = refWidth / screenWidth;
        adjustHeight = refHeight / screenHeight;
    }

    /// <summary>
    /// Only the exact text "True", which is what bool.ToString writes in SaveData, reads as true. A
    /// missing key, which PlayerPrefs.GetString returns as an empty string, reads as false.
    /// </summary>
    private bool StrToBool(string str)
    {
        if (str == "True")
        {
            return true;
        }
        return false;
    }


    //写真ページの激ムズ実装の為の関数達
    public void OnItemBox1Clicked()
    {
        // A slot showing "BLANK" ignores taps. On the second page this slot holds the left arrow,
        // which returns to the first page. Otherwise the first tap selects the item as
        // hotItemName, and a tap on the already selected slot opens it in item view.
        if (itemBox1.itemName != "BLANK" && !disabledUI)
        {
            searchSound.Play();

            if (itemBox1.itemName == "LeftArrow")
            {
                itemBoxPage = true;
                hotItemName = "BLANK";
                ClearSelectedItemBox();
                SetScene();
            }
            else
            {
                if (itemBox1.isSelected)
                {
                    itemBox1.isSelected = false;
                    itemLook = false;
                    DisplayCurrentItem();
                }
                else
                {
                    ClearSelectedItemBox();

                    itemBox1.isSelected = true;
                    hotItemName = itemBox1.itemName;
                }
            }
        }
    }
    /// <summary>
    /// Same select-then-open pattern as slot 1, without arrow handling. Selecting here first clears
    /// every other slot's selection.
    /// </summary>
    public void OnItemBox2Clicked()
    {
        if (itemBox2.itemName != "BLANK" && !disabledUI)
        {
            searchSound.Play();

            if (itemBox2.isSelected)
            {
                itemBox2.isSelected = false;
                itemLook = false;
                DisplayCurrentItem();
            }
            else
            {
                ClearSelectedItemBox();

                itemBox2.isSelected = true;
                hotItemName = itemBox2.itemName;
            }

        }
    }
    public void OnItemBox3Clicked()
    {
        if (itemBox3.itemName != "BLANK" && !disabledUI)
        {
            searchSound.Play();

            if (itemBox3.isSelected)
            {
                itemBox3.isSelected = false;
                itemLook = false;
                DisplayCurrentItem();
            }
            else
            {
                ClearSelectedItemBox();

                itemBox3.isSelected = true;
                hotItemName = itemBox3.itemName;
            }

        }
    }
    public void OnItemBox4Clicked()
    {
        if (itemBox4.itemName != "BLANK" && !disabledUI)
        {
            searchSound.Play();

            if (itemBox4.isSelected)
            {
                itemBox4.isSelected = false;
                itemLook = false;
                DisplayCurrentItem();
            }
            else
            {
                ClearSelectedItemBox();

                itemBox4.isSelected = true;
                hotItemName = itemBox4.itemName;
            }
        }
    }
    public void OnItemBox5Clicked()
    {
        if (itemBox5.itemName != "BLANK" && !disabledUI)
        {
            searchSound.Play();

            if (itemBox5.isSelected)
            {
                itemBox5.isSelected = false;
                itemLook = false;
                DisplayCurrentItem();
            }
            else
            {
                ClearSelectedItemBox();

                itemBox5.isSelected = true;
                hotItemName = itemBox5.itemName;
            }
        }
    }

    public void OnItemBox6Clicked()
    {
        if (itemBox6.itemName != "BLANK" && !disabledUI)
        {
            searchSound.Play();

            if (itemBox6.isSelected)
            {
                itemBox6.isSelected = false;
                itemLook = false;
                DisplayCurrentItem();
            }
            else
            {
                ClearSelectedItemBox();

                itemBox6.isSelected = true;
                hotItemName = itemBox6.itemName;
            }
        }
    }
    public void OnItemBox7Clicked()
    {
        if (itemBox7.itemName != "BLANK" && !disabledUI)
        {
            searchSound.Play();
            if (itemBox7.itemName == "RightArrow")
            {
                itemBoxPage = false;
                hotItemName = "BLANK";
                ClearSelectedItemBox();
                SetScene();
            }
            else
            {
                if (itemBox7.isSelected)
                {
                    itemBox7.isSelected = false;
                    itemLook = false;
                    DisplayCurrentItem();
                }
                else
                {
                    ClearSelectedItemBox();

                    itemBox7.isSelected = true;
                    hotItemName = itemBox7.itemName;
                }
            }
        }
    }
    /// <summary>
    /// Moves the selected item into item view. hotItemName is cleared, so no item is held while
    /// viewing, and selecting another slot afterwards sets the second item for combining.
    /// </summary>
    private void DisplayCurrentItem()
    {
        currentItemName = hotItemName;
        hotItemName = "BLANK";
        itemMode = true;
        SetScene();
        SaveData();

    }

    /// <summary>
    /// Clears every slot's selection flag and the held item. It doesn't redraw, so callers that
    /// need the bar updated call SetScene themselves.
    /// </summary>
    public void ClearSelectedItemBox()
    {
        itemBox1.isSelected = itemBox2.isSelected = itemBox3.isSelected = itemBox4.isSelected =
        itemBox5.isSelected = itemBox6.isSelected = itemBox7.isSelected = false;
        hotItemName = "BLANK";
    }

    /// <summary>
    /// Every slot points at the same blankItem asset. The check for "BLANK" in ListUpOwnItems
    /// relies on blankItem.itemName being that string.
    /// </summary>
    private void ClearOwnItems()
    {
        for (int i = 0; i < ownItem.Length; i++)
        {
            ownItem[i] = blankItem;
        }
    }
    /// <summary>
    /// When more items are OWNED than ownItem has slots, the inner loop finds no free slot and the
    /// extra items are not listed.
    /// </summary>
    private void ListUpOwnItems()
    {
        ClearOwnItems();
        for (int i = 0; i < item.Length; i++)
        {
            // Only OWNED items count. Used or placed items leave the bar. Items fill
            // ownItem in item-database order, not in pickup order.
            if (item[i].itemStatus == OWNED)
            {
                for (int j = 0; j < ownItem.Length; j++)
                {
                    if (ownItem[j].itemName == "BLANK")
                    {
                        ownItem[j] = item[i];
                        break;
                    }
                }
            }
        }
    }

    private void ClearItems()
    {
        itemBox1.itemName = blankItem.itemName;
        itemBox2.itemName = blankItem.itemName;
        itemBox3.itemName = blankItem.itemName;
        itemBox4.itemName = blankItem.itemName;
        itemBox5.itemName = blankItem.itemName;
        itemBox6.itemName = blankItem.itemName;
        itemBox7.itemName = blankItem.itemName;
        itemImage1.sprite = blankItem.itemImageSmall;
        itemImage2.sprite = blankItem.itemImageSmall;
        itemImage3.sprite = blankItem.itemImageSmall;
        itemImage4.sprite = blankItem.itemImageSmall;
        itemImage5.sprite = blankItem.itemImageSmall;
        itemImage6.sprite = blankItem.itemImageSmall;
        itemImage7.sprite = blankItem.itemImageSmall;
    }
    /// <summary>
    /// ownItem needs at least twelve slots. With seven or fewer items, slots 0–6 are shown
    /// directly. With more, page one shows 0–5 plus a right arrow, and page two shows a left arrow
    /// plus 6–11. For example, nine items put items 6–8 on page two followed by three empty slots.
    /// </summary>
    public void DisplayItems()
    {
        ListUpOwnItems();
        ClearItems();

        if (ownItem[7].itemName == "BLANK")
        {
            itemBox1.itemName = ownItem[0].itemName;
            itemBox2.itemName = ownItem[1].itemName;
            itemBox3.itemName = ownItem[2].itemName;
            itemBox4.itemName = ownItem[3].itemName;
            itemBox5.itemName = ownItem[4].itemName;
            itemBox6.itemName = ownItem[5].itemName;
            itemBox7.itemName = ownItem[6].itemName;
            itemImage1.sprite = ownItem[0].itemImageSmall;
            itemImage2.sprite = ownItem[1].itemImageSmall;
            itemImage3.sprite = ownItem[2].itemImageSmall;
            itemImage4.sprite = ownItem[3].itemImageSmall;
            itemImage5.sprite = ownItem[4].itemImageSmall;
            itemImage6.sprite = ownItem[5].itemImageSmall;
            itemImage7.sprite = ownItem[6].itemImageSmall;
        }
        else if (itemBoxPage)
        {
            itemBox1.itemName = ownItem[0].itemName;
            itemBox2.itemName = ownItem[1].itemName;
            itemBox3.itemName = ownItem[2].itemName;
            itemBox4.itemName = ownItem[3].itemName;
            itemBox5.itemName = ownItem[4].itemName;
            itemBox6.itemName = ownItem[5].itemName;
            itemBox7.itemName = rightArrow.itemName;
            itemImage1.sprite = ownItem[0].itemImageSmall;
            itemImage2.sprite = ownItem[1].itemImageSmall;
            itemImage3.sprite = ownItem[2].itemImageSmall;
            itemImage4.sprite = ownItem[3].itemImageSmall;
            itemImage5.sprite = ownItem[4].itemImageSmall;
            itemImage6.sprite = ownItem[5].itemImageSmall;
            itemImage7.sprite = rightArrow.itemImageSmall;
        }
        else
        {
            itemBox1.itemName = leftArrow.itemName;
            itemBox2.itemName = ownItem[6].itemName;
            itemBox3.itemName = ownItem[7].itemName;
            itemBox4.itemName = ownItem[8].itemName;
            itemBox5.itemName = ownItem[9].itemName;
            itemBox6.itemName = ownItem[10].itemName;
            itemBox7.itemName = ownItem[11].itemName;
            itemImage1.sprite = leftArrow.itemImageSmall;
            itemImage2.sprite = ownItem[6].itemImageSmall;
            itemImage3.sprite = ownItem[7].itemImageSmall;
            itemImage4.sprite = ownItem[8].itemImageSmall;
            itemImage5.sprite = ownItem[9].itemImageSmall;
            itemImage6.sprite = ownItem[10].itemImageSmall;
            itemImage7.sprite = ownItem[11].itemImageSmall;
        }
    }


    //ゲームセーブの実装のための関数達
    private void SaveItemData(string str)
    {
        for (int i = 0; i < item.Length; i++)
        {
            if (str == item[i].itemName)
            {
                PlayerPrefs.SetInt(str, item[i].itemStatus);
                break;
            }
        }
    }
    /// <summary>
    /// PlayerPrefs.GetInt returns 0 (ORIGIN) for a missing key. Unlike the save, this loop doesn't
    /// stop, so every item sharing the name receives the loaded status.
    /// </summary>
    private void LoadItemData(string str)
    {
        for (int i = 0; i < item.Length; i++)
        {
            if (str == item[i].itemName)
            {
                item[i].itemStatus = PlayerPrefs.GetInt(str);
            }
        }
    }
    /// <summary>
    /// Saves before starting GoInfo, so progress is on disk before the scene changes half a second
    /// later.
    /// </summary>
    public void OnInformationButtonClicked()
    {
        if (!disabledUI)
        {
            searchSound.Play();
            SaveData();

            StartCoroutine(GoInfo());
        }
    }

    public void OnSelectButtonClicked()
    {
        if (!disabledUI)
        {
            searchSound.Play();
            SaveData();

            StartCoroutine(GoSelect());
        }
    }

    /// <summary>
    /// Picks tipsNum by walking progress in puzzle order and stopping at the first unfinished step.
    /// Value 10 recurs wherever a collectible for that step is still at ORIGIN. The alert then asks
    /// whether to open the hint, and the chosen number is saved when YES leads to the Tips scene.
    /// </summary>
    private void OnTipsButtonClicked()
    {
        if (!disabledUI)
        {
            if (!wallBroken)
            {
                tipsNum = 1;
            }
            else
            {
                if (drawer1Lock || drawer2Lock)
                {
                    tipsNum = 2;
                }
                else if (drawer3Lock)
                {
                    tipsNum = 3;
                }
                else
                {

                    if (GetItemStatus("SEED") == ORIGIN)
                    {
                        tipsNum = 10;
                    }
                    else if (treeGrow <= 2)
                    {
                        tipsNum = 4;
                    }
                    else
                    {
                        if (GetItemStatus("CIR") == ORIGIN || GetItemStatus("TRI") == ORIGIN || GetItemStatus("SQU") == ORIGIN)
                        {
                            tipsNum = 10;
                        }
                        else if (boxLock)
                        {
                            tipsNum = 5;
                        }
                        else
                        {
                            if (!chairBroken)
                            {
                                tipsNum = 11;
                            }
                            else if (GetItemStatus("WOODS_PILLARS") == ORIGIN || GetItemStatus("NAIL") == ORIGIN)
                            {
                                tipsNum = 10;
                            }
                            else if (GetItemStatus("LADDER") == ORIGIN)
                            {
                                tipsNum = 6;
                            }
                            else
                            {
                                if (!keyGimmick)
                                {
                                    tipsNum = 8;
                                }
                                else if (GetItemStatus("ORANGEKEY") == ORIGIN)
                                {
                                    tipsNum = 10;
                                }
                                else
                                {
                                    tipsNum = 9;
                                }
                            }
                        }
                    }
                }
            }

            searchSound.Play();
            ShowAlert(true);
        }
    }
    /// <summary>
    /// Hides the controls and shows the loading image, then loads Info half a second later, leaving
    /// time for that image to appear.
    /// </summary>
    private IEnumerator GoInfo()
    {
        SwitchButtons(false);
        loadingSprite.sprite = Resources.Load<Sprite>("ETC/LOADING");
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene("Info");
    }
    private IEnumerator GoSelect()
    {
        SwitchButtons(false);
        loadingSprite.sprite = Resources.Load<Sprite>("ETC/LOADING");
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene("Select");

    }
    /// <summary>
    /// Opening the alert blocks taps immediately and picks button and prompt images by language.
    /// Closing hides it at once but re-enables taps only after 0.5 seconds, so the tap that closed
    /// it can't also act on the scene.
    /// </summary>
    public void ShowAlert(bool onOff)
    {
        if (onOff)
        {
            disabledUI = true;
            rightButton.gameObject.SetActive(true);
            leftButton.gameObject.SetActive(true);
            alertImage.gameObject.SetActive(true);

            if (japanMode)
            {
                alertImage.sprite = Resources.Load<Sprite>("ETC/TIPSSELECT_J");
                rightButtonImage.sprite = Resources.Load<Sprite>("ETC/NO_J");
                leftButtonImage.sprite = Resources.Load<Sprite>("ETC/YES_J");
            }
            else
            {
                alertImage.sprite = Resources.Load<Sprite>("ETC/TIPSSELECT");
                rightButtonImage.sprite = Resources.Load<Sprite>("ETC/NO");
                leftButtonImage.sprite = Resources.Load<Sprite>("ETC/YES");
            }
        }
        else
        {
            StartCoroutine(DelayFalse());
            rightButton.gameObject.SetActive(false);
            leftButton.gameObject.SetActive(false);
            alertImage.gameObject.SetActive(false);
        }
    }

    private IEnumerator DelayFalse()
    {
        yield return new WaitForSeconds(0.5f);
        disabledUI = false;
    }

    /// <summary>
    /// YES: closes the alert, hides the controls, and shows an ad only if Maio reports one ready.
    /// It returns the saved view to the room, so coming back from Tips starts outside the bird
    /// close-up.
    /// </summary>
    public void OnLeftButtonClicked()
    {
        ShowAlert(false);
        SwitchButtons(false);
        loadingSprite.sprite = Resources.Load<Sprite>("ETC/LOADING");

		if (Maio.CanShow()) {
			Maio.Show();
		}

        sceneName = "BLANK";
        SaveData();
        StartCoroutine(goTips());
    }

    /// <summary>
    /// NO: leaves the bird close-up for the room view. The delayed re-enable from ShowAlert still
    /// applies.
    /// </summary>
    public void OnRightButtonClicked()
    {
        searchSound.Play();
        ShowAlert(false);
        sceneName = "BLANK";
        SetScene();
    }

    private IEnumerator goTips()
    {
        searchSound.Play();
        SaveData();
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene("Tips");
    }

    /// <summary>
    /// CHAPTERNUM 0, which is also the value for a missing key, means no save exists. In that case
    /// the photos are blanked, the entry fade is queued and everything is saved; all other fields
    /// keep their current values. Otherwise every saved field is read back, including the view
    /// names and back stack.
    /// </summary>
    public void LoadData()
    {
        chapterNum = PlayerPrefs.GetInt("CHAPTERNUM", 0);
        japanMode = StrToBool(PlayerPrefs.GetString("JAPANMODE"));

        if (chapterNum == 0)
        {
            chapterNum = 1;
            disabledUI = false;

            for (int i = 0; i <= 10; i++)
            {
                photo1[i] = "BLANK";
                photo2[i] = "BLANK";
                photo3[i] = "BLANK";
                photo4[i] = "BLANK";
                photo5[i] = "BLANK";
            }

            entryFlag = true;

            SaveData();
            SavePhotoData();
        }
        else
        {
            // Same name list as SaveData. An item missing from both lists always starts at its
            // asset's status.
            LoadItemData("CAMERA");
            LoadItemData("CIR");
            LoadItemData("CUP");
            LoadItemData("CUPWATER");
            LoadItemData("HAMMER");
            LoadItemData("HEAD");
            LoadItemData("ORANGEKEY");
            LoadItemData("LADDER");
            LoadItemData("NAIL");
            LoadItemData("PILLARS");
            LoadItemData("REDKEY");
            LoadItemData("SEED");
            LoadItemData("SQU");
            LoadItemData("STICK");
            LoadItemData("TRI");
            LoadItemData("WOODS_PILLARS");
            LoadItemData("WOODS");

            wallBroken = StrToBool(PlayerPrefs.GetString("FLAG0"));
            barrelOpen = StrToBool(PlayerPrefs.GetString("FLAG1"));
            chairBroken = StrToBool(PlayerPrefs.GetString("FLAG2"));
            drawer1Lock = StrToBool(PlayerPrefs.GetString("FLAG3"));
            drawer2Lock = StrToBool(PlayerPrefs.GetString("FLAG4"));
            drawer3Lock = StrToBool(PlayerPrefs.GetString("FLAG5"));
            fallingCup = StrToBool(PlayerPrefs.GetString("FLAG6"));
            boxLock = StrToBool(PlayerPrefs.GetString("FLAG7"));
            waterGimmick = StrToBool(PlayerPrefs.GetString("FLAG8"));
            birdRGimmick = StrToBool(PlayerPrefs.GetString("FLAG9"));
            frameGimmick = StrToBool(PlayerPrefs.GetString("FLAG10"));
            keyGimmick = StrToBool(PlayerPrefs.GetString("FLAG11"));
            redkeyGimmick = StrToBool(PlayerPrefs.GetString("FLAG12"));
            upperTreeGimmick = StrToBool(PlayerPrefs.GetString("FLAG13"));

            chairPosition = PlayerPrefs.GetInt("INT0");
            treeGrow = PlayerPrefs.GetInt("INT1");
            escapeDoorOpen = PlayerPrefs.GetInt("INT2");

            // A save written by SaveData always has these keys. For a missing key GetString
            // returns an empty string, which matches no view name.
            sceneStock1 = PlayerPrefs.GetString("SCENESTOCK1");
            sceneStock2 = PlayerPrefs.GetString("SCENESTOCK2");
            sceneStock3 = PlayerPrefs.GetString("SCENESTOCK3");
            sceneStock4 = PlayerPrefs.GetString("SCENESTOCK4");
            directionName = PlayerPrefs.GetString("DIRECTION");
            sceneName = PlayerPrefs.GetString("SCENE");
            chapterNum = PlayerPrefs.GetInt("CHAPTERNUM");
            tipsNum = PlayerPrefs.GetInt("TIPSNUM");

            buttonStat = StrToBool(PlayerPrefs.GetString("BUTTONSTAT"));

            entryFlag = StrToBool(PlayerPrefs.GetString("ENTRYFLAG"));
        }
    }
    /// <summary>
    /// Writes item statuses, flags, counters, view names and settings. It runs after almost every
    /// state change and on quit, and these keys must match LoadData's exactly.
    /// </summary>
    public void SaveData()
    {
        SaveItemData("CAMERA");
        SaveItemData("CIR");
        SaveItemData("CUP");
        SaveItemData("CUPWATER");
        SaveItemData("HAMMER");
        SaveItemData("HEAD");
        SaveItemData("ORANGEKEY");
        SaveItemData("LADDER");
        SaveItemData("NAIL");
        SaveItemData("PILLARS");
        SaveItemData("REDKEY");
        SaveItemData("SEED");
        SaveItemData("SQU");
        SaveItemData("STICK");
        SaveItemData("TRI");
        SaveItemData("WOODS_PILLARS");
        SaveItemData("WOODS");

        PlayerPrefs.SetString("FLAG0", wallBroken.ToString());
        PlayerPrefs.SetString("FLAG1", barrelOpen.ToString());
        PlayerPrefs.SetString("FLAG2", chairBroken.ToString());
        PlayerPrefs.SetString("FLAG3", drawer1Lock.ToString());
        PlayerPrefs.SetString("FLAG4", drawer2Lock.ToString());
        PlayerPrefs.SetString("FLAG5", drawer3Lock.ToString());
        PlayerPrefs.SetString("FLAG6", fallingCup.ToString());
        PlayerPrefs.SetString("FLAG7", boxLock.ToString());
        PlayerPrefs.SetString("FLAG8", waterGimmick.ToString());
        PlayerPrefs.SetString("FLAG9", birdRGimmick.ToString());
        PlayerPrefs.SetString("FLAG10", frameGimmick.ToString());
        PlayerPrefs.SetString("FLAG11", keyGimmick.ToString());
        PlayerPrefs.SetString("FLAG12", redkeyGimmick.ToString());
        PlayerPrefs.SetString("FLAG13", upperTreeGimmick.ToString());

        PlayerPrefs.SetInt("INT0", chairPosition);
        PlayerPrefs.SetInt("INT1", treeGrow);
        PlayerPrefs.SetInt("INT2", escapeDoorOpen);

        PlayerPrefs.SetString("SCENESTOCK1", sceneStock1);
        PlayerPrefs.SetString("SCENESTOCK2", sceneStock2);
        PlayerPrefs.SetString("SCENESTOCK3", sceneStock3);
        PlayerPrefs.SetString("SCENESTOCK4", sceneStock4);
        PlayerPrefs.SetString("DIRECTION", directionName);
        PlayerPrefs.SetString("SCENE", sceneName);
        PlayerPrefs.SetInt("CHAPTERNUM", chapterNum);
        PlayerPrefs.SetInt("TIPSNUM", tipsNum);

        PlayerPrefs.SetString("JAPANMODE", japanMode.ToString());
        PlayerPrefs.SetString("BUTTONSTAT", buttonStat.ToString());

        PlayerPrefs.SetString("ENTRYFLAG", entryFlag.ToString());
    }
    /// <summary>
    /// Missing keys read as "BLANK", so a save without photos gives five empty slots.
    /// </summary>
    public void LoadPhotoData()
    {
        for (int i = 0; i <= 10; i++)
        {
            photo1[i] = PlayerPrefs.GetString("PHOTO1_" + i, "BLANK");
            photo2[i] = PlayerPrefs.GetString("PHOTO2_" + i, "BLANK");
            photo3[i] = PlayerPrefs.GetString("PHOTO3_" + i, "BLANK");
            photo4[i] = PlayerPrefs.GetString("PHOTO4_" + i, "BLANK");
            photo5[i] = PlayerPrefs.GetString("PHOTO5_" + i, "BLANK");
        }
    }

    public void SavePhotoData()
    {
        for (int i = 0; i <= 10; i++)
        {
            PlayerPrefs.SetString("PHOTO1_" + i, photo1[i]);
            PlayerPrefs.SetString("PHOTO2_" + i, photo2[i]);
            PlayerPrefs.SetString("PHOTO3_" + i, photo3[i]);
            PlayerPrefs.SetString("PHOTO4_" + i, photo4[i]);
            PlayerPrefs.SetString("PHOTO5_" + i, photo5[i]);
        }
    }

    /// <summary>
    /// Binds sources by position in GetComponents' result, so the AudioSource components on this
    /// object must be in this exact order. Reordering them in the inspector swaps which sound each
    /// action plays.
    /// </summary>
    private void SetSound()
    {
        var sources = GetComponents<AudioSource>();
        breakSound = sources[0];
        cameraSound = sources[1];
        clickSound = sources[2];
        closeDoorSound = sources[3];
        lockedDoorSound = sources[4];
        drawerSound = sources[5];
        getItemSound = sources[6];
        hammerSound = sources[7];
        dropSound = sources[8];
        moveSound = sources[9];
        popBgmSound = sources[10];
        sceneChangeSound = sources[11];
        searchSound = sources[12];
        shelfOpenSound = sources[13];
        unlockSound = sources[14];
        unlock2Sound = sources[15];
        waterSound = sources[16];
    }

    /// <summary>
    /// Each rectangle is in 720x1280 reference units. Some overlap, such as the tree with the pot
    /// and upper tree; in that case the order of the checks in CheckAction decides which one wins.
    /// </summary>
    private void SetPos()
    {
        allPos = new TouchPoint(0, 400, refWidth, 1150);
        cameraShotPos = new TouchPoint(0, 400, refWidth, 1150);
        centerPos = new TouchPoint(270, 490, 450, 820);
        chairNPos = new TouchPoint(80, 400, 270, 700);
        chairEPos = new TouchPoint(250, 470, 420, 720);
        chairSPos = new TouchPoint(430, 490, 550, 730);
        chairWPos = new TouchPoint(130, 490, 280, 720);
        frameLeftPos = new TouchPoint(120, 710, 340, 960);
        frameRightPos = new TouchPoint(380, 710, 600, 960);
        floorPos = new TouchPoint(180, 480, 280, 580);
        birdOPos = new TouchPoint(450, 480, 560, 610);
        // The three drawers are stacked: drawer 1 has the highest y range. Since mouse y counts
        // from the bottom, drawer 1 is the top drawer on screen.
        drawer1Pos = new TouchPoint(110, 860, 610, 1060);
        drawer2Pos = new TouchPoint(110, 660, 610, 860);
        drawer3Pos = new TouchPoint(110, 460, 610, 660);
        buttonPos = new TouchPoint(0, 690, 150, 850);
        // The four dials sit side by side, each about 130 units wide, and the button is at the
        // left edge. The same rectangles serve all three locks.
        num1Pos = new TouchPoint(185, 690, 315, 850);
        num2Pos = new TouchPoint(315, 690, 445, 850);
        num3Pos = new TouchPoint(445, 690, 580, 850);
        num4Pos = new TouchPoint(580, 690, 710, 850);
        deskPos = new TouchPoint(190, 490, 530, 740);
        cupPos = new TouchPoint(330, 610, 630, 920);
        underDeskPos = new TouchPoint(150, 400, 380, 500);
        birdRPos = new TouchPoint(110, 1060, 610, 1150);
        chairPos = new TouchPoint(50, 420, 220, 700);
        chair2Pos= new TouchPoint(510, 420, 670, 720);
        potPos = new TouchPoint(140, 500, 270, 620);
        boxPos = new TouchPoint(530, 680, 640, 800);
        // The three shape slots are 110 units wide and lie side by side: circle, square, triangle.
        cirPos = new TouchPoint(195, 700, 305, 840);
        squPos = new TouchPoint(305, 700, 415, 840);
        triPos = new TouchPoint(415, 700, 525, 840);
        deskCirPos = new TouchPoint(210, 500, 320, 620);
        potBarrelPos = new TouchPoint(40, 600, 680, 1030);
        drawerOpenPos = new TouchPoint(50, 700, 670, 1000);
        treePos = new TouchPoint(60, 500, 270, 1100);
        wordPos = new TouchPoint(270, 760, 450, 860);
        floorWordPos = new TouchPoint(250, 400, 470, 490);
        fallenPillarPos = new TouchPoint(0, 500, refWidth, 590);
        orangekeyPos = new TouchPoint(500, 500, 610, 600);
        redkeyPos = new TouchPoint(250, 500, 350, 600);
        cameraPos = new TouchPoint(500, 500, 590, 590);
        upperTreePos = new TouchPoint(60, 900, 270, 1100);
    }
}
