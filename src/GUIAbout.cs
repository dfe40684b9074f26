using UnityEngine;

[System.Serializable]
public class GUIAbout : MonoBehaviour
{
	public static bool unibill;
	public static bool unlocked;
	public static bool coincharged;
	public static int koins;
	// The coin register's two addresses, the one that tells the coins and the one that charges one.
	public static string thepaddress = string.Empty;
	public static string theppaddress = string.Empty;
}
