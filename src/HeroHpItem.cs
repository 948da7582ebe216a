/*
 * Fills one hero slot from an InputHero; every Init call resets the dead marker and icon tint, so
 * a slot can be reused for another hero.
 */
using UnityEngine;
using UnityEngine.UI;
using Battle.Input;

public class HeroHpItem : MonoBehaviour
{
    public CommonModelComponent modelComponent;
    public Slider hpSlider;
    public Text heroHp;
    public Text heroName;
    public Text heroLev;
    public GameObject dead;

    public void Init(InputHero hero)
    {
        modelComponent.SetOut(hero.modelData);
        hpSlider.value = (float)hero.hpPercent;
        // Shown HP is the percentage times max HP, rounded up: 0.25 of 1000 gives 250.
        heroHp.text = Mathf.CeilToInt((float)(hero.hpPercent * hero.inputAttribute.add_maxhp)).ToString();
        heroName.text = hero.Name;
        heroLev.text = "Lv." + hero.level;
        if (hero.hpPercent <= 0)
        {
            dead.SetActive(true);
            modelComponent.icon.color = Color.black;
        }
        else
        {
            dead.SetActive(false);
            modelComponent.icon.color = Color.white;
        }
    }
    public void Show()
    {
        // Visibility changes only through CanvasGroup alpha, so the object stays active; a
        // CanvasGroup must sit on this object.
        this.GetComponent<CanvasGroup>().alpha = 1.0f;
    }
    public void Hide()
    {
        this.GetComponent<CanvasGroup>().alpha = 0;
    }
}
