/*
 * Walks the menus from the splash through level and boat choice to the race. It checks which
 * panels are shown with Game.Shown, which relies on GameObject.Find over active objects only. It
 * also checks the loaded level, PlayerPrefs, audio pause and the captured output.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void SplashLoadsTheMainMenuAfterItsWait()
    {
        Game.Start();
        // The splash still stands at 2.9 s and level 1 has replaced it by 3.1 s, so the splash
        // wait lies between the two.
        Game.Run("wait 2.9");
        Assert.True(Game.Shown("Splash"));
        Assert.False(Game.Shown("GUIManager"));

        Game.Run("wait 0.2");

        Assert.Equal(1, Application.loadedLevel);
        Assert.True(Game.Shown("MainMenuP"));
        Assert.False(Game.Shown("Splash"));
        Assert.True(Game.Shown("SDKManager"));
    }

    [Fact]
    public void MenuButtonsShowTheirPanelsAndAskForAds()
    {
        var output = Game.Start("oppo");
        Game.Run("wait 3.1", "click GUIManager Buttons play");
        Assert.True(Game.Shown("LevelsP"));
        Assert.False(Game.Shown("MainMenuP"));
        // Pressing play must request native index 3 once; the total of 3 after rate-us below means
        // two of the later clicks request it as well.
        Assert.Equal(1, Game.Count(output, "[Android] UShowMultipleNativeInterstitialAd(3)"));

        Game.Run("click GUIManager LevelSelection 1", "click GUIManager Buttons back2");
        Assert.True(Game.Shown("LevelsP"));
        Assert.False(Game.Shown("selectionP"));

        Game.Run("click GUIManager Buttons back1");
        Assert.True(Game.Shown("MainMenuP"));
        Assert.False(Game.Shown("LevelsP"));

        Game.Run("click GUIManager Buttons quit");
        Assert.True(Game.Shown("Quitp"));
        Game.Run("click GUIManager Buttons no");
        Assert.True(Game.Shown("MainMenuP"));
        Assert.False(Game.Shown("Quitp"));

        Game.Run("click GUIManager Buttons rateus");
        Assert.Contains("Application.OpenURL https://play.google.com/store/apps/details?id=com.example.boatracing", output.ToString());
        Assert.Equal(3, Game.Count(output, "[Android] UShowMultipleNativeInterstitialAd(3)"));
    }

    [Fact]
    public void SoundButtonsFollowAndTheSavedChoiceIsAppliedAtTheNextStart()
    {
        Game.Start();
        Game.Run("wait 3.1", "click GUIManager Sounds soundon");
        Assert.True(AudioListener.pause);
        Assert.True(Game.Shown("SoundOFF"));
        Assert.False(Game.Shown("SoundON"));

        // Calling Scenes.Start without Game.Start keeps PlayerPrefs, so the saved sound-off choice
        // comes back: audio is not paused at start but is by the time the menu has loaded.
        Scenes.Start();
        Assert.False(AudioListener.pause);
        Game.Run("wait 3.1");
        Assert.True(AudioListener.pause);

        Game.Run("click GUIManager Sounds soundoff");
        Assert.False(AudioListener.pause);
        Assert.True(Game.Shown("SoundON"));
        Assert.False(Game.Shown("SoundOFF"));
        // Turning sound back on stores 2 under the sound key.
        Assert.Equal(2, PlayerPrefs.GetInt("sound"));
    }

    [Fact]
    public void WinningALevelUnlocksTheNextAndTheMenuOpensOnTheLevelList()
    {
        Game.Start();
        Game.Race(2, 1);
        // Winning level 2 with boat 1 and pressing next must go back to scene 1 with the level
        // list open.
        Game.Run("touch aus1 Finish", "wait 0.1", "click GameManager Buttons next", "wait 0.1");

        Assert.Equal(1, Application.loadedLevel);
        Assert.True(Game.Shown("LevelsP"));
        Assert.False(Game.Shown("MainMenuP"));
        var unlocked = Enumerable.Range(0, 15).Select(i => Game.Child("Levels", i).GetComponent<Button>().interactable);
        // Only the first three of the 15 level buttons may be interactable.
        Assert.Equal(new[] { true, true, true }.Concat(Enumerable.Repeat(false, 12)), unlocked);
    }

    [Fact]
    public void ChoosingALevelAndABoatLoadsThatRaceFiveSecondsLater()
    {
        Game.Start();
        Game.Run("wait 3.1", "click GUIManager Buttons play", "click GUIManager LevelSelection 4");
        Assert.True(Game.Shown("selectionP"));
        Assert.False(Game.Shown("LevelsP"));

        // Choices are 1-based and children 0-based, so boat 6 is expected to turn on Players child
        // 5 and level 4 to turn on Levels child 3.
        Game.Run("click GUIManager PlayerSelection 6");
        Assert.True(Game.Shown("LoadingP"));
        Assert.False(Game.Shown("selectionP"));
        // The race scene must not load by 4.9 s after the boat choice but must by 5.1 s.
        Game.Run("wait 4.9");
        Assert.Equal(1, Application.loadedLevel);

        Game.Run("wait 0.2");
        Assert.Equal(2, Application.loadedLevel);
        Assert.True(Game.Child("Players", 5).gameObject.activeSelf);
        Assert.True(Game.Child("Levels", 3).gameObject.activeSelf);
    }
}
