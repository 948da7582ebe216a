/*
 * VIP privileges page that opens on the player's VIP level and shows a fixed hero's portrait with
 * a random line of that hero's dialogue. Below it, the page lists the privileges of the selected
 * level. The left and right buttons step the selected level and wrap around the size of the VIP
 * table. Each step calls FreshUI to rebuild the text and resize it to fit.
 */
using System;
using MILAREL.UI;
using UnityEngine;
using UnityEngine.UI;
using System.Text;

public class VipPage : UIPage
{
    public RawImage heroTex;
    public Text heroSay;

    public Text huobiNum;

    public Text title;

    public Text content;

    public GameObject leftBtn;

    public GameObject rightBtn;

    int vipLev = 0;

    AudioSource audioSource;

    bool playAudio;
    protected override void DoOpen()
    {
        vipLev = Grow.GrowFun.Ins.growFullPlayer.growSimplePlayer.vipLev;
        huobiNum.text = "VIP等级：" + vipLev;

        var heroId = "hero-12";
        var hero = DictDataManager.Instance.dictHeroHero.GetModel(heroId);
        heroTex.texture = TextureManager.Instance.GetMainTex("HeroPic/" + hero.resoure_name);
        var heroSays = DictDataManager.Instance.dictHeroHeroSay.GetModels(heroId);
        if (heroSays.Count > 0)
        {
            // One index picks both the text and the audio clip, so the voice matches the line
            // shown.
            var index = Grow.GrowFun.Ins.randomUtil.Range(0, heroSays.Count);
            heroSay.text = heroSays[index].say_some;


            if (!string.IsNullOrEmpty(heroSays[index].say_audio) && playAudio)
            {
                if (audioSource != null)
                {
                    // The previous clip is stopped before another starts, so reopening the page
                    // doesn't layer voices.
                    audioSource.Stop();
                }
                audioSource = SoundManager.Instance.PlaySourceClip("audio/hero_say/" + heroSays[index].say_audio);
            }
        }
        else
        {
            heroSay.text = "该说些什么呢";
        }

        title.text = LanguageUtil.Get("vip_title");

        FreshUI();

        // The handlers are assigned, not added, so reopening the page replaces them instead of
        // stacking them.
        UGUIEventListener.Get(leftBtn).onClick = (GameObject go) =>
        {
            var allVipLev = DictDataManager.Instance.dictRechargeVip.getList().Count;
            vipLev--;
            // Stepping below 0 wraps to the last level; with 10 rows, level 0 goes to 9, and the
            // right button takes 9 back to 0. Levels are treated as the table's row indices, 0 to
            // Count-1.
            if (vipLev < 0)
            {
                vipLev = allVipLev - 1;
            }
            FreshUI();
        };

        UGUIEventListener.Get(rightBtn).onClick = (GameObject go) =>
        {
            var allVipLev = DictDataManager.Instance.dictRechargeVip.getList().Count;
            vipLev++;
            if (vipLev > allVipLev - 1)
            {
                vipLev = 0;
            }
            FreshUI();
        };
    }

    //刷新底下的文本
    private void FreshUI()
    {
        StringBuilder sb = new StringBuilder();
        // The model is looked up by the level number itself.
        var vip = DictDataManager.Instance.dictRechargeVip.GetModel(vipLev);
        sb.AppendLine("VIP等级"+vipLev+"特权：");
        sb.AppendLine(LanguageUtil.Get("vip_buy_menpai_boss_count") + ":" + vip.buy_menpai_boss_count);
        sb.AppendLine(LanguageUtil.Get("vip_buy_pvp_battle_count") + ":" + vip.buy_pvp_battle_count);
        sb.AppendLine(LanguageUtil.Get("vip_buy_world_boss_count") + ":" + vip.buy_world_boss_count);
        sb.AppendLine(LanguageUtil.Get("vip_reset_normal_boss_copy") + ":" + vip.reset_normal_boss_copy);
        sb.AppendLine(LanguageUtil.Get("vip_reset_pata_diff_copy") + ":" + vip.reset_pata_diff_copy);
        sb.AppendLine(LanguageUtil.Get("vip_reset_shilian_count") + ":" + vip.reset_shilian_count);
        sb.AppendLine(LanguageUtil.Get("vip_reset_tainji_boss_count") + ":" + vip.reset_tainji_boss_count);
        sb.AppendLine(LanguageUtil.Get("vip_reset_tianyuan_boss_copy") + ":" + vip.reset_tianyuan_boss_copy);
        // The donation line always shows the player's own progress, whatever level is selected.
        sb.AppendLine("捐献值:"+ Grow.GrowFun.Ins.growFullPlayer.growSimplePlayer.huiyuan_val + "/" + Grow.GrowFun.Ins.growFullPlayer.growSimplePlayer.totalVipVal);
 
        content.text = sb.ToString();
        var rect = content.GetComponent<RectTransform>();
        // Height is set to the text's preferred height so the rect fits every line; the width is
        // unchanged.
        rect.sizeDelta = new Vector2(rect.sizeDelta.x, content.preferredHeight);
    }
}
