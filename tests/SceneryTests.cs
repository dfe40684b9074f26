/*
 * Checks the scenery scripts by running frames. The day cycle blends sky, walls, clouds, ambient
 * light and spotlight through its three times of day, and faster render cuts shadows,
 * anti-aliasing and a light. The intro camera flies at one logo, drops it and eases to the game
 * logo. The underwater camera swaps sea meshes, sounds, fog and air. Small material scripts fade
 * particle colours or scroll texture offsets by a fixed step per frame.
 */
using System;
using UnityEngine;
using Xunit;

public class SceneryTests : SceneTest
{
	[Fact]
	public void DayBlendsMourningToAfternoonToNightAndBack()
	{
		Scenes.GameScene scene = Scenes.Game();
		Material sky = scene.day.sky.GetComponent<Renderer>().materials[0];
		Material nightWall = scene.day.horizonWalls.GetChild(0).GetComponent<Renderer>().materials[1];
		CloudsToy clouds = (CloudsToy)GameObject.FindGameObjectWithTag("Cloud").GetComponent(typeof(CloudsToy));
		Engine.RunFrame(Frame);
		Assert.Equal(1, sky.color.a);
		Assert.Equal(200 / 255f, scene.day.horizonWalls.GetChild(0).GetComponent<Renderer>().materials[0].color.a);
		Assert.Equal(Color.white, clouds.CloudColor);

		// After 363 frames the cycle has moved from mourning to afternoon: the first sky layer is
		// transparent, the clouds take the afternoon colour and the third sky material uses a
		// transparent shader.
		Run(12.1f);
		Assert.Equal(dayTime.afternoon, scene.day.dayTimeHour);
		Assert.Equal(0, sky.color.a, 3);
		Assert.Equal(scene.day.afternoonCloudColor.g, clouds.CloudColor.g, 3);
		Assert.Equal("Transparent/Diffuse", scene.day.sky.GetComponent<Renderer>().materials[2].shader.name);

		// 360 more frames reach night, with the night ambient colour, a spotlight intensity of
		// 0.6, the night wall at 200/255 alpha and the first spark clear.
		Run(12);
		Assert.Equal(dayTime.night, scene.day.dayTimeHour);
		Assert.Equal(scene.day.nightAmbientColor.b, RenderSettings.ambientLight.b, 3);
		Assert.Equal(0.6f, scene.day.nightSporlight.intensity, 3);
		Assert.Equal(200 / 255f, nightWall.color.a, 3);
		Assert.Equal(0, scene.day.sparks.GetChild(0).GetComponent<Renderer>().material.color.a, 3);

		// 375 more frames wrap back to mourning, with the sky opaque and the first night material
		// back at the day colour.
		Run(12.5f);
		Assert.Equal(dayTime.mourning, scene.day.dayTimeHour);
		Assert.Equal(1, sky.color.a, 3);
		Assert.Equal(scene.day.rustyDayColor.b, scene.day.nightMaterials[0].color.b, 3);
	}

	[Fact]
	public void NightStartTurnsTheMoonAndRaisesTheSpotlightAndFasterRenderCutsTheExtras()
	{
		GUISettingss.fasterRender = true;
		Scenes.GameScene scene = Scenes.Game();
		// Starting at night with a cycle rate of 100 shortens the night start; fasterRender has
		// already cut shadows, anti-aliasing and the second light by the first frame.
		scene.day.dayTimeHour = dayTime.night;
		scene.day.cycleRate = 100;
		Engine.RunFrame(Frame);
		Assert.Equal(LightShadows.None, scene.day.mainLight.shadows);
		Assert.Equal(0, QualitySettings.antiAliasing);
		Assert.False(scene.day.secondaryLight.gameObject.activeSelf);

		Run(20.1f);
		// After 603 frames the moon sits at -3 degrees on x and the spotlight has risen to 1.5.
		Assert.Equal(-3, Mathf.DeltaAngle(0, scene.day.moon.localEulerAngles.x), 2);
		Assert.Equal(1.5f, scene.day.nightSporlight.intensity, 3);
	}

	[Fact]
	public void IntroFliesAtTheStudioLogoThenTheLogoFallsAndTheCameraEasesToTheGameLogo()
	{
		RandomCamera intro = Scenes.Intro();
		// After 117 frames the camera is still flying at the studio logo, and its cubes are
		// kinematic.
		Run(3.9f);
		Assert.InRange(intro.transform.position.y, -0.1f, 1.8f);
		Assert.Equal(intro.quabetixLogo.position, intro._target.position);
		Assert.True(intro.cubes.GetChild(0).GetComponent<Rigidbody>().isKinematic);

		// Six frames later the logo falls: a child of each group is released to physics with a
		// spin of 2 radians per second.
		Run(0.2f);
		foreach (Transform falling in new[] { intro.cubes.GetChild(3), intro.games.GetChild(0) })
		{
			Assert.False(falling.GetComponent<Rigidbody>().isKinematic);
			Assert.Equal(2, falling.GetComponent<Rigidbody>().angularVelocity.magnitude, 3);
		}
		// Another 120 frames bring the camera to (0, 0.48, -1.5) and its target to the game logo,
		// each within 0.05.
		Run(4);
		Assert.Equal(0, Vector3.Distance(intro.transform.position, new Vector3(0, 0.48f, -1.5f)), 1);
		Assert.Equal(0, Vector3.Distance(intro._target.position, intro.gameLogo.position), 1);
	}

	[Fact]
	public void UnderwaterCameraSwapsTheSeaSoundsAndAirAsItDivesAndSurfaces()
	{
		// The wind loop plays at half the effects volume, 0.4 from 0.8, and the splash at the full
		// 0.8.
		GUISettingss.volumeFX = 0.8f;
		Scenes.GameScene scene = Playing();
		UnderwaterCamera underwater = scene.underwater;
		Assert.Equal(0.4f, underwater.windLoopAS.volume);
		Assert.Equal(0.8f, underwater.waterSplash.volume);

		// Diving turns on fog, swaps the outer sea and walls for the inner sea and sparks, and
		// loops the underwater clip; two seconds there drain the air below 0.9.
		scene.camera.transform.position = new Vector3(0, -5, -10);
		Engine.RunFrame(Frame);
		Assert.True(RenderSettings.fog && UnderwaterCamera.isUnderwater);
		Assert.False(underwater.outerSea.GetComponent<MeshRenderer>().enabled || underwater.seaWalls.gameObject.activeSelf);
		Assert.True(underwater.innerSea.gameObject.activeSelf && underwater.underWaterSparks.gameObject.activeSelf);
		Assert.Same(underwater.underWaterLoop, underwater.windLoopAS.clip);
		Assert.True(underwater.windLoopAS.isPlaying);
		Run(2);
		Assert.True(scene.hud.airBar.localScale.x < 0.9f);

		// Surfacing reverses each swap, and 63 frames refill the air to 1.
		scene.camera.transform.position = new Vector3(0, 2, -10);
		Engine.RunFrame(Frame);
		Assert.False(RenderSettings.fog || UnderwaterCamera.isUnderwater || underwater.innerSea.gameObject.activeSelf);
		Assert.True(underwater.outerSea.GetComponent<MeshRenderer>().enabled && underwater.seaWalls.gameObject.activeSelf);
		Assert.Same(underwater.windLoop, underwater.windLoopAS.clip);
		Run(2.1f);
		Assert.Equal(1, scene.hud.airBar.localScale.x, 3);
	}

	[Fact]
	public void ToxicGasFadesItsFiveColoursAndRemovesItself()
	{
		Engine.NewScene();
		GameObject gas = Scenes.Make("Toxic Gas");
		gas.AddComponent<ParticleAnimator>().colorAnimation = new Color[] { Color.white, Color.white, Color.white, Color.white, Color.white };
		ToxicGasAlpha fade = gas.AddComponent<ToxicGasAlpha>();
		Engine.RunFrame(Frame);
		// Once fadeIt is set, six frames clear the alpha of all five colours, and the script
		// removes its own component.
		fade.fadeIt = true;
		Run(0.2f);

		Assert.All(gas.GetComponent<ParticleAnimator>().colorAnimation, color => Assert.Equal(0, color.a));
		Assert.Null(gas.GetComponent<ToxicGasAlpha>());
	}

	[Fact]
	public void ToxicWasteAndCloudsScrollAndTheUnderwaterTextureSways()
	{
		Engine.NewScene();
		GameObject waste = Scenes.Make("TOXIC WASTE");
		Scenes.Paint(waste, 1);
		waste.AddComponent<ToxicOffset>().offsetIncrements = 0.01f;
		GameObject clouds = Scenes.Make("Nubes");
		Scenes.Paint(clouds, 3);
		clouds.AddComponent<ToxicOffset>().offsetIncrements = 0.02f;
		GameObject waves = Scenes.Make("Underwater Waves");
		Scenes.Paint(waves, 1);
		waves.AddComponent<UnderwaterWaves>();
		// Run(0.1) is three frames, and each scrolled offset ends at two steps: 0.02 for the
		// waste's y and 0.04 for the third cloud material's x. The waves sway at 0.05 times the
		// sine of the time.
		Run(0.1f);

		Assert.Equal(0.02f, waste.GetComponent<Renderer>().material.mainTextureOffset.y, 4);
		Assert.Equal(0.04f, clouds.GetComponent<Renderer>().materials[2].mainTextureOffset.x, 4);
		Assert.Equal(0.05f * Math.Sin(Time.time), waves.GetComponent<Renderer>().material.mainTextureOffset.x, 4);
	}
}
