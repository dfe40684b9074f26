using UnityEngine;

[System.Serializable]
public class PlayIntroSound : MonoBehaviour
{
	// The published version differs from this one only when a newer one is announced.
	public static int mayorversion = 1;
	public static int publmayorversion = 1;
	public static bool mobile;
	public static string thecode = string.Empty;
}
