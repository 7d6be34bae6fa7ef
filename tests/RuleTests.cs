/*
 * Each test loads a save with Stage1 or Start, sends tap, click and wait commands through Do, then
 * checks the drawn layers in Shown and the stored keys through Saved. Tests that call Stage1 twice
 * rely on it reloading the whole save, so the second half starts from the same state.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// The rules that the jobs rest on, each where a fault would show.
/// </summary>
public class RuleTests
{
    [Fact]
    public void TapOnAnEdgeMissesAndTapsScaleFromTheScreenSize()
    {
        Stage1();
        Do("tap 270 800");
        Assert.Contains("baseLayer = ROOM1/1N_CHAIR1", Shown);

        // Only the screen size changes here: 408,1200 on 1080x1920 is 272,800 at 720x1280, just
        // past the point where the first tap missed.
        Screen.width = 1080;
        Screen.height = 1920;
        Do("tap 408 1200");
        Assert.Contains("baseLayer = CLOSEUP1/WALLNUMBER", Shown);
    }

    [Fact]
    public void DialsWrapAndOnlyTheRightCodeOpens()
    {
        Stage1("FLAG0=True", "DIRECTION=2E", "SCENE=CABINET");
        Do("tap 360 950");
        // Ten taps bring the first dial back to 0, so the dial wraps rather than stopping.
        for (int i = 0; i < 10; i++) Do("tap 250 770");
        Assert.Contains("overLay1 = CLOSEUP1/NUM1_0", Shown);
        Do("tap 250 770", "tap 75 770", "wait 2");
        // A wrong code leaves FLAG3 at its saved True and the lock closeup in place.
        Assert.Equal("True", Saved("FLAG3"));
        Assert.Contains("baseLayer = CLOSEUP1/LOCK", Shown);

        // The right dots, but the water drop was never seen.
        Stage1("FLAG0=True", "DIRECTION=2E", "SCENE=CABINET");
        // Three taps on the first dot dial bring it back to DOT1_0.
        Do("tap 360 550", "tap 250 770", "tap 250 770", "tap 250 770");
        Assert.Contains("overLay1 = CLOSEUP1/DOT1_0", Shown);
        Do("tap 380 770", "tap 380 770", "tap 510 770", "tap 640 770", "tap 640 770", "tap 75 770", "wait 2");
        Assert.Contains("overLay4 = CLOSEUP1/DOT4_2", Shown);
        Assert.Equal("True", Saved("FLAG5"));
    }

    [Fact]
    public void WrongShapeRestartsTheBoxSequence()
    {
        Stage1("FLAG0=True", "DIRECTION=2W", "SCENE=BROWNBOX", "CIR=8", "SQU=8", "TRI=8", "FLAG9=True");
        // A wrong shape partway through leaves FLAG7 True; the next run is entered from the start
        // and sets it False.
        Do("tap 360 770", "tap 250 770", "tap 470 770", "tap 250 770", "tap 470 770", "tap 470 770", "tap 360 770", "wait 2");
        Assert.Equal("True", Saved("FLAG7"));

        Do("tap 360 770", "tap 250 770", "tap 250 770", "tap 470 770", "tap 470 770", "tap 360 770", "wait 2");
        Assert.Equal("False", Saved("FLAG7"));
        Assert.Contains("baseLayer = CLOSEUP1/BROWNBOX_OPEN_NAIL", Shown);
    }

    [Fact]
    public void BackStackKeepsFour()
    {
        Stage1("FLAG0=True", "DIRECTION=2E", "SCENE=CABINET", "SCENESTOCK1=DESK", "SCENESTOCK2=POT",
            "SCENESTOCK3=CHAIR", "SCENESTOCK4=BARREL");
        Do("tap 360 950");
        // The four stocked scenes come back newest first, then the room view once the stack is
        // empty.
        foreach (string view in new[] { "CLOSEUP1/CABINET", "CLOSEUP1/DESK", "CLOSEUP1/POT", "CLOSEUP1/CHAIR", "ROOM1/2E" })
        {
            Do("click goBack");
            Assert.Contains("baseLayer = " + view, Shown);
        }
    }

    /// <summary>
    /// Each row clears the flags for the steps already done; with all three cleared the hint jumps
    /// to 10.
    /// </summary>
    [Theory]
    [InlineData(1, "FLAG0=False")]
    [InlineData(2, "FLAG4=False")]
    [InlineData(3, "FLAG3=False", "FLAG4=False")]
    [InlineData(10, "FLAG3=False", "FLAG4=False", "FLAG5=False")]
    public void HintNumberFollowsProgress(int hint, params string[] progress)
    {
        Stage1(new[] { "FLAG0=True" }.Concat(progress).ToArray());
        Do("tap 500 540", "tap 360 700", "click leftButton");
        Assert.Equal(hint.ToString(), Saved("TIPSNUM"));
    }

    [Fact]
    public void ItemBarPagesOnlyPastSeven()
    {
        Stage1("CAMERA=1", "CIR=1", "CUP=1", "HAMMER=1", "HEAD=1", "NAIL=1", "SEED=1");
        Assert.Contains("itemBoxImage7 = ITEM/SMALL/SEED", Shown);
        // With exactly seven items the bar does not page, so slot 1 still shows the camera.
        Do("click itemBox7");
        Assert.Contains("itemBoxImage1 = ITEM/SMALL/CAMERA", Shown);
    }

    [Fact]
    public void PhotoBrowsingStopsAtTheFirstEmptySlot()
    {
        // PHOTO4_0 is absent, so PHOTO5_0 is never reached.
        Stage1("CAMERA=1", "PHOTO1_0=ROOM1/1E", "PHOTO2_0=ROOM1/1S", "PHOTO3_0=ROOM1/1W", "PHOTO5_0=ROOM1/2N");
        Do("click itemBox1", "click itemBox1");
        foreach (string photo in new[] { "ROOM1/1E", "ROOM1/1S", "ROOM1/1W" })
        {
            Do("tap 360 700");
            Assert.Contains("baseLayer = " + photo, Shown);
        }
        Do("tap 360 700");
        Assert.Contains("overLay1 = ITEM/CAMERA", Shown);
    }

    /// <summary>
    /// STAGECLEARED rises to the stage only when it was one below; otherwise it keeps its saved
    /// value, as in 3 over 1.
    /// </summary>
    [Theory]
    [InlineData(1, 0, 1)]
    [InlineData(2, 1, 2)]
    [InlineData(2, 0, 0)]
    [InlineData(3, 2, 3)]
    [InlineData(3, 1, 1)]
    public void StageClearIsRecordedOneStepAtATime(int stage, int cleared, int recorded)
    {
        Start("End", "NOWSTAGE=" + stage, "STAGECLEARED=" + cleared);
        Assert.Contains("EndScene = ETC/ENDSCENE" + stage, Shown);
        Assert.Equal(recorded.ToString(), Saved("STAGECLEARED"));
    }
}
