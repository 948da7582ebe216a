/*
 * Holds the level-up page's widget references and defines no behavior.
 */
using UnityEngine;
using UnityEngine.UI;
using MILAREL.UI;

public class PlayerLevelUpPage : UIPage
{
    public RawImage heroPic;
    public Text lastLev;
    public Text lastShuangxiuCount;
    public Text sendFlowerCount;
}
