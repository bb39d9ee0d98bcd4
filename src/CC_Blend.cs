using UnityEngine;

/**
 * A simple two-color blend using a choice of blend modes. Each color in the look-up texture's
 * horizontal axis represents a color in the source image, while the color on the vertical axis
 * represents colors in the overlay image (in the order they are provided in the source). With
 * optimal parallelization guarantees from the GPU, `Graphics.Blit` performs this operation in
 * constant time no matter the size of the source or overlay images, so performance need not be
 * a concern when choosing between different techniques.
 */
[ExecuteInEditMode]
[AddComponentMenu("Colorful/Blend")]
public class CC_Blend : CC_Base
{

	public Texture	texture;
	/// <summary>
	/// Passed as the shader pass index to Graphics.Blit, so it must name a pass that exists in the
	/// shader.
	/// </summary>
	public int		mode		= 0;
	[Range(0, 1)]
	public float	amount		= 1.0F;

	protected virtual void OnRenderImage (RenderTexture source, RenderTexture destination)
	{
		// With no overlay or zero amount the frame is copied unchanged, and the material is never
		// created.
		if (texture == null || amount == 0) {
			Graphics.Blit (source, destination);
			return;
		}

		material.SetTexture ("_OverlayTex", texture);
		material.SetFloat ("_Amount", amount);

		Graphics.Blit (source, destination, material, mode);
	}

}
