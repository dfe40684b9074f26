/*
 * Clicks the drawn controls of the settings screen and reads the static settings they change.
 * Controls are looked up in the list of what the GUI drew, by text or by kind and order. The
 * indices here therefore follow the order in which the screen draws its sliders, toggles and grid
 * entries.
 */
using UnityEngine;
using Xunit;

public class SettingsTests : SceneTest
{
	static GUI.Drawn Control(string kind, int index)
	{
		return GUI.drawn.FindAll(d => d.kind == kind)[index];
	}

	[Fact]
	public void EachDifficultyVolumeToggleAndFlagSetsItsSetting()
	{
		Scenes.Settings();
		Engine.RunFrame(Frame);
		Scenes.Click(GUI.drawn.Find(d => d.text == "Advanced"));
		Assert.Equal(2, GUISettingss.selectionLevel);
		Scenes.Click(GUI.drawn.Find(d => d.text == "Beginner"));
		Assert.Equal(0, GUISettingss.selectionLevel);
		Scenes.Click(GUI.drawn.Find(d => d.text == "Intermediate"));
		Assert.Equal(1, GUISettingss.selectionLevel);
		// Clicking a label that is not a difficulty leaves the level unchanged.
		Scenes.Click(GUI.drawn.Find(d => d.text == "Sounds Volume"));
		Assert.Equal(1, GUISettingss.selectionLevel);

		// A click 50 pixels into the first slider sets the effects volume to 0.25; after clicks on
		// the other two sliders, both read 0.5.
		GUI.click = new Vector2(Control("Slider", 0).rect.x + 50, Control("Slider", 0).rect.y + 1);
		Engine.RunFrame(Frame);
		Scenes.Click(Control("Slider", 1));
		Scenes.Click(Control("Slider", 2));
		Assert.Equal(0.25f, GUISettingss.volumeFX, 3);
		Assert.Equal(0.5f, GUISettingss.volumeBG, 3);
		Assert.Equal(0.5f, GUISettingss.volumeVO, 3);

		// Clicking all four toggles turns xRated, relaxMode and fasterRender on, and turns
		// showInstructions, which starts on, off.
		for (int toggle = 0; toggle < 4; toggle++)
			Scenes.Click(Control("Toggle", toggle));
		Assert.True(GUISettingss.xRated && GUISettingss.relaxMode && GUISettingss.fasterRender);
		Assert.False(GUISettingss.showInstructions);
		// Grid entries after the first three select a language, so entry 3 + 11 sets language 11.
		Scenes.Click(Control("Grid", 3 + 11));
		Assert.Equal(11, GUISettingss.defaultLanguage);
	}

	[Fact]
	public void DownloadShowsOnlyForANewerDesktopBuildAndOpensThePlatformsAddress()
	{
		Scenes.Settings();
		Engine.RunFrame(Frame);
		// No button is drawn while the published version matches; a newer one on a desktop
		// platform shows the download button.
		Assert.Empty(GUI.drawn.FindAll(d => d.kind == "Button"));
		PlayIntroSound.publmayorversion = PlayIntroSound.mayorversion + 1;
		Application.platform = RuntimePlatform.WindowsPlayer;
		Engine.RunFrame(Frame);
		Scenes.Click(GUI.drawn.Find(d => d.text == "Download New Version"));
		Assert.Equal("http://downloads.example/RastyPelican/downloads/Windows/RastyPelican.zip", Application.openedURL);

		// With unibill set, or on a mobile build, the button is hidden again.
		GUIAbout.unibill = true;
		Engine.RunFrame(Frame);
		Assert.False(Drawn("Download New Version"));
		GUIAbout.unibill = false;
		PlayIntroSound.mobile = true;
		Engine.RunFrame(Frame);
		Assert.False(Drawn("Download New Version"));
	}

	[Fact]
	public void NarrowScreensAreScaledToA1280WideLayout()
	{
		Screen.width = 640;
		Screen.height = 480;
		Scenes.Settings();
		Engine.RunFrame(Frame);

		// A 640-wide screen is scaled by 0.5, so rectangles are laid out in a 1280 by 960 space,
		// with the Difficulty label 440 left of centre and 160 above it.
		Assert.Equal(0.5f, GUI.matrix[0, 0], 3);
		Assert.Equal(new Rect(1280 / 2 - 440, 960 / 2 - 160, 200, 40), GUI.drawn.Find(d => d.text == "Difficulty").rect);
	}
}
