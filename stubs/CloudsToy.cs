// Stand-in for the cloud asset, a renderer: it draws nothing and holds the colours and the offset
// that DayCycle writes.
using UnityEngine;

public class CloudsToy : MonoBehaviour
{
	public Color CloudColor;
	public Color MainColor;
	public Color SecondColor;
	public float offset;
}
