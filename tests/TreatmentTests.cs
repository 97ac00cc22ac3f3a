/*
 * Drives each treatment tool of the game scene with drag commands and checks the printed
 * animations, sounds, panels and ad requests. Every test first picks the third patient by tapping
 * Whole2 and waits 15 frames. A target named twice in one drag is entered twice, so these tests
 * show which tools count a repeated target once and how many distinct targets end each step.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Each test treats the third patient, chosen from the menu.</summary>
public class TreatmentTests : GameTest
{
    public TreatmentTests() => Do("click PlayBTN", "wait 1", "tap Whole2", "wait 1.5");

    [Fact]
    public void BrushOpensTheMouthAndEachSpotAnimatesOnItsSecondEntryOnly()
    {
        var first = Do("drag brush Yellow Yellow1 Yellow2 Yellow3 Yellow4");
        Assert.Contains("OpenMouth2: shown", first);
        // On the first pass the brush opens the mouth, but no spot animates yet.
        Assert.DoesNotContain(first, l => l.StartsWith("Yellow") && l.EndsWith(": plays its animation"));
        var second = Do("drag brush Yellow Yellow1 Yellow2 Yellow3");
        Assert.Contains("Yellow3: plays its animation", second);
        Assert.DoesNotContain("PAN: plays toothBrushgoneAnimation", second);
        var last = Do("drag brush Yellow Yellow4");
        // Yellow has already animated, so it stays quiet; Yellow4's second entry ends the brush
        // step with the PAN animation as the last line.
        Assert.DoesNotContain("Yellow: plays its animation", last);
        Assert.Equal("PAN: plays toothBrushgoneAnimation", last.Last());
    }

    [Fact]
    public void ToolsGoHomeAfterReleasesInTheFirstSecond()
    {
        // Positions are read after the Replay reload, from the objects that the following drag
        // uses.
        Do("click PauseBTN", "click Replay");
        Transform brush = GameObject.Find("brush").transform, pick = GameObject.Find("pick").transform;
        Vector3 brushHome = brush.position, pickHome = pick.position;
        Do("click SettingsBTN", "drag brush Yellow Yellow1 Yellow2", "wait 1");
        Assert.Equal(brushHome, brush.position);
        // The pick isn't dragged, so its check shows that the brush's drag and release leave it in
        // place.
        Assert.Equal(pickHome, pick.position);
    }

    [Fact]
    public void PickShowsItsDemoAndAnimatesTheBigSpotOnce()
    {
        var lines = Do("drag pick BIGYellow BIGYellow");
        // The pick shows the first demo sprite.
        Assert.Equal("DEMO0", GameObject.Find("DEMOIMAGE").GetComponent<Image>().sprite.name);
        Assert.Contains("SoundManager: plays DRILL", lines);
        // BIGYellow is entered twice but animates once, and the drill sound plays for the pick.
        Assert.Single(lines, "BIGYellow: plays its animation");
        Assert.Equal("PAN: plays DRILLgoneAnimation", lines.Last());
    }

    [Fact]
    public void InjectionCountsEachTargetOnceAndEndsAfterFive()
    {
        var four = Do("drag syringe injection1 injection1 injection2 injection3 injection4");
        // injection1 is named twice, yet it animates once, and four distinct targets don't finish
        // the step.
        Assert.Single(four, "injection1: plays its animation");
        Assert.DoesNotContain("PAN: plays INJECTIONgoneAnimation", four);
        Assert.Contains("PAN: plays INJECTIONgoneAnimation", Do("drag syringe injection5"));
    }

    [Fact]
    public void DrillCountsEachTargetOnceAndEndsAfterSeven()
    {
        // Drill6 twice counts as one, so six distinct targets leave the drill step open until
        // Drill7.
        Assert.DoesNotContain("PAN: plays PlagRemovergoneAnimation", Do("drag drill Drill1 Drill2 Drill3 Drill4 Drill5 Drill6 Drill6"));
        Assert.Contains("PAN: plays PlagRemovergoneAnimation", Do("drag drill Drill7"));
    }

    [Fact]
    public void PliersHideAfterAToothComeBackAfterThreeSecondsAndEndAfterBothSockets()
    {
        var pull = Do("drag pliers through");
        Assert.Contains("throughOldTooth: plays its animation", pull);
        Assert.DoesNotContain("pliers: image on", pull);
        // Within 2.5 s of the pull the tooth sound plays, but the pliers stay hidden.
        var meanwhile = Do("wait 2.5");
        Assert.Contains("SoundManager: plays tooth_braek", meanwhile);
        Assert.DoesNotContain("pliers: image on", meanwhile);
        // By 3.5 s after the pull the pliers image is back, and one socket doesn't finish the
        // step.
        var back = Do("wait 1");
        Assert.Contains("pliers: image on", back);
        Assert.DoesNotContain("PAN: plays PlasgoneAnimation", back);
        Assert.Contains("PAN: plays PlasgoneAnimation", Do("drag pliers through1", "wait 3.5"));
    }

    [Fact]
    public void NewTeethFillEachSocketAndOneSocketTwiceDoesNotFinish()
    {
        // Filling the same socket twice shows its new tooth but doesn't finish.
        var once = Do("drag tooth through through");
        Assert.Contains("throughNewTooth: image on", once);
        Assert.DoesNotContain("PAN: plays toothSgameAnimation", once);
        var both = Do("drag tooth through1");
        Assert.Contains("through1NewTooth: image on", both);
        Assert.Contains("PAN: plays toothSgameAnimation", both);
    }

    [Fact]
    public void SprayBringsTheSmileAndThreeSecondsLaterTheFinishedPanelAndAnAd()
    {
        var spray = Do("drag sprayer mouth");
        Assert.Contains("mouth: particles stop", spray);
        Assert.Contains("spray: particles play", spray);
        Assert.Contains("smileMouth2: shown", spray);
        Assert.Contains("PAN: plays SPRAYERgoneAnimation", spray);
        // 29 frames after the spray the pause panel is still hidden; two more frames bring the
        // exact sequence below.
        Assert.DoesNotContain("Pause: shown", Do("wait 2.9"));
        Assert.Equal(new[] { "PanelPauseThings0: hidden", "PanelPauseThings2: shown", "PanelPauseThings1: hidden",
            "paerticals1: particles stop", "Pause: shown", "AdsInappManager: interstitial ad requested" }, Do("wait 0.2"));
    }

    [Fact]
    public void GameMenuSlidesSwitchesMusicPausesAndAsksForMoreApps()
    {
        Assert.Equal(new[] { "SoundManager: plays buttonSound", "butns: plays SETTINGSBTN1Animation" }, Do("click SettingsBTN"));
        Assert.Equal(new[] { "SoundManager: plays buttonSound", "butns: plays SETTINGSBTN2Animation" }, Do("click SettingsBTN"));
        Assert.Equal(new[] { "SoundManager: plays buttonSound", "soundBTN: image on", "MusicManager: sound off" }, Do("click Sound"));
        Assert.Equal(new[] { "SoundManager: plays buttonSound", "soundBTN: image off", "MusicManager: sound on" }, Do("click Sound"));
        // Pausing also requests an interstitial ad.
        Assert.Equal(new[] { "Pause: shown", "AdsInappManager: interstitial ad requested" }, Do("click PauseBTN"));
        Assert.Equal(new[] { "Pause: hidden" }, Do("click Resume"));
        Assert.Contains("AdsInappManager: opens more apps", Do("click MORE"));
    }

    [Fact]
    public void ReplayReloadsTheGameAndHomeTheMenu()
    {
        var replay = Do("click PauseBTN", "click Replay", "wait 1");
        Assert.Contains("Scene: \"MainGame\" loads", replay);
        Assert.Contains("CloseMouth2: shown", replay);
        Assert.Contains("Scene: \"MainMenu\" loads", Do("click PauseBTN", "click Home", "wait 1"));
    }

    [Fact]
    public void NextPatientFollowsWrapsAfterTheFifthAndBackKeyLoadsTheSelection()
    {
        // Next goes from the third patient to the fourth; the back key returns to the selection
        // scene.
        Assert.Contains("CloseMouth3: shown", Do("drag sprayer mouth", "wait 3", "click NXTBTN", "wait 1"));
        Assert.Contains("Scene: \"selectionLEVEl 1\" loads", Do("key escape", "wait 1"));
        Assert.Contains("CloseMouth0: shown", Do("tap Whole4", "wait 1.5", "drag sprayer mouth", "wait 3", "click NXTBTN", "wait 1"));
        // Choosing the fifth patient and pressing Next wraps to patient 0, which is saved as
        // selectedPatient.
        Assert.Equal(0, PlayerPrefs.GetInt("selectedPatient"));
    }

    [Fact]
    public void AToolSoundDoesNotRestartWhileOnePlaysAndAnExitStopsIt()
    {
        var lines = Do("drag brush Yellow");
        // The brush sound plays once while the contact lasts, and leaving the spot stops it.
        Assert.Single(lines, "SoundManager: plays Toothbrush");
        Assert.Contains("SoundManager: sound stops", lines);
    }
}
