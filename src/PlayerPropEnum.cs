// PlayerPropEnum, PlayerPropType, PropNameEnum and GoodType are the player prop enum
// DictPlayerPropEnum under the names the pages use (they only take ToString() of a prop as its key).
global using PlayerPropEnum = DictPlayerPropEnum;
global using PlayerPropType = DictPlayerPropEnum;
global using PropNameEnum = DictPlayerPropEnum;
global using GoodType = DictPlayerPropEnum;
