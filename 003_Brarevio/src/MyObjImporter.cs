using UnityEngine;
using Dummiesman;


/// <summary>
/// Loads OBJ files into GameObjects and gives their first renderer a material that shows the
/// texture.
/// </summary>
public static class MyObjImporter
{
	/// <summary>
	/// Moves the main texture of the loaded material onto a new Standard-shader material and
	/// destroys the loaded one. The object must hold at least one Renderer, or the sharedMaterial
	/// access throws.
	/// </summary>
	private static Material ExtractMaterial(GameObject obj)
	{
		// 一番最初に受け取ったオブジェクトのマテリアルは
		// OBJのMaterialはMTLで設定されているのでUnity側では設定されたが
		// テクスチャの貼り付けがうまくいかない。
		// 理由は、Shaderがstandardで用意されているものではないから。

		// なので
		// テクスチャを取得してそれをstandardなMaterialにいれる
		

		// Getting the material that was passed to me
		var objMaterial = obj.GetComponentInChildren<Renderer>().sharedMaterial;
		var objTexture = objMaterial.GetTexture("_MainTex");

		// Making a new one
		var materials = new Material(Shader.Find("Standard"));
		materials.SetTexture("_MainTex", objTexture);

		// Setting properties to turn off glossiness
		materials.SetFloat("_Mode", 0);
		// Glossiness, specular highlights and reflections are all zeroed so the model renders
		// matte.
		materials.SetFloat("_Glossiness", 0.0f);
		materials.SetFloat("_SpecularHighlights", 0);
		materials.SetFloat("_GlossyReflections", 0);

		// Destroy old material so we don't clog up the memory
		Object.Destroy(objMaterial);

		return materials;
	}

	/// <summary>
	/// With no material given, a Standard material is built from the OBJ texture. With a material
	/// given, it is set as the shared material, so every object loaded this way with that material
	/// shares one instance.
	/// </summary>
	public static GameObject LoadObjFromFile(string objPath, Material material = null)
	{
		var obj = new OBJLoader().Load(objPath);
		

		var objRenderer = obj.GetComponentInChildren<Renderer>();

		if (material == null)
		{
			// これやらないとテクスチャないとかいわれる
			objRenderer.material = ExtractMaterial(obj);
		}
		else
		{
			// Destroy old one so we don't clog up the memory
			Object.Destroy(objRenderer.sharedMaterial);

			// Set shared material
			objRenderer.sharedMaterial = material;
		}

		return obj;
	}
	
}
