/*
 * Other assets (story texts, voice clips) by Resources path, loaded at once and kept until
 * unloaded or Release.
 */
using System.Collections.Generic;
using UnityEngine;

public class AssetLoaderManager
{
	static AssetLoaderManager instance;

	public static AssetLoaderManager Instance
	{
		get { return instance ?? (instance = new AssetLoaderManager()); }
	}

	readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

	/// <summary>The asset at filePath, loaded now if not yet (the caller waits for it).</summary>
	public Object LoadResourceBlock(string filePath)
	{
		Object asset;
		if (!assets.TryGetValue(filePath, out asset) || asset == null)
			assets[filePath] = asset = Resources.Load(filePath);
		return asset;
	}

	public void UnloadResource(string filePath)
	{
		assets.Remove(filePath);
	}

	public void Release()
	{
		assets.Clear();
	}
}
