/*
 * Serializable bundle of sun intensity and angle with light, ambient, fog and sky colours.
 */
using System;
using UnityEngine;

[Serializable]
public class GameLightSettings
{
	public float sunIntensity;

	public Color light;

	public Color ambient;

	public Color fog;

	public Color sky;

	public float sunAngle;
}
