/*
 * Runs the new-character screen where the player picks an attribute, a jiyuan origin and a
 * portrait, then names the character. DoLoad builds one toggle per table entry, hands each group
 * its callback and wires the arrow, random-name and start buttons. DoOpen resets the portrait and
 * selects the first toggle in each group. The chosen values live in the three public id fields,
 * which the callbacks and arrows write and OnClickSure reads. After a yes in the confirmation box,
 * OnClickSure sends a register_new_player sync and moves to the main stage on success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using MILAREL;
using MILAREL.UI;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Random = UnityEngine.Random;
using Com.Communication;
using Grow;

public class SettingNewPlayer : UIPage
{
    public GameObject randomBtn;
    public GameObject beginBtn;
    public ToggleHelper helperPrefab;       // 原来的toggle 性格和出身
    public UIToggleGroupComponent attribute; // 属性toggle
    public UIToggleGroupComponent born;  // 出生toggle
    public GameObject leftBtn;
    public GameObject rightBtn;
    public InputField nameField;
    public RawImage heroImage;
    public GameObject tips;

    /// <summary>
    /// Written by OnFreshAttribute with the value the attribute toggle group reports, and sent as
    /// player_select_hero_attribute_id.
    /// </summary>
    public int attributeDictId = 0; // 属性id

    public int jiyuanDictId = 0;  // 机缘id

    /// <summary>
    /// Position in the portrait list, kept within 0 to Count-1 by the arrow buttons and reset to 0
    /// in DoOpen.
    /// </summary>
    public int heroIconDictId = 0;  // 形象的id

    /// <summary>
    /// Sent as the main hero and the added hero whatever portrait is chosen; the portrait index
    /// only changes the picture and the saved image prop.
    /// </summary>
    private string heroId = "hero-1";
    // Use this for initialization
    public override void DoLoad()
    {
        // One toggle is cloned from helperPrefab for each attribute row and labelled with its name
        // before the group's DoLoad receives the callback.
        foreach (DictPlayerSelectHeroAttribute.Model model in DictDataManager.Instance.dictPlayerSelectHeroAttribute.getList())
        {
            ToggleHelper toggle = GameObject.Instantiate(helperPrefab);
            toggle.transform.SetCenterParent(attribute.transform);
            toggle.gameObject.SetActive(true);
            toggle.GetComponentInChildren<Text>().text = model.name;
        }
        attribute.DoLoad(OnFreshAttribute);

        // The origin toggles are built the same way under the born group.
        foreach (DictPlayerSelectHeroJiyuan.Model model in DictDataManager.Instance.dictPlayerSelectHeroJiyuan.getList())
        {
            ToggleHelper toggle = GameObject.Instantiate(helperPrefab);
            toggle.transform.SetCenterParent(born.transform);
            toggle.gameObject.SetActive(true);
            toggle.GetComponentInChildren<Text>().text = model.name;
        }
        born.DoLoad(OnFreshBorn);

        UGUIEventListener.Get(leftBtn).onClick = (go) =>
          {
              // Moves back with wrap-around: with four portraits, pressing left at 0 gives -1,
              // which becomes 3.
              heroIconDictId--;
              if (heroIconDictId < 0)
              {
                  heroIconDictId = DictDataManager.Instance.dictPlayerSelectHeroImage.getList().Count - 1;
              }
              FreshIcon();
          };

        UGUIEventListener.Get(rightBtn).onClick = (go) =>
          {
              // Moves forward with wrap-around: with four portraits, pressing right at 3 gives 4,
              // which becomes 0.
              heroIconDictId++;
              if (heroIconDictId >= DictDataManager.Instance.dictPlayerSelectHeroImage.getList().Count)
              {
                  heroIconDictId = 0;
              }
              FreshIcon();
          };

        UGUIEventListener.Get(randomBtn).onClick = (go) =>
          {
              RandomName();
          };
        UGUIEventListener.Get(beginBtn).onClick = (go) => { OnClickSure(go); };

    }

    void OnFreshAttribute(int obj)
    {
        attributeDictId = obj;
    }

    void OnFreshBorn(int obj)
    {
        jiyuanDictId = obj;
    }

    private void FreshIcon()
    {
        // The portrait index is passed to GetModel as its key, and the texture is loaded from
        // "HeroPic/" plus that row's resource name.
        heroImage.texture = TextureManager.Instance.GetMainTex("HeroPic/" + DictDataManager.Instance.dictPlayerSelectHeroImage.GetModel(heroIconDictId).resoure_name);

    }
    void RandomName()
    {
        // Unity's integer Random.Range excludes the upper bound, so the index is always a valid
        // position in the family-name list.
        int index = Random.Range(0, DictDataManager.Instance.dictNameFamily.getList().Count);

        DictNameFamily.Model dictNameFamily = DictDataManager.Instance.dictNameFamily.getList()[index];

        index = Random.Range(0, DictDataManager.Instance.dictNameLast.getList().Count);
        DictNameLast.Model dictNameLast = DictDataManager.Instance.dictNameLast.getList()[index];

        // The name is the family part directly followed by the given part, with no separator.
        nameField.text = dictNameFamily.firstname + dictNameLast.lastName;
    }

    protected override void DoOpen()
    {

        // Every open starts again from the first portrait and the first toggle of both groups,
        // whatever was chosen last time.
        heroIconDictId = 0;
        FreshIcon();

        attribute.OpenWithToggleIndex(0);
        born.OpenWithToggleIndex(0);
    }

    protected override void DoClose()
    {

    }
    public void OnClickSure(GameObject go)
    {

        //开始
        if (string.IsNullOrEmpty(nameField.text))
        {
            // An empty name stops here with a message, before any confirmation box is shown.
            UIBoxManager.Instance.CreatePopMessage("请输入名字！");
            return;
        }
        UIBoxManager.Instance.CreatYesAndNoBox("确定", "取消", "选择主角后不能再更换，是否确定选择", (bo) =>
        {
            // The whole registration runs only when the player confirms in the yes/no box.
            if (bo)
            {
                CSSyncInstData data = new CSSyncInstData();

                List<string> list = new List<string>();
                list.Add(heroId);
                // The local hero array is set to the single main hero before the request is built.
                GrowFun.Ins.SetPlayerHeroArrays(list);

                // 计算门派机缘
                List<string> jiyunList = GrowMenPai.CheckJiyuanList(101, attributeDictId, jiyuanDictId, heroIconDictId);
                // The jiyuan list computed from the three selections is merged into the sect data,
                // and the returned string is saved as menpai_jiyuan_id_list.
                string jiyuanIdList = GrowFun.Ins.growFullPlayer.growMenPai.AddMenpaiJiyuanIdList(jiyunList);

                // protobuf-net's DeepClone makes a copy, so setting mainHeroId and name here
                // leaves the live instPlayer unchanged.
                PBInstPlayer pbData = ProtoBuf.Serializer.DeepClone(GrowFun.Ins.growFullPlayer.instPlayer);
                pbData.mainHeroId = heroId;
                pbData.name = nameField.text;

                data.updateInstPlayer = pbData;
                //add choosed main_hero
                data.addHeros.Add(heroId);

                // The three selections are stored as long player props so they are kept with the
                // player record.
                GrowNet.SetPlayerLongPropVal(data, "player_select_hero_attribute_id", attributeDictId);
                GrowNet.SetPlayerLongPropVal(data, "player_select_hero_image_id", heroIconDictId);
                GrowNet.SetPlayerLongPropVal(data, "player_select_hero_jiyuan_id", jiyuanDictId);
                //门派机缘点数
                DictSystemConfig.Model dictSystemConfig = DictDataManager.Instance.dictSystemConfig.GetModel("init_jiyuan_val");
                // The starting jiyuan points come from the init_jiyuan_val config row, whose
                // string value is parsed as a long.
                GrowNet.SetPlayerLongPropVal(data, "menpai_jiyuan_val", long.Parse(dictSystemConfig.val));
                GrowNet.SetPlayerStringPropVal(data, "menpai_jiyuan_id_list", jiyuanIdList);

                // Only a successful reply refreshes the hero table data and switches to the main
                // stage; on failure the page stays open.
                GrowNet.PushSyncInstData(data, GrowNet.CSMessageType.register_new_player, (obj) =>
                {
                    if (obj)
                    {
                        GrowFun.Ins.FreshHeroDictData();
                        StageMgr.Inst().Goto(EStageType.eStageMain);
                    }
                }, true);
            }
        }, false);
    }

}
