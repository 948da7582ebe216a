/*
 * Feeds flower goods to one girl hero to raise her experience. DoOpen reads girlId, builds one
 * FlowerItem per flower good and shows the girl's exp, level, quality and picture. Clicking a
 * flower spends flowers on deep copies of the hero and the good and sends both copies in one sync
 * request. When the server accepts, the list and info are redrawn, and a level-up sound and effect
 * play if the level rose.
 */
using UnityEngine;
using UnityEngine.UI;
using MILAREL.UI;
using Grow;
using System.Collections.Generic;
using Com.Communication;
using ProtoBuf;

public class GirlSendFlowerPage : UIPage {
    public GridLayoutGroup grid;

    public FlowerItem flowerItemPrefab;
    public CommonModelComponent girlPic;
    public Slider expSlider;
    public Text exp; 
    public Text lev;
    public Text qulity;

    private UIItemPoolCtrl<FlowerItem> pool = new UIItemPoolCtrl<FlowerItem>();

    private void Awake()
    {
        flowerItemPrefab.gameObject.SetActive(false);
    }

    private string girlId;
    

    /// <summary>
    /// Looked up on every access, so it always reflects the current girlId and the latest player
    /// data.
    /// </summary>
    public GrowHero girl
    {
        get
        {
            return GrowFun.Ins.growFullPlayer.GetGrowHero(girlId);
        }
    }

    private void OnClickFlowerBtn(string goodId)
    {
        GrowGood gg = GrowFun.Ins.growFullPlayer.GetGrowGood(goodId);
        if (gg != null)
        {
            // Checks the count before the loop below, which spends at least one flower.
            if (gg.instGood.goodNum <= 0)
            {
                UIBoxManager.Instance.CreatePopMessage("物品不足!");
                return;
            }
            if (girl == null)
            {
                UIBoxManager.Instance.CreatePopMessage("请选择女子!");
                return;
            }
            PBInstHero heroInst = ProtoBuf.Serializer.DeepClone(girl.instHero);
            PBInstGood instGood = ProtoBuf.Serializer.DeepClone(gg.instGood);
            int sourceLev = heroInst.level;
            int targetLev = sourceLev;
            // Spends one flower at a time until the level changes or the flowers run out. For
            // example, with 5 flowers, if the third one changes the level, the loop stops with 2
            // left and only those 3 are sent.
            while (sourceLev == targetLev)
            {
                int addExp = gg.modelData.add_exp;
                instGood.goodNum--;
                GrowNet.AddHeroExp(addExp, heroInst);
                targetLev = heroInst.level;
                if(instGood.goodNum <= 0)
                {
                    break;
                }
            }
            // The good and hero copies go in a single request, so the flower count and the
            // experience are updated together.
            CSSyncInstData cs = new CSSyncInstData { updateInstGoods = { instGood }, updateInstHeros = { heroInst } };
            GrowNet.PushSyncInstData(cs, GrowNet.CSMessageType.send_girl_flower, (bool obj) =>
            {
                if (obj)
                {
                    InitUI();
                    InitGirlInfo();
                    if(targetLev > sourceLev){
                        SoundManager.Instance.PlayClip("audio/ui/hero_up");
                        UIBoxManager.Instance.CreatePopUIParticle("effect/ui_gongxishengji");
                    }
                }
            }, true);
        }
        else
        {
            UIBoxManager.Instance.CreatePopMessage("物品不足!");
        }
    }

    protected override void DoOpen ()
	{
        girlId = GetOptionValue("girlId");
        InitUI ();
        InitGirlInfo();
	}

    public void InitGirlInfo()
    {
        exp.text = girl.instHero.exp + "/" + girl.levelModel.exp;
        // Both values are cast to float, because integer division would give 0 for any exp below
        // the level's total.
        expSlider.value = ((float)girl.instHero.exp / (float)girl.levelModel.exp);
        qulity.text = RichTextUtil.AddColor(girl.modelData.qulity + "资质", girl.modelData.qulity);
        lev.text = RichTextUtil.AddColor(girl.instHero.level + "级 ", ColorUtil.Color_Blue) + RichTextUtil.AddColor(girl.modelData.name, girl.modelData.qulity);
        girlPic.SetGirlPic(girl.modelData);
    }

    public void InitUI(){
        ClearUI();
        List<DictGood.Model> goods = DictDataManager.Instance.dictGood.GetGoodsByType(DictGoodTypeEnum.flower.ToString());
        // Builds the items from the last flower good to the first, so the grid shows the
        // dictionary list in reverse.
        for (int i = goods.Count - 1; i >= 0; i--)
        {
            FlowerItem go = pool.GetTaskItem(grid, flowerItemPrefab);
            go.Init(OnClickFlowerBtn, goods[i].id);
        }
        var trans = grid.GetComponent<RectTransform>();
        // One row of cell height plus spacing per flower good, keeping the current width.
        trans.sizeDelta = new Vector2(trans.sizeDelta.x, goods.Count*(grid.cellSize.y + grid.spacing.y));
    }

    public void ClearUI()
    {
        pool.Hide ();
    }
}
