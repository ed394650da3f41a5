/*
 * Checks the main menu and level selection through the same click, wait and key commands. The
 * tests assert on active panels, which music source plays, the lock state of level buttons,
 * PlayerPrefs, and the [ads], [store] and [device] lines in the captured console. Purchases follow
 * GSSInAppPurchases.PaidForTest, which the GameTest constructor sets false and one test sets true.
 * Some tests call Commands.Start again to see what a later menu start does with prefs left from
 * the first.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Unlocked needs three things: an interactable button, and disabled Images on both the first
    /// and second children. An interactable button alone does not count.
    /// </summary>
    static bool Unlocked(int level) => Find("Level" + level).GetComponent<Button>().interactable
        && !Find("Level" + level).transform.GetChild(0).GetComponent<Image>().enabled
        && !Find("Level" + level).transform.GetChild(1).GetComponent<Image>().enabled;

    [Fact]
    public void MenuStartPlaysMusicAndShowsTheBannerAfterThreeSecondsOnlyOnTheFirstStart()
    {
        Assert.True(Find("MainMenuMusic").GetComponent<AudioSource>().isPlaying);
        // The panel ad is logged at once, the banner only after the 3 second wait.
        Assert.Contains("[ads] panel view 3", Log);
        Assert.DoesNotContain("[ads] banner", Log);
        Run("wait 3");
        Assert.Contains("[ads] banner", Log);

        PlayerPrefs.SetInt("RemoveAds", 1);
        Commands.Start();
        Assert.False(Active("RemoveAds"));
        PlayerPrefs.SetInt("RemoveAds", 0);
        Commands.Start();
        // Splitting on the text counts its occurrences, since two lines give three pieces. No wait
        // runs after either later start, so the second banner line came without the 3 second
        // delay.
        Assert.Equal(2, Log.Split("[ads] banner").Length - 1);
    }

    [Fact]
    public void PlayOpensLevelSelectionWithLevelsUpToTheUnlockCount()
    {
        PlayerPrefs.SetInt("unlockLevel", 3);
        Run("click playButton");
        Assert.True(Active("LevelSelection"));
        Assert.False(Active("MainMenu"));
        Assert.True(Find("SelectionScreenMusic").GetComponent<AudioSource>().isPlaying);
        Assert.False(Find("MainMenuMusic").GetComponent<AudioSource>().isPlaying);
        // With unlockLevel 3, levels 1 to 3 are open, level 4's button is not interactable, and
        // UnlockAll is still offered.
        Assert.True(Unlocked(1) && Unlocked(3));
        Assert.False(Find("Level4").GetComponent<Button>().interactable);
        Assert.True(Active("UnlockAll"));
    }

    [Fact]
    public void UnlockCountRules()
    {
        Run("click playButton");
        Assert.True(Unlocked(1));
        Assert.False(Unlocked(2));
        Run("click PlayLevel 2");
        // A locked level's button refuses the click and only logs this.
        Assert.Contains("That button is not on screen or is locked", Log);

        PlayerPrefs.SetInt("unlockLevel", 26);
        Commands.Start();
        Run("click playButton");
        Assert.True(Unlocked(26));
        // Once all 26 levels are open, UnlockAll is hidden.
        Assert.False(Active("UnlockAll"));
    }

    [Fact]
    public void PlayLevelSavesTheLevelAndLoadsLevel1()
    {
        PlayerPrefs.SetInt("unlockLevel", 2);
        Run("click playButton");
        Commands.Run("click PlayLevel 2");
        Assert.Equal(2, PlayerPrefs.GetInt("Selected_level"));
        // Every level plays in the scene named Level1. The chosen level shows as its own active
        // Level2 object, and Selected_level records it.
        Assert.Equal("Level1", Application.loadedLevelName);
        Assert.True(Active("Level2"));
    }

    [Fact]
    public void BackSettingsAboutUsRateUsAndPrivacyPolicy()
    {
        Run("click playButton", "click backButton");
        Assert.True(Active("MainMenu"));
        Assert.False(Active("LevelSelection"));
        // Back swaps the music as well as the panels.
        Assert.True(Find("MainMenuMusic").GetComponent<AudioSource>().isPlaying);
        Assert.False(Find("SelectionScreenMusic").GetComponent<AudioSource>().isPlaying);

        Run("click SettingClicked");
        Assert.True(Active("SettingsPanel"));
        Run("click PolicyButton", "click SettingClickedOff");
        // The privacy button opens its page through Application.OpenURL, which only logs it.
        Assert.Contains("[device] open http://studio.example/privacy/", Log);
        Assert.False(Active("SettingsPanel"));
        Run("click AboutUsClicked");
        Assert.True(Active("AboutUsPanel"));
        Run("click AboutUsOff", "click rateUSButton");
        Assert.False(Active("AboutUsPanel"));
        Assert.True(Active("RateUsDialog"));
    }

    [Fact]
    public void PurchasesAnswerUnpaidSoNothingChanges()
    {
        Run("click RemoveAdsButtonPressed", "click playButton", "click UnlockAllButtonPressed");
        // Unpaid purchases log not paid. RemoveAds stays 0, unlockLevel is never written, and
        // level 2 stays locked.
        Assert.Contains("[store] purchase com.elritro.offroad.us.army.transport.unlockall: not paid", Log);
        Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds"));
        Assert.False(PlayerPrefs.HasKey("unlockLevel"));
        Assert.False(Unlocked(2));
        Assert.True(Active("UnlockAll"));
    }

    [Fact]
    public void PaidPurchasesRemoveAdsAndUnlockAllLevels()
    {
        GSSInAppPurchases.PaidForTest = true;
        Run("click RemoveAdsButtonPressed");
        Assert.False(Active("RemoveAds"));
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));

        Run("click playButton", "click UnlockAllButtonPressed");
        // A paid unlock writes 26, and all 26 buttons pass Unlocked.
        Assert.Equal(26, PlayerPrefs.GetInt("unlockLevel"));
        Assert.True(Enumerable.Range(1, 26).All(Unlocked));
        Assert.False(Active("UnlockAll"));
    }

    [Fact]
    public void WatchingAVideoPlaysThatLevelAsAVideoLevel()
    {
        Run("click playButton", "click WatchVideoClicked 5");
        Assert.Equal("Level1", Application.loadedLevelName);
        Assert.True(GameConstants.isWatchVideoPlayLevel);
        Assert.True(Active("Level5"));
        // Watching a video plays level 5 without touching unlockLevel, whose default here is 1.
        Assert.Equal(1, PlayerPrefs.GetInt("unlockLevel", 1));
    }

    [Fact]
    public void WithNoVideoTheNoticeShowsForOneAndAHalfSeconds()
    {
        // With no video, the notice shows and is gone by 1.5 seconds, and no level loads.
        Run("video off", "click playButton", "click WatchVideoClicked 5");
        Assert.True(Active("VideoNotAvailable"));
        Run("wait 1.5");
        Assert.False(Active("VideoNotAvailable"));
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void AMenuThatIsGoneDoesNotReactToAFinishedVideo()
    {
        Run("click playButton", "click PlayLevel 1");
        // A rewarded video that finishes after the menu has loaded level 1 leaves
        // isWatchVideoPlayLevel false.
        ConsoliGSSUtills.showRewardedVideo();
        Run("wait 0.1");
        Assert.False(GameConstants.isWatchVideoPlayLevel);
    }

    [Fact]
    public void EscapeOnTheMainMenuShowsTheExitAd()
    {
        Run("click playButton", "key escape");
        // Escape on level selection shows no exit ad; only back on the main menu does it show one.
        Assert.DoesNotContain("[ads] exit ad", Log);
        Run("click backButton", "key escape");
        Assert.Contains("[ads] exit ad", Log);
    }
}
