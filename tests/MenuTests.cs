/*
 * Checks that menu actions switch panels and update stored settings and the audio mixer, and that
 * stored choices such as volumes and the speedometer type still apply after a scene is loaded
 * again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void PlayFillsTheLoadingBarThenLoadsTheGame()
	{
		Load("Main_Menu");
		// By 0.06 s the loading bar sits between 0.1 and 0.9, since the async load rises over a
		// few frames to 0.9. By 0.36 s the game scene is active.
		Get<MenuManager>("MenuManager").Play();
		Wait(0.06f);
		Assert.True(Find("Canvas/LoadingPanel").activeInHierarchy);
		Assert.InRange(Get<Slider>("Canvas/LoadingPanel/LoadingBar").value, 0.1f, 0.9f);
		Wait(0.3f);
		Assert.Equal("MainScene", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void VolumesAreStoredAppliedAndKeptOverMenuLoads()
	{
		Load("Main_Menu");
		// Levels go both to the mixer and to PlayerPrefs, and a fresh menu load applies the stored
		// values to the mixer and the sfx slider. The PlayerPrefs key sfxvol and the mixer
		// parameter sfxVol differ in case.
		Get<MixLevels>("MenuManager").SetMusicLvl(-10);
		Get<MixLevels>("MenuManager").SetSfxLvl(-2);
		Assert.Equal(-10, Scenes.mixer.values["MusicVol"]);
		Assert.Equal(-2, PlayerPrefs.GetFloat("sfxvol"));
		Load("Main_Menu");
		Assert.Equal(-10, Scenes.mixer.values["MusicVol"]);
		Assert.Equal(-2, Scenes.mixer.values["sfxVol"]);
		Assert.Equal(-2, Get<Slider>("Canvas/SettingsPanel/Sfx").value);
	}

	[Fact]
	public void RecordsPanelShowsTheStoredTable()
	{
		// A single stored record at index 0 should appear as Name0 and Score0 once showRecord has
		// run.
		PlayerPrefs.SetString("name0", "Ann");
		PlayerPrefs.SetInt("score0", 40);
		Load("Main_Menu");
		Get<MenuManager>("MenuManager").showRecordPanel();
		Get<showrec>("Canvas").showRecord();
		Assert.False(Find("Canvas/MenuPanel").activeSelf);
		Assert.Equal("Ann", Shown("Canvas/RecordsPanel/Name0"));
		Assert.Equal("40", Shown("Canvas/RecordsPanel/Score0"));
		Get<MenuManager>("MenuManager").hiddenRecordPanel();
		Assert.True(Find("Canvas/MenuPanel").activeSelf);
	}

	[Fact]
	public void ExitPromptNoReturnsToTheMenuAndYesQuits()
	{
		Load("Main_Menu");
		Get<MenuManager>("MenuManager").QuitGame();
		Assert.True(Find("Canvas/ExitPanel").activeSelf);
		Get<ExitGame>("MenuManager").No();
		Assert.True(Find("Canvas/MenuPanel").activeSelf);
		Assert.False(Application.quitRequested);
		// Yes only sets Application.quitRequested, a static flag, so the test clears it
		// afterwards.
		Get<ExitGame>("MenuManager").Yes();
		Assert.True(Application.quitRequested);
		Application.quitRequested = false;
	}

	[Fact]
	public void SpeedometerChoiceIsShownInTheMenuAndInTheGame()
	{
		PlayerPrefs.SetInt("selectedSpeedo", 0);
		Load("Main_Menu");
		// next moves the stored choice from analog to digital, and the label, trailing space
		// included, is read a frame later. In the game, panel D shows; setting the choice back to
		// 0 swaps to panel A within a frame.
		Get<SpeedoSelection>("Canvas/MenuPanel/Speedometer").next();
		Wait(0.02f);
		Assert.Equal("digital ", Shown("Canvas/MenuPanel/Speedometer"));
		Load("MainScene");
		Assert.True(Find("GameCanvas/PlayPanel/D").activeSelf);
		Assert.False(Find("GameCanvas/PlayPanel/A").activeSelf);
		PlayerPrefs.SetInt("selectedSpeedo", 0);
		Wait(0.02f);
		Assert.True(Find("GameCanvas/PlayPanel/A").activeSelf);
	}

	[Fact]
	public void PlayButtonShowsThePressedSpriteWhileHovered()
	{
		Load("Main_Menu");
		// Hovering swaps the Image sprite to "play pressed", and leaving restores "play".
		Get<changeimage>("Canvas/MenuPanel/Play").PointerEnter();
		Assert.Equal("play pressed", Get<Image>("Canvas/MenuPanel/Play").sprite.name);
		Get<changeimage>("Canvas/MenuPanel/Play").PointerOut();
		Assert.Equal("play", Get<Image>("Canvas/MenuPanel/Play").sprite.name);
	}
}
