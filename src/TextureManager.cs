/*
 * Large pictures (hero and girl portraits, scene backgrounds) by Resources path, kept once loaded
 * until Release.
 */
using System.Collections.Generic;
using UnityEngine;

public class TextureManager
{
	static TextureManager instance;

	public static TextureManager Instance
	{
		get { return instance ?? (instance = new TextureManager()); }
	}

	readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

	public Texture GetMainTex(string texPath)
	{
		Texture texture;
		if (!textures.TryGetValue(texPath, out texture))
			textures[texPath] = texture = Resources.Load<Texture>(texPath);
		return texture;
	}

	public void Release()
	{
		textures.Clear();
	}
}
