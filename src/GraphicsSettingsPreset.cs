/*
 * Serializable graphics preset: effect level, shadow and pixelation switches, and a frame rate.
 */
using System;

[Serializable]
public struct GraphicsSettingsPreset
{
	public GraphicsEffectLevel effects;

	public bool shadows;

	public bool pixelate;

	public int frameRate;
}
