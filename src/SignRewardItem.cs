/*
 * Sign-in reward cell that stores its index in the month and shows the claimed flag when that
 * index is below the month sign count, so 3 signs flag cells 0 to 2. It then sets its reward icon.
 */
using Grow;
using MILAREL.UI;
using UnityEngine;
using UnityEngine.UI;
public class SignRewardItem : RewardItemComponent
{
    public GameObject flag;
    public int index;


    public void Init(int i, string class_id, string prop_id, string obj_id, int obj_num)
    {
        index = i;
        var playerProp = GrowFun.Ins.growFullPlayer.instPlayerProps["sign_count"].instPlayerProp;
        var count = playerProp.monthCount;
        if (index < count)
        {
            flag.SetActive(true);
        }
        else
        {
            flag.SetActive(false);

        }
        SetIcon(class_id, prop_id, obj_id, obj_num);

    }
}
