/*
 * Plays the example's scenes through the Play helpers and checks, after each group of console
 * commands, what is shown, which buttons are active, which sounds played, which preference values
 * were saved and which scene loaded last. Several tests start again partway through from other
 * saved values, so a later step of a puzzle can be checked without playing the steps before it.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// One test a job, through the scenes as the example builds and plays them.
/// </summary>
public class JobTests
{
    [Fact]
    public void TitleFirstStartAsksForTheLanguage()
    {
        Start("Title");
        Assert.Contains("LANGUAGE = ETC/SELECTLANGUAGE", Shown);

        // A tap at height 300 picks no language, so the question stays and no theme plays.
        Do("tap 360 300", "wait 1");
        Assert.Contains("LANGUAGE = ETC/SELECTLANGUAGE", Shown);
        Assert.False(Heard("theme"));

        // A tap at height 830 picks Japanese: JAPANMODE is saved as True and the start sprite
        // switches to the _J version.
        Do("tap 360 830");
        Assert.Equal("True", Saved("JAPANMODE"));
        Assert.DoesNotContain("LANGUAGE = ETC/SELECTLANGUAGE", Shown);
        Assert.Contains("START = ETC/START_J", Shown);
        Assert.True(Heard("theme"));
    }

    /// <summary>
    /// Stages 1 to 3 load their own scene, while 0 and 7 both fall back to Select.
    /// </summary>
    [Theory]
    [InlineData(0, "Select")]
    [InlineData(1, "Main")]
    [InlineData(2, "Main2")]
    [InlineData(3, "Main3")]
    [InlineData(7, "Select")]
    public void TitleTapLoadsTheSavedStage(int stage, string scene)
    {
        Start("Title", "CHAPTERNUM=1", "NOWSTAGE=" + stage, "JAPANMODE=True");
        Assert.DoesNotContain("LANGUAGE = ETC/SELECTLANGUAGE", Shown);
        Assert.Contains("START = ETC/START_J", Shown);

        Do("wait 1", "tap 360 700", "wait 2");
        Assert.Equal(scene, Loaded);
    }

    [Fact]
    public void MainTurnsThroughTheWallsAndOpensACloseUp()
    {
        Stage1();
        // Each right turn moves clockwise, N to E to S to W, and the three left turns after it
        // come back to N.
        Do("click turnRight");
        Assert.Contains("baseLayer = ROOM1/1E", Shown);
        Do("click turnRight");
        Assert.Contains("baseLayer = ROOM1/1S_PILLAR", Shown);
        Do("click turnRight");
        Assert.Contains("baseLayer = ROOM1/1W", Shown);
        Do("click turnLeft", "click turnLeft", "click turnLeft");
        Assert.Contains("baseLayer = ROOM1/1N_CHAIR1", Shown);
        Assert.DoesNotContain("goBack", Buttons);

        // A close-up swaps the turn buttons for goBack, and goBack restores them.
        Do("tap 360 800");
        Assert.Contains("baseLayer = CLOSEUP1/WALLNUMBER", Shown);
        Assert.Contains("goBack", Buttons);
        Assert.DoesNotContain("turnRight", Buttons);

        Do("click goBack");
        Assert.Contains("baseLayer = ROOM1/1N_CHAIR1", Shown);
        Assert.Contains("turnRight", Buttons);
    }

    [Fact]
    public void MainPicksUpSelectsViewsAndCombinesItems()
    {
        Stage1("FLAG0=True", "DIRECTION=2S", "HEAD=1", "STICK=1");
        Do("tap 545 545");
        Assert.Contains("baseLayer = CLOSEUP1/CAMERAFLOOR_CAMERA", Shown);

        // Picking up the camera saves CAMERA as 1, plays getItem, shows the item large on overLay1
        // and puts it in slot 1 of the bar.
        Do("tap 360 700");
        Assert.Equal("1", Saved("CAMERA"));
        Assert.True(Heard("getItem"));
        Assert.Contains("overLay1 = ITEM/CAMERA", Shown);
        Assert.Contains("itemBoxImage1 = ITEM/SMALL/CAMERA", Shown);

        // Selecting the stick twice and then the head combines them: both parts are saved as 8 and
        // HAMMER as 1, and the hammer takes slot 2.
        Do("click itemBox3", "click itemBox3", "click itemBox2", "tap 360 700");
        Assert.Equal("8", Saved("STICK"));
        Assert.Equal("8", Saved("HEAD"));
        Assert.Equal("1", Saved("HAMMER"));
        Assert.Contains("overLay1 = ITEM/HAMMER", Shown);
        Assert.Contains("itemBoxImage2 = ITEM/SMALL/HAMMER", Shown);

        // Eight owned items overflow the seven slots: slot 7 becomes a right arrow, and the next
        // page starts with a left arrow followed by SEED and STICK.
        Stage1("CAMERA=1", "CIR=1", "CUP=1", "HAMMER=1", "HEAD=1", "NAIL=1", "SEED=1", "STICK=1");
        Assert.Contains("itemBoxImage6 = ITEM/SMALL/NAIL", Shown);
        Assert.Contains("itemBoxImage7 = ITEM/SMALL/RightArrow", Shown);
        Do("click itemBox7");
        Assert.Contains("itemBoxImage1 = ITEM/SMALL/LeftArrow", Shown);
        Assert.Contains("itemBoxImage2 = ITEM/SMALL/SEED", Shown);
        Assert.Contains("itemBoxImage3 = ITEM/SMALL/STICK", Shown);
        Do("click itemBox1");
        Assert.Contains("itemBoxImage1 = ITEM/SMALL/CAMERA", Shown);
    }

    [Fact]
    public void MainPuzzlesOpenTheRoomAndTheDoorEndsTheStage()
    {
        Stage1();
        // Tapping one spot on each wall and coming back north turns the chair to 1N_CHAIR2_1. The
        // tap below it then breaks the wall and saves FLAG0.
        Do("tap 360 650", "click turnRight", "tap 330 600", "click turnRight", "tap 500 600",
            "click turnRight", "tap 200 600", "click turnRight");
        Assert.Contains("baseLayer = ROOM1/1N_CHAIR2_1", Shown);
        Do("tap 150 550", "wait 1");
        Assert.Equal("True", Saved("FLAG0"));
        Assert.Contains("baseLayer = ROOM1/1N_OPEN", Shown);

        Stage1("FLAG0=True", "DIRECTION=2E", "SCENE=CABINET");
        Do("tap 360 950");
        Assert.Contains("baseLayer = CLOSEUP1/LOCK", Shown);
        // The four digit columns are tapped 7, 5, 9 and 3 times, and the tap at x 75 confirms,
        // which opens the drawer and saves FLAG3 as False.
        for (int i = 0; i < 7; i++) Do("tap 250 770");
        for (int i = 0; i < 5; i++) Do("tap 380 770");
        for (int i = 0; i < 9; i++) Do("tap 510 770");
        for (int i = 0; i < 3; i++) Do("tap 640 770");
        Do("tap 75 770", "wait 2");
        Assert.Equal("False", Saved("FLAG3"));
        Assert.Contains("baseLayer = CLOSEUP1/DRAWEROPEN_SQU", Shown);

        Stage1("FLAG0=True", "DIRECTION=1S", "INT2=3", "PILLARS=8", "ORANGEKEY=8", "REDKEY=1");
        Assert.Contains("baseLayer = ROOM1/1S_OPEN3", Shown);
        // Using the red key moves INT2 from 3 to 4 and saves REDKEY as 8. The next tap ends the
        // stage, and End loads after the four-second wait.
        Do("click itemBox1", "tap 360 700", "wait 1.5");
        Assert.Equal("4", Saved("INT2"));
        Assert.Equal("8", Saved("REDKEY"));
        Assert.Contains("baseLayer = ROOM1/1S_OPEN4", Shown);
        Do("tap 360 700", "wait 4");
        Assert.Equal("End", Loaded);
    }

    [Fact]
    public void MainCameraStoresTheViewAndBrowsesThePhotos()
    {
        Stage1("CAMERA=1");
        // Taking a photo saves the base layer's sprite path into PHOTO1_0 and leaves PHOTO2_0
        // blank.
        Do("click itemBox1", "tap 360 700", "wait 1");
        Assert.True(Heard("camera"));
        Assert.Equal("ROOM1/1N_CHAIR1", Saved("PHOTO1_0"));
        Assert.Equal("BLANK", Saved("PHOTO2_0"));

        Do("click itemBox1", "click itemBox1");
        Assert.Contains("overLay1 = ITEM/CAMERA", Shown);
        // Viewing the camera shows the stored photo inside a frame on overLay11, and a second tap
        // goes back to the camera.
        Do("tap 360 700");
        Assert.Contains("baseLayer = ROOM1/1N_CHAIR1", Shown);
        Assert.Contains("overLay11 = ITEM/PHOTOFRAME", Shown);
        Do("tap 360 700");
        Assert.Contains("overLay1 = ITEM/CAMERA", Shown);
        Assert.DoesNotContain("overLay11 = ITEM/PHOTOFRAME", Shown);
    }

    [Fact]
    public void MainBirdOffersAHint()
    {
        Stage1();
        Do("tap 500 540");
        Assert.Contains("baseLayer = CLOSEUP1/BIRD_O", Shown);
        Do("tap 360 700");
        Assert.Contains("alert = ETC/TIPSSELECT", Shown);
        Assert.Contains("leftButton", Buttons);

        // The right button dismisses the alert and returns to the room. The left button loads
        // Tips, saving TIPSNUM 1 and resetting SCENE to BLANK.
        Do("click rightButton");
        Assert.Contains("baseLayer = ROOM1/1N_CHAIR1", Shown);
        Assert.DoesNotContain("alert = ETC/TIPSSELECT", Shown);

        Do("wait 1", "tap 500 540", "tap 360 700", "click leftButton", "wait 1");
        Assert.Equal("Tips", Loaded);
        Assert.Equal("1", Saved("TIPSNUM"));
        Assert.Equal("BLANK", Saved("SCENE"));

        // Wall broken, drawer 1 open, drawer 2 still locked: the hint is still the number drawers'.
        Stage1("FLAG0=True", "FLAG3=False");
        Do("tap 500 540", "tap 360 700", "click leftButton", "wait 1", "tap 360 640");
        // With the wall broken the hint number moves to 2, and a tap in Tips shows TIPS1/TIPS2.
        Assert.Equal("2", Saved("TIPSNUM"));
        Assert.Contains("TIPS = TIPS1/TIPS2", Shown);
    }

    [Fact]
    public void MainInformationAndSelectSaveAndLeave()
    {
        Stage1();
        // Both leaving buttons save the current direction first: 1E after one right turn, 1W after
        // one left turn.
        Do("click turnRight", "click information", "wait 1");
        Assert.Equal("Info", Loaded);
        Assert.Equal("1E", Saved("DIRECTION"));

        Stage1();
        Do("click turnLeft", "click select", "wait 1");
        Assert.Equal("Select", Loaded);
        Assert.Equal("1W", Saved("DIRECTION"));
    }

    [Fact]
    public void MainComesBackAsItWasSaved()
    {
        // With no saved values, Main starts chapter 1 behind a white mask that is gone after four
        // seconds.
        Start("Main");
        Assert.Contains("fadingMask = ETC/WHITE", Shown);
        Assert.Equal("1", Saved("CHAPTERNUM"));
        Do("wait 4");
        Assert.DoesNotContain("fadingMask = ETC/WHITE", Shown);

        Stage1("FLAG0=True", "DIRECTION=2S");
        Do("tap 545 545", "tap 360 700", "quit");
        // Loading directly, without Start, keeps this run's in-memory preferences, so the
        // picked-up camera stays in the bar and the floor close-up comes back without it.
        PlayerLoop.Load("Main");
        Assert.Contains("baseLayer = CLOSEUP1/CAMERAFLOOR", Shown);
        Assert.Contains("itemBoxImage1 = ITEM/SMALL/CAMERA", Shown);
        Assert.DoesNotContain("overLay1 = ITEM/CAMERA", Shown);
    }

    [Fact]
    public void TipsShowsTheStageHintAndReturns()
    {
        // The first page is TIPS/TIPS_J0. A tap then shows the stage's hint, with NOWSTAGE 2 and
        // TIPSNUM 4 giving TIPS2/TIPS_J4, and return goes to Main2.
        Start("Tips", "NOWSTAGE=2", "TIPSNUM=4", "JAPANMODE=True");
        Assert.Contains("TIPS = TIPS/TIPS_J0", Shown);
        Do("tap 360 640");
        Assert.Contains("TIPS = TIPS2/TIPS_J4", Shown);
        Do("click return", "wait 1");
        Assert.Equal("Main2", Loaded);
    }

    [Fact]
    public void EndRecordsTheClearAndLeaves()
    {
        // Clearing stage 1 saves STAGECLEARED 1 and resets NOWSTAGE and CHAPTERNUM to 0. The Next
        // sprite appears only after the 3.5-second wait.
        Start("End", "NOWSTAGE=1", "CHAPTERNUM=1");
        Assert.Contains("EndScene = ETC/ENDSCENE1", Shown);
        Assert.Equal("1", Saved("STAGECLEARED"));
        Assert.Equal("0", Saved("NOWSTAGE"));
        Assert.Equal("0", Saved("CHAPTERNUM"));
        Assert.DoesNotContain("Next = ETC/NEXT", Shown);
        Do("wait 3.5");
        Assert.Contains("Next = ETC/NEXT", Shown);
        Do("tap 360 700", "wait 1");
        Assert.Equal("Select", Loaded);

        Start("End", "NOWSTAGE=1");
        // The home button leads back to Title rather than Select.
        Do("wait 1", "click home", "wait 1");
        Assert.Equal("Title", Loaded);
    }
}
