/*
 * Stores a render queue number set in the Inspector; nothing here acts on it.
 */
using UnityEngine;

[System.Serializable]
public class RenderQueue : MonoBehaviour
{
	public int renderQueue;
}
