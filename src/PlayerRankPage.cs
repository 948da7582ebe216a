/*
 * Shows a leaderboard chosen from a fixed list of rank types. It has a title row, one row per
 * ranked player and a row for the local player. DoOpen and the dropdown set rankType. Each then
 * draws cached data from rankInfos or pulls it from the server and draws in the callback. The
 * manual refresh button always pulls.
 */
using System;
using System.Collections.Generic;
using Com.Communication;
using UnityEngine;
using UnityEngine.UI;
using MILAREL.UI;

public class PlayerRankPage : UIPage
{
    public Dropdown rankTypeDrop;
    public PlayerRankComponent rankItem;
    public GridLayoutGroup grid;
    public PlayerRankComponent title;
    public PlayerRankComponent self;
    public GameObject manualFresh;
    public UIItemPoolCtrl<PlayerRankComponent> pool = new UIItemPoolCtrl<PlayerRankComponent>();

    private string rankType= "main_hero_level";
    /// <summary>
    /// This order must match the dropdown options built in DoLoad, because the selected index is
    /// used directly as an index into this array.
    /// </summary>
    private string[] rankTypes=new string[]{
        "main_hero_level",
        "pvp_rank",
        "jingjie_level",
        "yueli_level",
        "coin",
        "ruby"
    };

    public override void DoLoad()
    {
        rankItem.gameObject.SetActive(false);

        //主动刷新
        UGUIEventListener.Get(manualFresh).onClick = (go) =>
        {
            // Pulls even when data is cached; OnPullRank clears and redraws the rows.
            Grow.NetRankUtil.PullRank(rankType, OnPullRank);
        };

        //设置标题
        title.playerName.text = "名称";
        title.playerLev.text = "等级";
        title.rank.text ="排名";

        //设置下拉菜单
        rankTypeDrop.ClearOptions();
        var dStrs = new List<string>();
        for (int i = 0; i < rankTypes.Length; i++)
        {
            var item = rankTypes[i];
            // Each label comes from LanguageUtil under the key "rank_" plus the type.
            string text = LanguageUtil.Get("rank_" + item);
            dStrs.Add(text);
        }
        rankTypeDrop.AddOptions(dStrs);

        rankTypeDrop.onValueChanged.AddListener(OnDropDownChanged);
    }

    protected override void DoOpen()
    {
        // Without a rankType option the default type is used.
        var type = GetOptionValue("rankType");
        if (!string.IsNullOrEmpty(type))
        {
            rankType = type;
        }
        else
        {
            rankType = "main_hero_level";
        }

        //检测当前类型的排行榜数据
        if (!Grow.GrowFun.Ins.rankInfos.ContainsKey(rankType))
        {
            Grow.NetRankUtil.PullRank(rankType, OnPullRank);
        }
        else
        {
            FreshUI();
        }
    }

    protected override void DoClose()
    {
        Clear();
    }

    private void Clear()
    {
        pool.Hide();
    }

    private void OnPullRank()
    {
        FreshUI();
    }

    private void FreshUI()
    {
        Clear();

        if (!Grow.GrowFun.Ins.rankInfos.ContainsKey(rankType))
        {
            return;
        }

        SCGetTopLevel sc = Grow.GrowFun.Ins.rankInfos[rankType];

        int i = 1;
        // Rank numbers start at 1 in list order. selfIndex stays 9999 when the local player is not
        // among the returned players.
        int selfIndex = 9999;
        foreach (var item in sc.customInstplayers)
        {
            //查找自己的排名
            if (item.instPlayer.id==Grow.GrowFun.Ins.selfPid)
            {
                selfIndex = i;
            }

            PlayerRankComponent t = pool.GetTaskItem(grid, rankItem);
            t.Show();
            // The row's value is looked up on the entry by the name in rankType and truncated to
            // int.
            t.Init(item.instPlayer.id, item.instPlayer.name, i++, item.instPlayer.level,
                (int)CommonUtil.GetRefVal(item, rankType));
        }

        grid.SetGridAdaption(sc.customInstplayers.Count, false);


        // The local row always shows playerLev as its level. Its value column depends on the type:
        // playerLev again, instPlayer's jingjieLev or yueliLev, the mingsheng_val count for
        // pvp_rank, or the count named by rankType for coin and ruby.
        if (rankType == "main_hero_level")
        {
            //设置自己的UI
            title.rankInfo.text = "等级";
            self.Init(Grow.GrowFun.Ins.selfPid, Grow.GrowFun.Ins.growFullPlayer.growSimplePlayer.instPlayer.name, selfIndex,
                Grow.GrowFun.Ins.growFullPlayer.playerLev,
                Grow.GrowFun.Ins.growFullPlayer.playerLev);
        }
        else if (rankType == "jingjie_level")
        {
            title.rankInfo.text = "境界等级";
            //设置自己的UI
            self.Init(Grow.GrowFun.Ins.selfPid, Grow.GrowFun.Ins.growFullPlayer.growSimplePlayer.instPlayer.name, selfIndex,
                Grow.GrowFun.Ins.growFullPlayer.playerLev,
                Grow.GrowFun.Ins.growFullPlayer.growSimplePlayer.instPlayer.jingjieLev);
        }
        else if (rankType == "yueli_level")
        {
            title.rankInfo.text = "阅历等级";
            //设置自己的UI
            self.Init(Grow.GrowFun.Ins.selfPid, Grow.GrowFun.Ins.growFullPlayer.growSimplePlayer.instPlayer.name, selfIndex,
                Grow.GrowFun.Ins.growFullPlayer.playerLev,
                Grow.GrowFun.Ins.growFullPlayer.growSimplePlayer.instPlayer.yueliLev);
        }
        else if (rankType == "pvp_rank")
        {
            title.rankInfo.text = "名声值";
            // 名声值
            var selfVal =Grow.GrowFun.Ins.GetGrowNum("player", "mingsheng_val",string.Empty);
            //设置自己的UI
            self.Init(Grow.GrowFun.Ins.selfPid, Grow.GrowFun.Ins.growFullPlayer.growSimplePlayer.instPlayer.name, selfIndex,
                Grow.GrowFun.Ins.growFullPlayer.playerLev,
                selfVal);
        }
        else
        {
            title.rankInfo.text = CommonDataUtil.DropToDictName("player", rankType,string.Empty);
            var selfVal = Grow.GrowFun.Ins.GetGrowNum("player",rankType,string.Empty);
            //设置自己的UI
            self.Init(Grow.GrowFun.Ins.selfPid, Grow.GrowFun.Ins.growFullPlayer.growSimplePlayer.instPlayer.name, selfIndex,
                Grow.GrowFun.Ins.growFullPlayer.playerLev,
                selfVal);
        }
    }

    /// <summary>
    /// arg0 is the dropdown index, mapped through rankTypes. Cached data draws at once; missing
    /// data is pulled first.
    /// </summary>
    private void OnDropDownChanged(int arg0)
    {
        rankType = rankTypes[arg0];
        
        //检测当前类型的排行榜数据
        if (!Grow.GrowFun.Ins.rankInfos.ContainsKey(rankType))
        {
            Grow.NetRankUtil.PullRank(rankType, OnPullRank);
        }
        else
        {
            FreshUI();
        }
    }
}
