/*
 * Draws an instructions image with localized labels until any key is pressed, then enables the HUD
 * and starts the camera's SongVoice animation if it is not already playing. Start copies the
 * showInstructions setting into the static showInst, which OnGUI reads to decide whether to draw
 * and Update clears on dismissal.
 */
using System;
using UnityEngine;

[Serializable]
public class Instructions : MonoBehaviour
{
	public Texture2D instructions;

	private int maxwidth;

	private int maxheight;

	public GUISkin skinrest;

	[NonSerialized]
	public static bool showInst;

	public virtual void Start()
	{
		showInst = GUISettingss.showInstructions;
	}

	public virtual void OnGUI()
	{
		// On screens narrower than widthLimit, the GUI is scaled by Screen.width / widthLimit onto
		// a virtual area widthLimit wide with the screen's aspect. With widthLimit 1000 on an 800
		// by 600 screen, the scale is 0.8 and the area is 1000 by 750, the height truncated by
		// integer division.
		if (Screen.width < GUISettingss.widthLimit)
		{
			GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.AngleAxis(0f, new Vector3(0f, 1f, 0f)), new Vector3((float)Screen.width / GUISettingss.widthLimit, (float)Screen.width / GUISettingss.widthLimit, 1f));
			maxwidth = GUISettingss.widthLimit;
			maxheight = GUISettingss.widthLimit * Screen.height / Screen.width;
		}
		else
		{
			maxwidth = Screen.width;
			maxheight = Screen.height;
		}
		if (!showInst)
		{
			return;
		}
		GUI.skin = skinrest;
		// All positions are offsets from the area's centre, and the image fills a 1024 by 512
		// block centred there.
		GUI.Label(new Rect(maxwidth * 0.5f - 512f, maxheight * 0.5f - 256f, 1024f, 512f), instructions);
		GUI.skin.label.fontSize = 44;
		GUI.Label(new Rect(maxwidth * 0.5f - 200f, maxheight * 0.5f - 240f, 400f, 120f), LanguageManager.GetText("Instructions"));
		GUI.skin.label.fontSize = 20;
		GUI.Label(new Rect(maxwidth * 0.5f - 350f, maxheight * 0.5f - 160f, 100f, 50f), LanguageManager.GetText("Up"));
		GUI.Label(new Rect(maxwidth * 0.5f - 500f, maxheight * 0.5f + 10f, 100f, 50f), LanguageManager.GetText("Left"));
		GUI.Label(new Rect(maxwidth * 0.5f - 200f, maxheight * 0.5f - 55f, 100f, 50f), LanguageManager.GetText("Right"));
		GUI.Label(new Rect(maxwidth * 0.5f - 350f, maxheight * 0.5f + 115f, 100f, 50f), LanguageManager.GetText("Down"));
		// The label colour on the shared skin is restored afterwards; the font size is left at 20.
		Color textColor = GUI.skin.label.normal.textColor;
		GUI.skin.label.normal.textColor = Color.white;
		GUI.Label(new Rect(maxwidth * 0.5f - 340f, maxheight * 0.5f + 160f, 150f, 100f), LanguageManager.GetText("Instructions1"));
		GUI.Label(new Rect(maxwidth * 0.5f + 0f, maxheight * 0.5f - 20f, 150f, 100f), LanguageManager.GetText("Instructions2"));
		GUI.Label(new Rect(maxwidth * 0.5f + 280f, maxheight * 0.5f - 20f, 150f, 100f), LanguageManager.GetText("Instructions3"));
		GUI.Label(new Rect(maxwidth * 0.5f + 20f, maxheight * 0.5f + 160f, 150f, 100f), LanguageManager.GetText("Instructions4"));
		GUI.Label(new Rect(maxwidth * 0.5f + 290f, maxheight * 0.5f + 160f, 150f, 100f), LanguageManager.GetText("Instructions5"));
		GUI.skin.label.normal.textColor = textColor;
	}

	public virtual void Update()
	{
		// When the setting is off, this holds on every frame, so the HUD is enabled again each
		// frame; the isPlaying check keeps the song from restarting while it plays.
		if ((showInst && Input.anyKeyDown) || !GUISettingss.showInstructions)
		{
			HUDBehaviour hud = (HUDBehaviour)GameObject.FindGameObjectWithTag("HUD").GetComponent(typeof(HUDBehaviour));
			GameObject songVoice = Camera.main.transform.Find("SongVoice").gameObject;
			hud.EnableHUD();
			if (!songVoice.GetComponent<Animation>().isPlaying)
			{
				songVoice.GetComponent<Animation>().Rewind();
				songVoice.GetComponent<Animation>().Play();
			}
			showInst = false;
		}
	}

	public virtual void Main()
	{
	}
}
