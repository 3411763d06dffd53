/*
 * Camera post-processing effects that each copy their public settings into a shared material and
 * blit the rendered frame through it. ImageEffectBase turns the component off when image effects
 * or the shader are unsupported. It builds the material lazily and destroys it on disable.
 */
using UnityEngine;

[AddComponentMenu("Image Effects/Color Correction (Ramp)")]
[ExecuteInEditMode]

public class ColorCorrectionEffect : ImageEffectBase {
	public Texture textureRamp;
	
	// Called by camera to apply image effect
	void OnRenderImage (RenderTexture source, RenderTexture destination) {
		material.SetTexture ("_RampTex", textureRamp);
		Graphics.Blit (source, destination, material);
	}
}


[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Edge Detection (Color)")]
public class EdgeDetectEffect : ImageEffectBase {
	public float threshold = 0.2f;
	
	// Called by camera to apply image effect
	void OnRenderImage (RenderTexture source, RenderTexture destination) {
		// The shader gets the squared threshold, so the default 0.2 arrives as 0.04.
		material.SetFloat("_Treshold", threshold*threshold);
		Graphics.Blit (source, destination, material);
	}
}

[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Grayscale")]
public class GrayscaleEffect : ImageEffectBase {
	
	public Texture textureRamp;
	public float rampOffset;
	
	// Called by camera to apply image effect
	void OnRenderImage (RenderTexture source, RenderTexture destination) {
		material.SetTexture("_RampTex", textureRamp);
		material.SetFloat("_RampOffset", rampOffset);
		Graphics.Blit (source, destination, material);
	}
}

[RequireComponent(typeof(Camera))]
[AddComponentMenu("")]
public class ImageEffectBase : MonoBehaviour {
	public Shader shader;
	private Material m_Material;
	
	protected virtual void Start() {	
		if (!SystemInfo.supportsImageEffects) {
			enabled = false;
			return;
		}
		
		// A missing or unsupported shader disables the component, so OnRenderImage never builds a
		// material from it.
		if(!shader || !shader.isSupported)
			enabled = false;			
	}
	
	protected Material material {
		get {
			// The material is built on first access and built again after OnDisable destroys it.
			// The hide flags keep it out of the hierarchy and out of saved scenes.
			if (m_Material == null) {
				m_Material = new Material (shader);
				m_Material.hideFlags = HideFlags.HideAndDontSave;
			}
			return m_Material;
		}
	}
	
	protected virtual void OnDisable() {
		if(m_Material)
			DestroyImmediate(m_Material);
	}	
}
