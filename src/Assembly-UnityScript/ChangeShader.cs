/*
 * When the low-quality preference is on, swaps each material on this object's renderer to one of
 * two shaders, chosen by whether its colour is fully opaque. Materials whose name is "Metal
 * (Instance)" are replaced outright by a fixed material.
 */
using UnityEngine;

[System.Serializable]
public class ChangeShader : MonoBehaviour
{

	public Shader shader1;
	public Shader shader2;
	public Material metal_Mat;
	public Renderer rend;

	public virtual void Start()
	{
		rend = GetComponent<Renderer>();
		UpdateShaders();
	}

	public virtual void UpdateShaders()
	{
		if (rend)
		{
			// Renderer.materials returns a copy of the array, so the edits only take effect when
			// the whole array is assigned back afterwards.
			Material[] newMats = rend.materials;
			if (PlayerPrefs.GetInt("UseLowQualityShaders", 0) == 1)
			{
				for (int i = 0; i < rend.materials.Length; i++)
				{
					if (newMats[i].HasProperty("_Color"))
					{
						// An alpha below 1, such as 0.5, gets shader2; an alpha of 1 gets shader1.
						if (! (newMats[i].color.a >= 1.0f))
						{
							newMats[i].shader = shader2;
						}
						else
						{
							newMats[i].shader = shader1;
						}
						if (newMats[i].name.Equals("Metal (Instance)"))
						{
							newMats[i] = metal_Mat;
						}
					}
					else
					{
						print(gameObject.name);
						// The first material without a _Color property ends the method before the
						// array is assigned back, so no swap made so far is applied.
						return;
					}
				}
				rend.materials = newMats;
			}
		}
	}

	public virtual void Main()
	{
	}

	public ChangeShader()
	{
	}

}
