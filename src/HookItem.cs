/*
 * Switches a slot between an empty add button and a hero model looked up by key through
 * Grow.GrowFun; Clear and InitHero undo each other.
 */
using UnityEngine;

public class HookItem : MonoBehaviour
{
    public CommonModelComponent commonModelComponent;
    public GameObject addBtn;

    public void Clear()
    {
        addBtn.SetActive(true);
        commonModelComponent.gameObject.SetActive(false);
    }
    public void InitHero(string str)
    {
        var growHero = Grow.GrowFun.Ins.GetGrowHero(str);
        commonModelComponent.gameObject.SetActive(true);
        commonModelComponent.SetOut(growHero.modelData);
        addBtn.SetActive(false);
    }


}
