/*
 * Switches the settings screen's language by clicking the untitled grid entries, which are the
 * flags. It checks the translated labels and that a key with no entry comes back unchanged in
 * either language.
 */
using UnityEngine;
using Xunit;

public class LanguageTests : SceneTest
{
	[Fact]
	public void SecondFlagShowsTheSpanishWordsAndMissingKeysComeBackAsThemselves()
	{
		Scenes.Settings();
		Engine.RunFrame(Frame);
		Assert.True(Drawn("Difficulty"));
		Scenes.Click(GUI.drawn.FindAll(d => d.kind == "Grid" && d.text == "")[1]);
		Engine.RunFrame(Frame);

		Assert.True(Drawn("Dificultad") && Drawn("Modo relajado"));
		Assert.Equal("No Such Key", LanguageManager.GetText("No Such Key"));
		Scenes.Click(GUI.drawn.FindAll(d => d.kind == "Grid" && d.text == "")[2]);
		Assert.Equal("Relax Mode", LanguageManager.GetText("Relax Mode"));
	}
}
