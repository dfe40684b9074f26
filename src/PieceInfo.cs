using UnityEngine;

[System.Serializable]
public class PieceInfo : MonoBehaviour
{
	public GameObject[] viableNextPiece;
	public GameObject fishWeb;
	// The pieces that may follow this one, a GameObject each.
	public UnityScript.Lang.Array testList = new UnityScript.Lang.Array();
}
