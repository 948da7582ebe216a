/*
 * Sprites by atlas and name, from Resources "atlas/<atlas>/<sprite>", and sprite sequences (an
 * effect's frames) from a Resources folder; kept once loaded until Release. The skill atlas can
 * be dropped alone.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpritePackerManager
{
	const string SkillAtlas = "SkillIcon";

	static SpritePackerManager instance;

	public static SpritePackerManager Instance
	{
		get { return instance ?? (instance = new SpritePackerManager()); }
	}

	readonly Dictionary<string, Dictionary<string, Sprite>> atlases = new Dictionary<string, Dictionary<string, Sprite>>();
	readonly Dictionary<string, List<Sprite>> sequences = new Dictionary<string, List<Sprite>>();

	public Sprite GetSprite(string atlasName, string spriteName)
	{
		Dictionary<string, Sprite> atlas;
		if (!atlases.TryGetValue(atlasName, out atlas))
			atlases[atlasName] = atlas = new Dictionary<string, Sprite>();
		Sprite sprite;
		if (!atlas.TryGetValue(spriteName, out sprite))
			atlas[spriteName] = sprite = Resources.Load<Sprite>("atlas/" + atlasName + "/" + spriteName);
		return sprite;
	}

	/// <summary>Every sprite in the Resources folder at path, in name order.</summary>
	public List<Sprite> GetSprites(string path)
	{
		List<Sprite> frames;
		if (!sequences.TryGetValue(path, out frames))
		{
			frames = new List<Sprite>(Resources.LoadAll<Sprite>(path));
			frames.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
			sequences[path] = frames;
		}
		return frames;
	}

	public void UnLoadSkillAtlas()
	{
		atlases.Remove(SkillAtlas);
	}

	public void Release()
	{
		atlases.Clear();
		sequences.Clear();
	}
}
