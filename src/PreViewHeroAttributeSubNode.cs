/*
 * Fills the attribute tab of the hero preview. ShowHero stores the hero id, and modelData looks
 * the hero up again from that id on each access. ShowHero then shows the hero's story and passes
 * the hero to the attribute control, which DoClose later clears.
 */
using UnityEngine;
using MILAREL;
using Battle.Logic;
using UnityEngine.UI;
using MILAREL.UI;
using Com.Communication;
using Grow;

public class PreViewHeroAttributeSubNode : MonoBehaviour
{
    public HeroAttributeCtrl attributeCtrl;

    public Text heroStroy;

    /// <summary>
    /// 英雄id
    /// </summary>
    private string heroId;

    /// <summary>
    /// 获取model数据
    /// </summary>
    public DictHeroHero.Model modelData
    {
        get
        {
            return DictDataManager.Instance.dictHeroHero.GetModel(heroId);
        }
    }

   

    /// <summary>
    /// 显示英雄
    /// </summary>
    /// <param name="heroId"></param>
    public void ShowHero(string heroId)
    {
        this.heroId = heroId;
        // Two ideographic spaces indent the first line of the story.
        heroStroy.text = "\u3000\u3000" + modelData.hero_story;
        attributeCtrl.ShowHero(GrowFun.Ins.selfPid, modelData.id);
    }

    /// <summary>
    /// 关闭
    /// </summary>
    public void DoClose()
    {
        attributeCtrl.ClearUI();
    }
}
