using UnityEngine;

/**
 * The base class for all of the effects. It handles a check to see whether the platform supports
 * image effects, performs basic shader checks, and provides functions for sRGB look-up, since
 * the effects require linear color space. See the derived classes for implementation details of
 * the specific effects.
 */
[AddComponentMenu("")]
[RequireComponent(typeof(Camera))]
public class CC_Base : MonoBehaviour
{

	public Shader shader;

	protected Material _material;

	protected Material material {
		get {
			if (_material == null) {
				_material = new Material (shader);
				// HideAndDontSave keeps this runtime material out of the hierarchy and scene
				// saves. OnDisable destroys it, and the next access rebuilds it.
				_material.hideFlags = HideFlags.HideAndDontSave;
			}
			return _material;
		}
	}

	public static bool IsLinear ()
	{
		return QualitySettings.activeColorSpace == UnityEngine.ColorSpace.Linear;
	}

	protected virtual void Start ()
	{
		// Disable if we don't support image effects
		if (!SystemInfo.supportsImageEffects) {
			// A disabled component no longer receives OnRenderImage, so the image passes through
			// untouched.
			enabled = false;
			return;
		}

		// Disable if the shader is not supported
		if (!shader || !shader.isSupported) {
			enabled = false;
		}
	}

	protected virtual void OnDisable ()
	{
		if (_material) {
			// DestroyImmediate also works in edit mode, where derived effects run.
			DestroyImmediate (_material);
		}
	}

}
