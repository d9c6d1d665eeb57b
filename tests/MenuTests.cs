/*
 * Checks the menu-side scripts against the simulated engine: level choice and unlocking, level
 * icons, the chain of next-level loads, the volume panel, tutorial and one-shot buttons, and the
 * sound-effect player. Scene loads are read back through SceneManager.loaded, so tests clear it
 * before the call they check. The world and fields such as LevelSelect.level and
 * ChangeScene.levelsCompleted are static and outlive a test, so each test resets what it reads
 * before building its objects.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void ChoosingALevelLoadsItAndUnlocksTheNextButNotFor7Or8OrAnEarlierLevel()
    {
        // Reset so that a level unlocked by an earlier test cannot change the result.
        LevelSelect.level = 0;
        var select = new LevelSelect();
        select.changeScene(2);
        Assert.Equal("2", SceneManager.loaded);
        // Choosing 2 set the unlock mark to 3; neither 7 nor the earlier level 1 may move it,
        // though level 1 still loads, so returnLevel must still give 3.
        select.changeScene(7);
        select.changeScene(1);
        Assert.Equal("1", SceneManager.loaded);
        Assert.Equal(3, select.returnLevel());
    }

    [Fact]
    public void LevelIconsGreyAndDisableLockedLevelsAndWhitenUnlockedOnes()
    {
        World.Clear();
        LevelSelect.level = 0;
        // Choosing level 2 unlocks up to level 3, so the icon for 3 should open and the icon for 4
        // stay locked.
        Level.Put("Main Camera", 0, 0).AddComponent<LevelSelect>().changeScene(2);
        var icons = new LevelIcon[2];
        for (int i = 0; i < 2; i++)
        {
            GameObject icon = Level.Put("Level", i, 0);
            icon.AddComponent<Image>();
            icon.AddComponent<Button>();
            icons[i] = icon.AddComponent<LevelIcon>();
            icons[i].level = 3 + i;
        }
        // One frame lets the icons apply the unlock state before their buttons and colours are
        // read.
        Level.Run(1);
        Assert.True(icons[0].GetComponent<Button>().interactable);
        Assert.Equal(Color.white, icons[0].GetComponent<Image>().color);
        Assert.False(icons[1].GetComponent<Button>().interactable);
        Assert.Equal(Color.gray, icons[1].GetComponent<Image>().color);
    }

    [Fact]
    public void NextLevelLoadsScene8SixTimesThenTheLeaderboard()
    {
        // The counter is static and would otherwise carry over from an earlier run.
        ChangeScene.levelsCompleted = 0;
        // Seven calls in all: the first six expect scene "8", the seventh the leaderboard.
        for (int i = 0; i < 7; i++)
        {
            // Each call comes from a newly loaded scene that holds the script.
            World.Clear();
            ChangeScene next = Level.Put("Next", 0, 0).AddComponent<ChangeScene>();
            // The script gets its first frame before it is called, as in a loaded scene.
            Level.Run(1);
            // Cleared so the assert sees only the load made by this call.
            SceneManager.loaded = null;
            next.changeScene();
            Assert.Equal(i < 6 ? "8" : "Leaderboard", SceneManager.loaded);
        }

        SceneManager.loaded = null;
        // Created with new and called directly, with no object in the scene.
        new GoToNewScene().changeScene();
        Assert.Equal("Leaderboard", SceneManager.loaded);
    }

    [Fact]
    public void TheVolumePanelStartsHiddenTogglesAndAppliesItsSlider()
    {
        World.Clear();
        volume panel = Level.Put("VolumePanel", 0, 0).AddComponent<volume>();
        panel.mainSlider = Level.Put("VolumeSlider", 0, 0).AddComponent<Slider>();
        // After its first frame the panel is hidden by an x scale of 0.
        Level.Run(1);
        Assert.Equal(0, panel.transform.localScale.x);
        panel.turnVisibleOrInvisible();
        Assert.Equal(1, panel.transform.localScale.x);
        panel.turnVisibleOrInvisible();
        Assert.Equal(0, panel.transform.localScale.x);

        // changeVolume is expected to take the slider value into both the saved "volume"
        // preference and the listener volume.
        panel.mainSlider.value = 0.25f;
        panel.changeVolume();
        Assert.Equal(0.25f, PlayerPrefs.GetFloat("volume"));
        Assert.Equal(0.25f, AudioListener.volume);
    }

    [Fact]
    public void TutorialTextChangesAndGoesOnTheSecondPressAsDoesAOneShotButton()
    {
        World.Clear();
        GameObject tutorial = Level.Put("Tutorial", 0, 0);
        Text text = tutorial.AddComponent<Text>();
        tutorial.AddComponent<TutorialScript>().s = "Hold right";
        ButtonDone done = Level.Put("Done", 0, 0).AddComponent<ButtonDone>();
        ButtonScript button = Level.Put("Button", 0, 0).AddComponent<ButtonScript>();
        Level.Run(1);
        Assert.Equal("Hold right", text.text);
        tutorial.GetComponent<TutorialScript>().changeText("Jump");
        Assert.Equal("Jump", text.text);

        // The first press of each leaves its object in place; only the second removes it.
        tutorial.GetComponent<TutorialScript>().buttonPressed();
        done.buttonPressed();
        Assert.NotNull(GameObject.Find("Tutorial"));
        Assert.NotNull(GameObject.Find("Done"));
        tutorial.GetComponent<TutorialScript>().buttonPressed();
        done.buttonPressed();
        Assert.Null(GameObject.Find("Tutorial"));
        Assert.Null(GameObject.Find("Done"));

        // turnInvisible scales the button to zero and turnVisible back to one.
        button.turnInvisible();
        Assert.Equal(Vector3.zero, button.transform.localScale);
        button.turnVisible();
        Assert.Equal(new Vector3(1, 1, 1), button.transform.localScale);
    }

    [Fact]
    public void EachSoundEffectPlaysItsOwnSource()
    {
        // The Level constructor gives each public field of SFXPlaying its own AudioSource.
        SFXPlaying sfx = new Level().sfx;
        foreach (FieldInfo source in typeof(SFXPlaying).GetFields())
        {
            // Relies on each method being named "Play" plus its field name; right after each call,
            // that source must show exactly one play.
            typeof(SFXPlaying).GetMethod("Play" + source.Name).Invoke(sfx, null);
            Assert.Equal(1, ((AudioSource)source.GetValue(sfx)).plays);
        }
    }
}
