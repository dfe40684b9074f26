using UnityEngine;

[System.Serializable]
public class MaterialAlpha : MonoBehaviour
{
	// 0 to 255, the alpha that DayCycle gives this horizon wall's day or night material.
	public float alpha;
}
