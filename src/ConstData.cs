/*
 * Holds fixed multipliers that turn hero attributes into health, defence, mana and attack.
 */
using UnityEngine;

public class ConstData
{
    public const double power2hp = 25;

    public const double agility2defence = 0.3f;
    public const double intelligence2mp = 0.3f;

    public const double heroType2Attack = 15;

}
