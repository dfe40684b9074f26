/*
 * Stores one shark GameObject reference set in the Inspector; it has no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class SharkExtras : MonoBehaviour {
	
	public GameObject shark;
}
