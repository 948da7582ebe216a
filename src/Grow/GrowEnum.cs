namespace Grow
{
	/// <summary>
	/// Enums of the player state. PlayerProp names player props by their keys in
	/// GrowFullPlayer.instPlayerProps (ToString() gives the key); each value is the one of
	/// DictPlayerPropEnum, the full list of props.
	/// </summary>
	public static class GrowEnum
	{
		public enum PlayerProp
		{
			ruby = (int)DictPlayerPropEnum.ruby,
			current_select_hero_collection_copy_id = (int)DictPlayerPropEnum.current_select_hero_collection_copy_id,
			current_hero_collection_copy_ids = (int)DictPlayerPropEnum.current_hero_collection_copy_ids,
			shilian_copy_count = (int)DictPlayerPropEnum.shilian_copy_count,
		}
	}
}
