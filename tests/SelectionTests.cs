/*
 * Checks the patient carousel, entered from the menu by Play and one second of frames. A second
 * step right after the first shows no further patient, so the steps here are a second apart. The
 * tests walk the five patients with clicks and swipes, try both ends, the back key, and a tap that
 * picks a patient and loads the game.
 */
using UnityEngine;
using Xunit;

public class SelectionTests : GameTest
{
    /// <summary>
    /// Taken before Play, so the back-key test can check that the menu's own SoundManager is the
    /// one that survives and that no second one is left.
    /// </summary>
    readonly GameObject firstSoundManager;

    public SelectionTests()
    {
        firstSoundManager = GameObject.Find("SoundManager");
        Do("click PlayBTN", "wait 1");
    }

    [Fact]
    public void ButtonsStepThroughThePatientsWithAOneSecondLock()
    {
        var lines = Do("click BTNright", "click BTNright");
        Assert.Contains("Name: text \"Carter\"", lines);
        // The second click comes right after the first, with no wait, and shows nothing new.
        Assert.DoesNotContain("Name: text \"Darwin\"", lines);
        Assert.Equal(new[] { "SoundManager: plays buttonSound", "Whole2: plays cameAnimation", "Name: text \"Darwin\"",
            "Age: text \"35\"", "Height: text \"5'8\"", "Job: text \"Police Man\"", "Whole1: plays GoneAnimation" },
            Do("wait 1", "click BTNright"));
        Assert.Contains("Name: text \"Carter\"", Do("wait 1", "click BTNleft"));
    }

    [Fact]
    public void StepsPastEitherEndChangeNothingShown()
    {
        Assert.Empty(Do("click BTNleft", "wait 1"));
        Do("click BTNright", "wait 1", "click BTNright", "wait 1", "click BTNright", "wait 1", "click BTNright", "wait 1");
        Assert.Equal(new[] { "SoundManager: plays buttonSound" }, Do("click BTNright", "wait 1"));
        Assert.Contains("Name: text \"Gayle\"", Do("click BTNleft"));
    }

    [Fact]
    public void HorizontalSwipesStepAndVerticalOnesDoNot()
    {
        Assert.Contains("Name: text \"Carter\"", Do("swipe -100 40"));
        Assert.Contains("Name: text \"Boston\"", Do("wait 1", "swipe 100 -40"));
        Assert.Empty(Do("wait 1", "swipe 10 100", "wait 1"));
    }

    [Fact]
    public void BackKeyLoadsTheMenuKeepingTheFirstSoundManager()
    {
        var lines = Do("key escape", "wait 1");
        Assert.Equal("SoundManager: plays buttonSound", lines[0]);
        Assert.Contains("Scene: \"MainMenu\" loads", lines);
        Assert.Same(firstSoundManager, GameObject.Find("SoundManager"));
        Assert.Single(Engine.all, g => g.name == "SoundManager");
    }

    [Fact]
    public void ATapOnAModelChoosesItsPatientAndOneBesideThemDoesNothing()
    {
        // A swipe of 0 0 is a press and release at Empty, outside every model's bounds.
        Assert.Empty(Do("swipe 0 0", "wait 1"));
        var lines = Do("tap Whole3", "wait 1");
        Assert.Equal(3, PlayerPrefs.GetInt("selectedPatient"));
        Assert.Equal(new[] { "Debug: Whole3", "Scene: \"MainGame\" loads", "CloseMouth3: shown" }, lines);
    }
}
