/*
 * Checks the main menu from its first frame: the music volume and icon printed at start, the
 * single scene load after Play, the back key's ad and popup, and each link button's output. Each
 * expected list is the whole output of its commands, so any extra printed line fails.
 */
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MenuOpensWithFullMusicAndTheIcon()
    {
        Assert.Equal(new[] { "Scene: \"MainMenu\" loads", "MusicManager: volume 1", "CrossPromotion: icon shown" }, Screen());
    }

    [Fact]
    public void PlayLoadsTheSelectionOnce()
    {
        Assert.Equal(new[] { "SoundManager: plays buttonSound", "MusicManager: volume 0.3", "CrossPromotion: icon hidden",
            "Scene: \"selectionLEVEl 1\" loads" }, Do("click PlayBTN"));
        // Two seconds is twenty frames; a second load request would print another Scene line.
        Assert.DoesNotContain(Do("wait 2"), l => l.StartsWith("Scene:"));
    }

    [Fact]
    public void BackKeyAsksForAnAdAndTheQuitPopup()
    {
        Assert.Equal(new[] { "SoundManager: plays buttonSound", "AdsInappManager: interstitial ad requested",
            "PopupCanvas: quit popup shown" }, Do("key escape"));
    }

    [Fact]
    public void LinksOpenTheirPagesAndRemoveAdsOnlySounds()
    {
        Assert.Equal(new[] { "SoundManager: plays buttonSound", "AdsInappManager: opens the privacy policy" }, Do("click Privacy_Policy"));
        Assert.Equal(new[] { "SoundManager: plays buttonSound", "AdsInappManager: opens rate us" }, Do("click RateBTN"));
        Assert.Equal(new[] { "SoundManager: plays buttonSound", "AdsInappManager: opens more apps" }, Do("click MoreBTN"));
        Assert.Equal(new[] { "SoundManager: plays buttonSound" }, Do("click Remove_Ads"));
    }
}
