/*
 * Builds each scene's objects in code and registers the builders with PlayerLoop. Each builder
 * makes plain sprite objects, one controller object holding an AudioSource per named sound
 * followed by the script, and buttons wired straight to the script's handlers. It then fills the
 * script's public fields as the inspector would. Main also sets the values that a new game starts
 * from.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes built in code, with the objects and inspector values that the scene files
/// would hold.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The order here is the order of game.item, and so the order in which owned items fill the
    /// item bar: eight owned items show CAMERA to NAIL on the first page and SEED, STICK on the
    /// next.
    /// </summary>
    static readonly string[] itemNames =
    {
        "CAMERA", "CIR", "CUP", "CUPWATER", "HAMMER", "HEAD", "ORANGEKEY", "LADDER", "NAIL",
        "PILLARS", "REDKEY", "SEED", "SQU", "STICK", "TRI", "WOODS_PILLARS", "WOODS"
    };

    /// <summary>
    /// Must run before PlayerLoop.Load, which looks the scene's builder up by name.
    /// </summary>
    public static void Register()
    {
        PlayerLoop.Register("Title", Title);
        PlayerLoop.Register("Main", Main);
        PlayerLoop.Register("Tips", Tips);
        PlayerLoop.Register("End", End);
        // Scenes of the whole game that have no script in this repository.
        foreach (string name in new[] { "Select", "Info", "Main2", "Main3" })
        {
            // An empty builder loads an empty scene. This is enough for the name to be announced
            // and read back as the scene that was loaded.
            PlayerLoop.Register(name, () => { });
        }
    }

    static void Title()
    {
        // Created without a sprite, so Screen lists none of these until a script assigns one.
        Sprites("BASE", "ANIME", "START", "LOADING", "LANGUAGE");
        Controller<TitleController>("tap", "theme");
    }

    static void Tips()
    {
        Sprites("BASE", "TIPS", "LOADING");
        TipsController tips = Controller<TipsController>("tap");
        // Handlers are bound to this scene's script instance, so a click reaches the script built
        // here.
        tips.returnButton = Button("return", tips.OnReturnButtonClicked);
    }

    static void End()
    {
        Sprites("BASE", "EndScene", "Next", "LOADING");
        EndController end = Controller<EndController>("select", "door", "theme");
        end.homeButton = Button("home", end.OnHomeButtonClicked);
        end.selectButton = Button("select", end.OnSelectButtonClicked);
    }

    static void Main()
    {
        GameController game = Controller<GameController>("break", "camera", "click", "closeDoor",
            "lockedDoor", "drawer", "getItem", "hammer", "drop", "move", "popBgm", "sceneChange",
            "search", "shelfOpen", "unlock", "unlock2", "water");

        SceneLayers layers = new GameObject("SceneLayers").AddComponent<SceneLayers>();
        // Twelve names give indexes 0 to 11, matched one by one to the fields below.
        GameObject[] layer = Sprites("baseLayer", "overLay1", "overLay2", "overLay3", "overLay4",
            "overLay5", "overLay6", "overLay7", "overLay8", "overLay9", "overLay10", "overLay11");
        layers.baseLayer = layer[0];
        layers.overLay1 = layer[1];
        layers.overLay2 = layer[2];
        layers.overLay3 = layer[3];
        layers.overLay4 = layer[4];
        layers.overLay5 = layer[5];
        layers.overLay6 = layer[6];
        layers.overLay7 = layer[7];
        layers.overLay8 = layer[8];
        layers.overLay9 = layer[9];
        layers.overLay10 = layer[10];
        layers.overLay11 = layer[11];
        game.currentScene = layers;

        // The mask gets a SpriteRenderer from Sprites plus a Scene, so it appears on screen once
        // its sprite is set.
        game.fadingMask = Sprites("fadingMask")[0].AddComponent<Scene>();
        GameObject alert = new GameObject("alert");
        // The alert has an Image rather than a SpriteRenderer, so Screen lists it through the
        // Image branch, for example "alert = ETC/TIPSSELECT".
        alert.AddComponent<Image>();
        game.alert = alert.AddComponent<Scene>();
        Sprites("LOADING");

        game.turnRightButton = Button("turnRight", game.OnTurnRightButtonClicked);
        game.turnLeftButton = Button("turnLeft", game.OnTurnLeftButtonClicked);
        game.goBackButton = Button("goBack", game.OnGoBackButtonClicked);
        game.informationButton = Button("information", game.OnInformationButtonClicked);
        game.selectButton = Button("select", game.OnSelectButtonClicked);
        game.leftButton = Button("leftButton", game.OnLeftButtonClicked);
        game.rightButton = Button("rightButton", game.OnRightButtonClicked);

        // Entry i is the handler for itemBox(i+1), used in the loop below.
        Action[] clicked =
        {
            game.OnItemBox1Clicked, game.OnItemBox2Clicked, game.OnItemBox3Clicked, game.OnItemBox4Clicked,
            game.OnItemBox5Clicked, game.OnItemBox6Clicked, game.OnItemBox7Clicked
        };
        ItemBox[] boxes = new ItemBox[7];
        Image[] images = new Image[7];
        for (int i = 0; i < 7; i++)
        {
            // The ItemBox goes on the button's own object, so "click itemBox3" runs
            // OnItemBox3Clicked and the script can read that box's state.
            boxes[i] = Button("itemBox" + (i + 1), clicked[i]).gameObject.AddComponent<ItemBox>();
            // The pictures are separate objects with no button, so they show on screen but can't
            // be clicked.
            images[i] = new GameObject("itemBoxImage" + (i + 1)).AddComponent<Image>();
        }
        game.itemBox1 = boxes[0];
        game.itemBox2 = boxes[1];
        game.itemBox3 = boxes[2];
        game.itemBox4 = boxes[3];
        game.itemBox5 = boxes[4];
        game.itemBox6 = boxes[5];
        game.itemBox7 = boxes[6];
        game.itemBoxImage1 = images[0];
        game.itemBoxImage2 = images[1];
        game.itemBoxImage3 = images[2];
        game.itemBoxImage4 = images[3];
        game.itemBoxImage5 = images[4];
        game.itemBoxImage6 = images[5];
        game.itemBoxImage7 = images[6];

        game.item = Array.ConvertAll(itemNames, Item);
        game.blankItem = Item("BLANK");
        game.leftArrow = Item("LeftArrow");
        game.rightArrow = Item("RightArrow");
        game.ownItem = new Item[12];
        game.photo1 = new string[11];
        game.photo2 = new string[11];
        game.photo3 = new string[11];
        game.photo4 = new string[11];
        game.photo5 = new string[11];
        game.MEDIA_ID = "media-id";

        // The start of a new game, which LoadData does not set on a first run.
        game.directionName = "1N";
        // A chained assignment sets all five scene names to "BLANK".
        game.sceneName = game.sceneStock1 = game.sceneStock2 = game.sceneStock3 = game.sceneStock4 = "BLANK";
        game.drawer1Lock = game.drawer2Lock = game.drawer3Lock = game.boxLock = true;
    }

    static GameObject[] Sprites(params string[] names)
    {
        GameObject[] objects = new GameObject[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            objects[i] = new GameObject(names[i]);
            objects[i].AddComponent<SpriteRenderer>();
        }
        return objects;
    }

    /// <summary>
    /// The object is named after the script type. Its AudioSources are added first, one per name in
    /// the order given, and the script last.
    /// </summary>
    static T Controller<T>(params string[] sounds) where T : MonoBehaviour, new()
    {
        GameObject controller = new GameObject(typeof(T).Name);
        foreach (string sound in sounds)
        {
            // The clip's name is what AudioSource.Play prints as "sound NAME".
            controller.AddComponent<AudioSource>().clip = new AudioClip { name = sound };
        }
        return controller.AddComponent<T>();
    }

    /// <summary>
    /// The object's name is what a "click NAME" command matches. The Image lets Screen list a
    /// sprite if one is set.
    /// </summary>
    static Button Button(string name, Action onClick)
    {
        GameObject button = new GameObject(name);
        button.AddComponent<Image>();
        Button component = button.AddComponent<Button>();
        component.onClick = onClick;
        return component;
    }

    static Item Item(string name)
    {
        // Resources.Load names the sprite by its path, so Screen shows, for example,
        // "ITEM/SMALL/CAMERA".
        return new Item { itemName = name, itemImageSmall = Resources.Load<Sprite>("ITEM/SMALL/" + name) };
    }
}
