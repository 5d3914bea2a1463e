/*
 * Image effect that passes each rendered frame through the base class's material and hands that
 * material the textureRamp texture as _RampTex before every blit.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Color Correction (Ramp)")]
public class ColorCorrectionEffect : ImageEffectBase
{
	// textures
	public Texture textureRamp;
	
	void OnRenderImage (RenderTexture source, RenderTexture destination) {
		material.SetTexture ("_RampTex", textureRamp);
	Graphics.Blit (source, destination, material);			
	}
}
