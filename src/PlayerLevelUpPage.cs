using DotEngine;
using DotEngine.Encrypt;
using DotEngine.Event;
using DotEngine.IO.Xml;
using DotEngine.Log;
using DotEngine.Math;
using DotEngine.Pool;
using DotEngine.Threading.MainThread;
using UnityEngine;
using UnityEngine.UI;
using MILAREL.BaseSystem;
using MILAREL.Common;
using MILAREL.Data;
using MILAREL.Mall;
using MILAREL.UI;

public class PlayerLevelUpPage : UIPage
{
    public RawImage heroPic;
    public Text lastLev;
    public Text lastShuangxiuCount;
    public Text sendFlowerCount;
}
