using UnityEngine;


/**
 * The bleach bypass mode, used often in modern cinema. It's a greyscale look with a lifted
 * contrast and bright areas glow, similar to over-bleaching photographic paper.
 */
[ExecuteInEditMode]
[AddComponentMenu("Colorful/Bleach Bypass")]
public class CC_BleachBypass : CC_Base
{

	[Range(0, 1)]
	public float	amount = 1.0F;

	protected virtual void OnRenderImage (RenderTexture source, RenderTexture destination)
	{
		// At zero the frame is copied unchanged, skipping the shader pass and creation of the
		// material.
		if (amount == 0) {
			Graphics.Blit (source, destination);
			return;
		}

		material.SetFloat ("_Amount", amount);

		Graphics.Blit (source, destination, material);
	}

}
