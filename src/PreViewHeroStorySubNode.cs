using UnityEngine;
using MILAREL;
using Battle.Logic;
using UnityEngine.UI;

public class PreViewHeroStorySubNode : MonoBehaviour
{
    /// <summary>
    /// 英雄故场
    /// </summary>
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
        heroStroy.text = "\u3000\u3000" + modelData.hero_story;
    }
}
