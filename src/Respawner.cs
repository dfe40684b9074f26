/*
 * Unity component holding one serialized flag; its Main method is empty.
 */
using System;
using UnityScript;
using UnityScript.Lang;
using Boo.Lang;
using UnityEngine;


[Serializable]
public class Respawner : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Public, so Unity saves this value and shows it in the Inspector.
	/// </summary>
	public bool isCoastSpawner;
	public virtual void Main()
	{
	}
}
