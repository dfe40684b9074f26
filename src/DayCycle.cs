/*
 * Runs a repeating three-phase sky cycle (mourning, afternoon, night, then back to mourning) by
 * changing colors, alphas, light angles and intensities on scene objects. Start applies the look
 * of whichever phase dayTimeHour holds, then schedules the first transition cycleRate seconds
 * ahead. Update waits until Time.time passes nextCycle and records the transition's start on its
 * first frame. It then blends each property from the current phase's values to the next phase's
 * with Mathf.SmoothStep over duration seconds. When the blend ends it advances dayTimeHour and
 * schedules the next transition; the moon and night spotlight are also driven by iTween tweens.
 */
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

/// <summary>
/// Reads all inspector references without null checks. sky needs at least three materials, each
/// child of horizonWalls needs a Renderer with two materials and a MaterialAlpha component, and
/// each child of sparks needs a Renderer.
/// </summary>
[System.Serializable]
public class DayCycle : MonoBehaviour
{
	/// <summary>
	/// Time.time after which Update begins the next transition; set cycleRate seconds after Start
	/// and after each finished transition.
	/// </summary>
	public float nextCycle;
	/// <summary>
	/// Seconds each phase is held before its outgoing transition starts; with 60 here and duration
	/// 60, a full three-phase loop takes about 3 × (60 + 60) = 360 seconds.
	/// </summary>
	public float cycleRate = 60f;
	/// <summary>
	/// Length in seconds of each iTween moon rotation and of the spotlight ramp started when the
	/// scene opens at night.
	/// </summary>
	public float moonTime = 60;
	/// <summary>
	/// True while a transition runs; its change from false to true on the transition's first frame
	/// is what captures startTime, so it must be cleared whenever a transition ends.
	/// </summary>
	public bool cycleFlag;
	public Color mourningCloudColor;
	public Color mourningMainCloudColor;
	public Color mourningSecondaryCloudColor;
	public Color mourningMainLightColor;
	public Vector3 mourningLightAngle;
	public Color mourningAmbientColor;
	/// <summary>
	/// When faster rendering is on, Start copies this color over mourningAmbientColor itself, so
	/// later blends to and from mourning use it as well.
	/// </summary>
	public Color mourningAmbientColorFastRender;
	public Color mourningFogColor;
	public Color mourningSandColor;
	public Color mourningSeaColor;
	public Color afternoonCloudColor;
	public Color afternoonSecondaryCloudColor;
	public Color afternoonMainLightColor;
	public Vector3 afternoonLightAngle;
	public Color nightCloudColor;
	public Color nightMainCloudColor;
	public Color nightSecondaryCloudColor;
	public Color nightMainLightColor;
	public Vector3 nightLightAngle;
	public Color nightAmbientColor;
	public Color nightFogColor;
	public Color nightSandColor;
	public Color nightSeaColor;
	/// <summary>
	/// Color written to every nightMaterials entry at night; rustyDayColor is the color they are
	/// blended from and back to.
	/// </summary>
	public Color nightMaterialsColor;
	public Color rustyDayColor;
	/// <summary>
	/// Only the alpha of this color is used, as the sparks' daytime opacity that fades to zero for
	/// night.
	/// </summary>
	public Color sparksColor;
	public Material[] nightMaterials;
	/// <summary>
	/// Renderer with at least three materials: 0 and 1 are crossfaded through their alpha, and 2
	/// has its shader switched during transitions.
	/// </summary>
	public GameObject sky;
	public GameObject sea;
	public Transform sparks;
	/// <summary>
	/// Each child's material 0 is the day variant and material 1 the night variant; they are
	/// crossfaded between zero and the child's MaterialAlpha alpha divided by 255.
	/// </summary>
	public Transform horizonWalls;
	public Transform moon;
	public Transform seaSand;
	public CloudsToy clouds;
	public Light mainLight;
	public Light secondaryLight;
	/// <summary>
	/// Set through LigthIntensity by an iTween tween when opening at night, and by SmoothStep
	/// during the afternoon-to-night (0 to 0.6) and night-to-mourning (0.6 to 0) transitions.
	/// </summary>
	public Light nightSporlight;
	/// <summary>
	/// Length in seconds of each transition; it must be positive because animTime divides by it.
	/// </summary>
	public float duration = 60f;
	/// <summary>
	/// Time.time of the running transition's first frame; meaningful only while cycleFlag is true.
	/// </summary>
	float startTime;
	/// <summary>
	/// Current phase. Its inspector value picks the starting look in Start, and Update advances it
	/// from mourning to afternoon to night and back to mourning.
	/// </summary>
	public dayTime dayTimeHour;

	public void Start()
	{
		// Found by tag and component name, so the scene needs an object tagged Cloud that carries
		// a CloudsToy. Any value assigned to clouds in the inspector is replaced here.
		clouds = (CloudsToy)GameObject.FindGameObjectWithTag("Cloud").GetComponent("CloudsToy");
		// Faster-render mode drops shadows, anti-aliasing and the secondary light for the session.
		// The secondary light's intensity is still written later, but its object is inactive.
		if (GUISettingss.fasterRender)
		{
			mainLight.shadows = LightShadows.None;
			QualitySettings.antiAliasing = 0;
			secondaryLight.gameObject.SetActive(false);
		}
		// Materials 0 and 1 share queue 2000 while material 2 gets 1999, so it renders before the
		// two crossfaded layers.
		sky.GetComponent<Renderer>().materials[0].renderQueue = 2000;
		sky.GetComponent<Renderer>().materials[1].renderQueue = 2000;
		sky.GetComponent<Renderer>().materials[2].renderQueue = 1999;
		// Each branch snaps to its phase's values with no blending. The afternoon branch sets only
		// sky, clouds and main light, leaving ambient, fog, sea, sparks, walls and sand as the
		// scene has them.
		if (dayTimeHour == dayTime.mourning)
		{
			{
				// Mourning shows sky layer 0 fully and hides layer 1; the transition to afternoon
				// reverses these two alphas.
				Color firstSkyColor = sky.GetComponent<Renderer>().materials[0].color;
				firstSkyColor.a = 1;
				sky.GetComponent<Renderer>().materials[0].color = firstSkyColor;
				Color secondSkyColor = sky.GetComponent<Renderer>().materials[1].color;
				secondSkyColor.a = 0;
				sky.GetComponent<Renderer>().materials[1].color = secondSkyColor;
			}
			clouds.CloudColor = mourningCloudColor;
			clouds.SecondColor = mourningSecondaryCloudColor;
			mainLight.color = mourningMainLightColor;
			mainLight.transform.eulerAngles = mourningLightAngle;
			secondaryLight.intensity = 0.4f;
			if (GUISettingss.fasterRender)
				mourningAmbientColor = mourningAmbientColorFastRender;
			RenderSettings.ambientLight = mourningAmbientColor;
			RenderSettings.fogColor = mourningFogColor;
			sea.GetComponent<Renderer>().material.color = mourningSeaColor;
			nightSporlight.intensity = 0;
			// The mourning phase ends up with 0.3, the value the afternoon-to-night blend starts
			// from and the night-to-mourning blend ends at.
			secondaryLight.intensity = 0.3f;
			seaSand.GetComponent<Renderer>().material.color = mourningSandColor;
			// Iterating a Transform visits its direct children; only alpha is written, so each
			// spark keeps its own RGB.
			foreach (Transform spark in sparks)
			{
				{
					Color sparkColor = spark.GetComponent<Renderer>().material.color;
					sparkColor.a = sparksColor.a;
					spark.GetComponent<Renderer>().material.color = sparkColor;
				}
			}
			foreach (Transform wall in horizonWalls)
			{
				MaterialAlpha matAlphaColor;
				// In mourning the day material 0 gets the wall's MaterialAlpha alpha divided by
				// 255 and the night material 1 is hidden.
				matAlphaColor = (MaterialAlpha)wall.GetComponent(typeof(MaterialAlpha));
				{
					Color wallColor = wall.GetComponent<Renderer>().materials[0].color;
					wallColor.a = matAlphaColor.alpha / 255;
					wall.GetComponent<Renderer>().materials[0].color = wallColor;
				}
				{
					Color wallColor = wall.GetComponent<Renderer>().materials[1].color;
					wallColor.a = 0;
					wall.GetComponent<Renderer>().materials[1].color = wallColor;
				}
			}
			foreach (Material nightMaterial in nightMaterials)
				nightMaterial.color = rustyDayColor;
		}
		else if (dayTimeHour == dayTime.afternoon)
		{
			{
				// Afternoon raises only sky layer 1; layer 0 keeps whatever alpha its material
				// already has.
				Color skyColor = sky.GetComponent<Renderer>().materials[1].color;
				skyColor.a = 1;
				sky.GetComponent<Renderer>().materials[1].color = skyColor;
			}
			clouds.CloudColor = afternoonCloudColor;
			clouds.SecondColor = afternoonSecondaryCloudColor;
			mainLight.color = afternoonMainLightColor;
			mainLight.transform.eulerAngles = afternoonLightAngle;
		}
		else if (dayTimeHour == dayTime.night)
		{
			{
				// Night hides both crossfaded sky layers, leaving material 2 visible.
				Color firstSkyColor = sky.GetComponent<Renderer>().materials[0].color;
				firstSkyColor.a = 0;
				sky.GetComponent<Renderer>().materials[0].color = firstSkyColor;
				Color secondSkyColor = sky.GetComponent<Renderer>().materials[1].color;
				secondSkyColor.a = 0;
				sky.GetComponent<Renderer>().materials[1].color = secondSkyColor;
			}
			clouds.CloudColor = nightCloudColor;
			clouds.MainColor = nightMainCloudColor;
			clouds.SecondColor = nightSecondaryCloudColor;
			mainLight.color = nightMainLightColor;
			mainLight.transform.localEulerAngles = nightLightAngle;
			secondaryLight.intensity = 0;
			RenderSettings.ambientLight = nightAmbientColor;
			RenderSettings.fogColor = nightFogColor;
			sea.GetComponent<Renderer>().material.color = nightSeaColor;
			foreach (Transform spark in sparks)
			{
				{
					Color sparkColor = spark.GetComponent<Renderer>().material.color;
					sparkColor.a = 0;
					spark.GetComponent<Renderer>().material.color = sparkColor;
				}
			}
			// At night the walls show material 1 at the MaterialAlpha opacity and hide material 0,
			// the reverse of mourning.
			foreach (Transform wall in horizonWalls)
			{
				MaterialAlpha matAlphaColor;
				matAlphaColor = (MaterialAlpha)wall.GetComponent(typeof(MaterialAlpha));
				{
					Color wallColor = wall.GetComponent<Renderer>().materials[0].color;
					wallColor.a = 0;
					wall.GetComponent<Renderer>().materials[0].color = wallColor;
				}
				{
					Color wallColor = wall.GetComponent<Renderer>().materials[1].color;
					wallColor.a = matAlphaColor.alpha / 255;
					wall.GetComponent<Renderer>().materials[1].color = wallColor;
				}
			}
			seaSand.GetComponent<Renderer>().material.color = nightSandColor;
			foreach (Material nightMaterial in nightMaterials)
				nightMaterial.color = nightMaterialsColor;
			// Opening at night starts the moon rotating to local x -3 over moonTime seconds with
			// linear easing; the night-to-mourning transition later retargets it to -90.
			iTween.RotateTo(moon.gameObject, new Hash {
			                                          { "x", -3 },
			                                          { "islocal", true },
			                                          { "time", moonTime },
			                                          { "easetype", "linear" }
			                                          }
			                );
			// Tweens a float from 0 to 1.5 over moonTime seconds. iTween calls the method named by
			// onupdate with each value, so this string must match LigthIntensity exactly.
			iTween.ValueTo(gameObject, new Hash { { "from", 0 }, { "to", 1.5f }, { "time", moonTime }, { "onupdate", "LigthIntensity" } });
		}
		// The first transition starts cycleRate seconds after Start; Start at 5 s with cycleRate
		// 60 gives nextCycle 65.
		nextCycle = cycleRate + Time.time;
	}

	/// <summary>
	/// Receives each value of the iTween ValueTo started in Start and writes it straight to the
	/// night spotlight. Its name must stay as spelled in that onupdate entry.
	/// </summary>
	public void LigthIntensity(float ligthTo)
	{
		nightSporlight.intensity = ligthTo;
	}

	/// <summary>
	/// Runs one step of the transition out of the current phase on each frame after nextCycle.
	/// Every property is recomputed from animTime rather than incremented, and Mathf.SmoothStep
	/// clamps animTime to 0..1. As a result, the frame that reaches 1 lands exactly on the target
	/// values before the phase advances.
	/// </summary>
	public void Update()
	{
		if (Time.time > nextCycle)
		{
			// Only the first frame of a transition records startTime; later frames reuse it.
			if (!cycleFlag)
			{
				cycleFlag = true;
				startTime = Time.time;
			}
			// Fraction of the transition elapsed. With duration 60, 15 s in gives 0.25, which
			// SmoothStep(0, 1, 0.25) eases to 0.25² × (3 − 2 × 0.25) = 0.15625.
			float animTime = (Time.time - startTime) / duration;
			// Mourning to afternoon crossfades sky layer 0 out and layer 1 in and blends clouds
			// and the main light. Ambient, fog, sea, sparks, walls and sand keep their mourning
			// values through the afternoon.
			if (dayTimeHour == dayTime.mourning)
			{
				{
					Color skyColor = sky.GetComponent<Renderer>().materials[0].color;
					skyColor.a = Mathf.SmoothStep(1, 0, animTime);
					sky.GetComponent<Renderer>().materials[0].color = skyColor;
				}
				{
					Color skyColor = sky.GetComponent<Renderer>().materials[1].color;
					skyColor.a = Mathf.SmoothStep(0, 1, animTime);
					sky.GetComponent<Renderer>().materials[1].color = skyColor;
				}
				// Reassigned on every frame of this transition. Shader.Find looks the shader up by
				// name, so it must be available in the build.
				sky.GetComponent<Renderer>().materials[2].shader = Shader.Find("Transparent/Diffuse");
				clouds.CloudColor = new Color(Mathf.SmoothStep(mourningCloudColor.r, afternoonCloudColor.r, animTime), Mathf.SmoothStep(mourningCloudColor.g, afternoonCloudColor.g, animTime), Mathf.SmoothStep(mourningCloudColor.b, afternoonCloudColor.b, animTime), Mathf.SmoothStep(mourningCloudColor.a, afternoonCloudColor.a, animTime));
				clouds.SecondColor = new Color(Mathf.SmoothStep(mourningSecondaryCloudColor.r, afternoonSecondaryCloudColor.r, animTime), Mathf.SmoothStep(mourningSecondaryCloudColor.g, afternoonSecondaryCloudColor.g, animTime), Mathf.SmoothStep(mourningSecondaryCloudColor.b, afternoonSecondaryCloudColor.b, animTime), Mathf.SmoothStep(mourningSecondaryCloudColor.a, afternoonSecondaryCloudColor.a, animTime));
				mainLight.color = new Color(Mathf.SmoothStep(mourningMainLightColor.r, afternoonMainLightColor.r, animTime), Mathf.SmoothStep(mourningMainLightColor.g, afternoonMainLightColor.g, animTime), Mathf.SmoothStep(mourningMainLightColor.b, afternoonMainLightColor.b, animTime), Mathf.SmoothStep(mourningMainLightColor.a, afternoonMainLightColor.a, animTime));
				mainLight.transform.localEulerAngles = new Vector3(Mathf.SmoothStep(mourningLightAngle.x, afternoonLightAngle.x, animTime), Mathf.SmoothStep(mourningLightAngle.y, afternoonLightAngle.y, animTime), Mathf.SmoothStep(mourningLightAngle.z, afternoonLightAngle.z, animTime));
				// Cloud offset eases from 0.8 at animTime 0 to 0.6 at 1, passing 0.7 at 0.5.
				clouds.offset = (Mathf.SmoothStep(0.8f, 0.6f, animTime));
				// Ending a transition advances the phase and clears cycleFlag so the next
				// transition records a fresh startTime. It also holds the new phase for cycleRate
				// seconds.
				if (animTime >= 1)
				{
					dayTimeHour = dayTime.afternoon;
					cycleFlag = false;
					nextCycle = Time.time + cycleRate;
				}
			}
			else if (dayTimeHour == dayTime.afternoon)
			{
				{
					// Afternoon to night drives both sky layers from 1 to 0. Colors with no
					// afternoon value (main cloud, ambient, fog, sea, sand) blend from their
					// mourning values instead.
					Color skyColor = sky.GetComponent<Renderer>().materials[0].color;
					skyColor.a = Mathf.SmoothStep(1, 0, animTime);
					sky.GetComponent<Renderer>().materials[0].color = skyColor;
				}
				{
					Color skyColor = sky.GetComponent<Renderer>().materials[1].color;
					skyColor.a = Mathf.SmoothStep(1, 0, animTime);
					sky.GetComponent<Renderer>().materials[1].color = skyColor;
				}
				// Material 2 switches to a self-illuminated shader for night, the counterpart of
				// the transparent shader set in the mourning-to-afternoon step.
				sky.GetComponent<Renderer>().materials[2].shader = Shader.Find("Self-Illumin/Diffuse");
				clouds.CloudColor = new Color(Mathf.SmoothStep(afternoonCloudColor.r, nightCloudColor.r, animTime), Mathf.SmoothStep(afternoonCloudColor.g, nightCloudColor.g, animTime), Mathf.SmoothStep(afternoonCloudColor.b, nightCloudColor.b, animTime), Mathf.SmoothStep(afternoonCloudColor.a, nightCloudColor.a, animTime));
				clouds.MainColor = new Color(Mathf.SmoothStep(mourningMainCloudColor.r, nightMainCloudColor.r, animTime), Mathf.SmoothStep(mourningMainCloudColor.g, nightMainCloudColor.g, animTime), Mathf.SmoothStep(mourningMainCloudColor.b, nightMainCloudColor.b, animTime), Mathf.SmoothStep(mourningMainCloudColor.a, nightMainCloudColor.a, animTime));
				clouds.SecondColor = new Color(Mathf.SmoothStep(afternoonSecondaryCloudColor.r, nightSecondaryCloudColor.r, animTime), Mathf.SmoothStep(afternoonSecondaryCloudColor.g, nightSecondaryCloudColor.g, animTime), Mathf.SmoothStep(afternoonSecondaryCloudColor.b, nightSecondaryCloudColor.b, animTime), Mathf.SmoothStep(afternoonSecondaryCloudColor.a, nightSecondaryCloudColor.a, animTime));
				mainLight.color = new Color(Mathf.SmoothStep(afternoonMainLightColor.r, nightMainLightColor.r, animTime), Mathf.SmoothStep(afternoonMainLightColor.g, nightMainLightColor.g, animTime), Mathf.SmoothStep(afternoonMainLightColor.b, nightMainLightColor.b, animTime), Mathf.SmoothStep(afternoonMainLightColor.a, nightMainLightColor.a, animTime));
				mainLight.transform.localEulerAngles = new Vector3(Mathf.SmoothStep(afternoonLightAngle.x, nightLightAngle.x, animTime), Mathf.SmoothStep(afternoonLightAngle.y, nightLightAngle.y, animTime), Mathf.SmoothStep(afternoonLightAngle.z, nightLightAngle.z, animTime));
				// The secondary light fades from 0.3 to 0 while the night spotlight rises from 0
				// to 0.6 below.
				secondaryLight.intensity = Mathf.SmoothStep(0.3f, 0, animTime);
				RenderSettings.ambientLight = new Color(Mathf.SmoothStep(mourningAmbientColor.r, nightAmbientColor.r, animTime), Mathf.SmoothStep(mourningAmbientColor.g, nightAmbientColor.g, animTime), Mathf.SmoothStep(mourningAmbientColor.b, nightAmbientColor.b, animTime), Mathf.SmoothStep(mourningAmbientColor.a, nightAmbientColor.a, animTime));
				RenderSettings.fogColor = new Color(Mathf.SmoothStep(mourningFogColor.r, nightFogColor.r, animTime), Mathf.SmoothStep(mourningFogColor.g, nightFogColor.g, animTime), Mathf.SmoothStep(mourningFogColor.b, nightFogColor.b, animTime), Mathf.SmoothStep(mourningFogColor.a, nightFogColor.a, animTime));
				sea.GetComponent<Renderer>().material.color = new Color(Mathf.SmoothStep(mourningSeaColor.r, nightSeaColor.r, animTime), Mathf.SmoothStep(mourningSeaColor.g, nightSeaColor.g, animTime), Mathf.SmoothStep(mourningSeaColor.b, nightSeaColor.b, animTime), Mathf.SmoothStep(mourningSeaColor.a, nightSeaColor.a, animTime));
				foreach (Transform spark in sparks)
				{
					{
						Color sparkColor = spark.GetComponent<Renderer>().material.color;
						sparkColor.a = Mathf.SmoothStep(sparksColor.a, 0, animTime);
						spark.GetComponent<Renderer>().material.color = sparkColor;
					}
				}
				// Walls crossfade from day material 0 to night material 1, each peaking at the
				// wall's MaterialAlpha alpha divided by 255.
				foreach (Transform wall in horizonWalls)
				{
					MaterialAlpha matAlphaColor;
					matAlphaColor = (MaterialAlpha)wall.GetComponent(typeof(MaterialAlpha));
					{
						Color wallColor = wall.GetComponent<Renderer>().materials[0].color;
						wallColor.a = Mathf.SmoothStep(matAlphaColor.alpha / 255, 0, animTime);
						wall.GetComponent<Renderer>().materials[0].color = wallColor;
					}
					{
						Color wallColor = wall.GetComponent<Renderer>().materials[1].color;
						wallColor.a = Mathf.SmoothStep(0, matAlphaColor.alpha / 255, animTime);
						wall.GetComponent<Renderer>().materials[1].color = wallColor;
					}
				}
				nightSporlight.intensity = Mathf.SmoothStep(0, 0.6f, animTime);
				seaSand.GetComponent<Renderer>().material.color = new Color(Mathf.SmoothStep(mourningSandColor.r, nightSandColor.r, animTime), Mathf.SmoothStep(mourningSandColor.g, nightSandColor.g, animTime), Mathf.SmoothStep(mourningSandColor.b, nightSandColor.b, animTime), Mathf.SmoothStep(mourningSandColor.a, nightSandColor.a, animTime));
				foreach (Material nightMaterial in nightMaterials)
					nightMaterial.color = new Color(Mathf.SmoothStep(rustyDayColor.r, nightMaterialsColor.r, animTime), Mathf.SmoothStep(rustyDayColor.g, nightMaterialsColor.g, animTime), Mathf.SmoothStep(rustyDayColor.b, nightMaterialsColor.b, animTime), Mathf.SmoothStep(rustyDayColor.a, nightMaterialsColor.a, animTime));
				// Besides the usual phase advance, the moon is snapped to local x 5 and then
				// tweened to -3 over moonTime, so it moves during the night hold.
				if (animTime >= 1)
				{
					dayTimeHour = dayTime.night;
					cycleFlag = false;
					nextCycle = Time.time + cycleRate;
                    {
						Vector3 moonAngles = moon.localEulerAngles;
						moonAngles.x = 5;
						moon.localEulerAngles = moonAngles;
					}
					iTween.RotateTo(moon.gameObject, new Hash {
					                                          { "x", -3 },
					                                          { "islocal", true },
					                                          { "time", moonTime },
					                                          { "easetype", "linear" }
					                                          }
					                );
				}
			}
			else if (dayTimeHour == dayTime.night)
			{
				// Night to mourning begins here. This RotateTo toward local x -90 is issued again
				// on every frame of the transition, not once.
				iTween.RotateTo(moon.gameObject, new Hash {
				                                          { "x", -90 },
				                                          { "islocal", true },
				                                          { "time", moonTime },
				                                          { "easetype", "linear" }
				                                          }
				                );
				{
					// Only sky layer 0 fades back in; layer 1 was left at 0 by the previous
					// transition and stays hidden through mourning.
					Color skyColor = sky.GetComponent<Renderer>().materials[0].color;
					skyColor.a = Mathf.SmoothStep(0, 1, animTime);
					sky.GetComponent<Renderer>().materials[0].color = skyColor;
				}
				clouds.CloudColor = new Color(Mathf.SmoothStep(nightCloudColor.r, mourningCloudColor.r, animTime), Mathf.SmoothStep(nightCloudColor.g, mourningCloudColor.g, animTime), Mathf.SmoothStep(nightCloudColor.b, mourningCloudColor.b, animTime), Mathf.SmoothStep(nightCloudColor.a, mourningCloudColor.a, animTime));
				clouds.MainColor = new Color(Mathf.SmoothStep(nightMainCloudColor.r, mourningMainCloudColor.r, animTime), Mathf.SmoothStep(nightMainCloudColor.g, mourningMainCloudColor.g, animTime), Mathf.SmoothStep(nightMainCloudColor.b, mourningMainCloudColor.b, animTime), Mathf.SmoothStep(nightMainCloudColor.a, mourningMainCloudColor.a, animTime));
				clouds.SecondColor = new Color(Mathf.SmoothStep(nightSecondaryCloudColor.r, mourningSecondaryCloudColor.r, animTime), Mathf.SmoothStep(nightSecondaryCloudColor.g, mourningSecondaryCloudColor.g, animTime), Mathf.SmoothStep(nightSecondaryCloudColor.b, mourningSecondaryCloudColor.b, animTime), Mathf.SmoothStep(nightSecondaryCloudColor.a, mourningSecondaryCloudColor.a, animTime));
				mainLight.color = new Color(Mathf.SmoothStep(nightMainLightColor.r, mourningMainLightColor.r, animTime), Mathf.SmoothStep(nightMainLightColor.g, mourningMainLightColor.g, animTime), Mathf.SmoothStep(nightMainLightColor.b, mourningMainLightColor.b, animTime), Mathf.SmoothStep(nightMainLightColor.a, mourningMainLightColor.a, animTime));
				mainLight.transform.localEulerAngles = new Vector3(Mathf.SmoothStep(nightLightAngle.x, mourningLightAngle.x, animTime), Mathf.SmoothStep(nightLightAngle.y, mourningLightAngle.y, animTime), Mathf.SmoothStep(nightLightAngle.z, mourningLightAngle.z, animTime));
				secondaryLight.intensity = Mathf.SmoothStep(0, 0.3f, animTime);
				RenderSettings.ambientLight = new Color(Mathf.SmoothStep(nightAmbientColor.r, mourningAmbientColor.r, animTime), Mathf.SmoothStep(nightAmbientColor.g, mourningAmbientColor.g, animTime), Mathf.SmoothStep(nightAmbientColor.b, mourningAmbientColor.b, animTime), Mathf.SmoothStep(nightAmbientColor.a, mourningAmbientColor.a, animTime));
				RenderSettings.fogColor = new Color(Mathf.SmoothStep(nightFogColor.r, mourningFogColor.r, animTime), Mathf.SmoothStep(nightFogColor.g, mourningFogColor.g, animTime), Mathf.SmoothStep(nightFogColor.b, mourningFogColor.b, animTime), Mathf.SmoothStep(nightFogColor.a, mourningFogColor.a, animTime));
				sea.GetComponent<Renderer>().material.color = new Color(Mathf.SmoothStep(nightSeaColor.r, mourningSeaColor.r, animTime), Mathf.SmoothStep(nightSeaColor.g, mourningSeaColor.g, animTime), Mathf.SmoothStep(nightSeaColor.b, mourningSeaColor.b, animTime), Mathf.SmoothStep(nightSeaColor.a, mourningSeaColor.a, animTime));
				foreach (Transform spark in sparks)
				{
					{
						Color sparkColor = spark.GetComponent<Renderer>().material.color;
						sparkColor.a = Mathf.SmoothStep(0, sparksColor.a, animTime);
						spark.GetComponent<Renderer>().material.color = sparkColor;
					}
				}
				// Walls crossfade back: material 0 returns to its MaterialAlpha opacity while
				// material 1 fades out.
				foreach (Transform wall in horizonWalls)
				{
					MaterialAlpha matAlphaColor;
					matAlphaColor = (MaterialAlpha)wall.GetComponent(typeof(MaterialAlpha));
					{
						Color wallColor = wall.GetComponent<Renderer>().materials[0].color;
						wallColor.a = Mathf.SmoothStep(0, matAlphaColor.alpha / 255, animTime);
						wall.GetComponent<Renderer>().materials[0].color = wallColor;
					}
					{
						Color wallColor = wall.GetComponent<Renderer>().materials[1].color;
						wallColor.a = Mathf.SmoothStep(matAlphaColor.alpha / 255, 0, animTime);
						wall.GetComponent<Renderer>().materials[1].color = wallColor;
					}
				}
				// The spotlight fades from 0.6 to 0 as the secondary light returns to 0.3 above,
				// restoring the mourning lighting.
				nightSporlight.intensity = Mathf.SmoothStep(0.6f, 0, animTime);
				seaSand.GetComponent<Renderer>().material.color = new Color(Mathf.SmoothStep(nightSandColor.r, mourningSandColor.r, animTime), Mathf.SmoothStep(nightSandColor.g, mourningSandColor.g, animTime), Mathf.SmoothStep(nightSandColor.b, mourningSandColor.b, animTime), Mathf.SmoothStep(nightSandColor.a, mourningSandColor.a, animTime));
				foreach (Material nightMaterial in nightMaterials)
					nightMaterial.color = new Color(Mathf.SmoothStep(nightMaterialsColor.r, rustyDayColor.r, animTime), Mathf.SmoothStep(nightMaterialsColor.g, rustyDayColor.g, animTime), Mathf.SmoothStep(nightMaterialsColor.b, rustyDayColor.b, animTime), Mathf.SmoothStep(nightMaterialsColor.a, rustyDayColor.a, animTime));
				// Completes the loop. After cycleRate seconds the mourning-to-afternoon blend runs
				// again with the same startTime bookkeeping.
				if (animTime >= 1)
				{
					dayTimeHour = dayTime.mourning;
					cycleFlag = false;
					nextCycle = Time.time + cycleRate;
				}
			}
		}
	}

	public void Main()
	{
	}
}
