/*
 * Lets the player pick their first hero. On open it fills a horizontal grid with one
 * SelectHeroItem per starting hero, preselects the first, and shows the attribute tab. Clicking an
 * item or calling SelectHero moves the highlight and refreshes every preview sub node. The tab
 * toggles show one of three preview nodes. Confirming sends the chosen hero, an updated player
 * copy and randomly rolled jiyuan ids to the server, and a successful sync moves to the main
 * stage.
 */
using Grow;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MILAREL;
using MILAREL.UI;

public class LoginSelectHeroPage : UIPage
{
    public GameObject heroItemPrefab;

    public GridLayoutGroup grid;

    public List<GameObject> heroItems;

    public PreViewHeroAttributeSubNode preViewHeroAttribtueSub;
    public PreViewHeroSkillSubNode preViewHeroSkillSubNode;
    public PreViewHeroStorySubNode preViewHeroStorySubNode;
    public PreViewHeroBaseSubNode baseSubNode;

    public UIToggleGroupComponent toggleGroupComponent;

    public GameObject sureBtn;

    /// <summary>
    /// Holds the highlighted item so the next selection can unselect it, and OnClickSure reads the
    /// chosen hero from it.
    /// </summary>
    SelectHeroItem currentSelect;

    void OnPointerClick(SelectHeroItem eventData)
    {
        SelectHero(eventData.model.id);
    }
    void OnDrag(SelectHeroItem eventData, Vector2 pos)
    {
    }

    void OnPointerDown(SelectHeroItem eventData, Vector2 pos)
    {
    }

    void OnPointerUp(SelectHeroItem eventData)
    {
    }

    public override void DoLoad()
    {
        // The prefab stays inactive as a template; each clone is activated separately in DoOpen.
        heroItemPrefab.SetActive(false);

        heroItems = new List<GameObject>();

        toggleGroupComponent.DoLoad(OnFreshToggle);

        UGUIEventListener.Get(sureBtn).onClick = OnClickSure;
    }

    /// <summary>
    /// baseSubNode is left out here, so it stays visible whichever tab is chosen.
    /// </summary>
    void HideSubNodes()
    {
        preViewHeroAttribtueSub.gameObject.SetActive(false);
        preViewHeroSkillSubNode.gameObject.SetActive(false);
        preViewHeroStorySubNode.gameObject.SetActive(false);
    }

    public void InitSubNode(string heroId)
    {
        preViewHeroAttribtueSub.ShowHero(heroId);
        preViewHeroSkillSubNode.ShowHero(heroId);
        preViewHeroStorySubNode.ShowHero(heroId);

        baseSubNode.ShowHero(heroId);
    }

    /// <summary>
    /// Index 0 shows attributes, 1 skills and 2 story; indices 3 to 5 and any other value leave all
    /// three tab nodes hidden.
    /// </summary>
    private void OnFreshToggle(int index)
    {
        HideSubNodes();
        switch (index)
        {
            case 0:
                preViewHeroAttribtueSub.gameObject.SetActive(true);

                break;
            case 1:
                preViewHeroSkillSubNode.gameObject.SetActive(true);

                break;
            case 2:
                preViewHeroStorySubNode.gameObject.SetActive(true);

                break;
            case 3:

                break;
            case 4:

                break;
            case 5:

                break;
            default:
                break;
        }

    }

    protected override void DoOpen()
    {
        // Items from the previous open are destroyed first, so reopening does not duplicate the
        // list.
        ClearItems();
        List<DictHeroHero.Model> herolist = DictDataManager.Instance.dictHeroHero.GetInistSelectHeros();
        foreach (var model in herolist)
        {
            GameObject go = GameObject.Instantiate<GameObject>(heroItemPrefab);
            UnityTools.SetCenterParent(go.transform, grid.transform);

            go.SetActive(true);
            go.GetComponent<SelectHeroItem>().Init(GrowFun.Ins.selfPid, model);
            go.GetComponent<SelectHeroItem>().onClick = OnPointerClick;
            go.GetComponent<SelectHeroItem>().onDrag = OnDrag;
            go.GetComponent<SelectHeroItem>().onPointerDown = OnPointerDown;
            go.GetComponent<SelectHeroItem>().onPointerUp = OnPointerUp;
            heroItems.Add(go);
        }
        // The content width is count times cell plus spacing, for example 5 heroes with 200 wide
        // cells and 10 spacing give 1050. After that the first hero is preselected, which requires
        // the hero list to be non-empty.
        RectTransform rect = grid.GetComponent<RectTransform>();
        rect.sizeDelta = new Vector2(heroItems.Count * (grid.cellSize.x + grid.spacing.x), rect.sizeDelta.y);

        //预选定第一个
        SelectHero(herolist[0].id);

        toggleGroupComponent.OpenWithToggleIndex(0);








    }

    void ClearItems()
    {
        foreach (var go in heroItems)
        {
            go.GetComponent<SelectHeroItem>().ClearUI();
            GameObject.Destroy(go);
        }
        heroItems.Clear();
    }

    protected override void DoClose()
    {
        ClearItems();
    }



    static Action<bool> ro;


    /// <summary>
    /// The previous highlight is removed before the search, and the first item whose model id
    /// matches is highlighted.
    /// </summary>
    public void SelectHero(string heroId)
    {
        if (currentSelect != null)
        {
            currentSelect.UnSelectItem();
        }


        foreach (var go in heroItems)
        {
            SelectHeroItem item = go.GetComponent<SelectHeroItem>();
            if (item.model.id == heroId)
            {
                item.SelectItem();
                currentSelect = item;
                break;
            }
        }
        // The sub nodes are refreshed with heroId even when no item in the list matched it.
        InitSubNode(heroId);

    }




    /// <summary>
    /// The request is sent only after the player answers yes in the confirmation box.
    /// </summary>
    public void OnClickSure(GameObject go)
    {
        UIBoxManager.Instance.CreatYesAndNoBox("确定", "取消", "选择主角后不能再更换，是否确定选择", (bool bo) =>
        {
            if (bo == true)
            {
                Com.Communication.CSSyncInstData csLoginSyncInstData = new Com.Communication.CSSyncInstData();
                // The hero is added to the local hero array before the server request is sent.
                GrowFun.Ins.AddPlayerHeroArray(currentSelect.model.id);
                List<string> jiyuanIdList = new List<string>();
                //获取天赋
                DictMenpaiMenpaiCheckData.Model model = DictDataManager.Instance.dictMenpaiMenpaiCheckData.GetModel(101);
                // Each id listed in check data model 101 is rolled on its own and kept when the
                // random value is below its rate.
                foreach (var id in model.idArray)
                {
                    DictMenpaiMenpaiData.Model jiyuanModel = DictDataManager.Instance.dictMenpaiMenpaiData.GetModel(id);
                    // The rate is stored in ten-thousandths, so for example 2500 becomes 0.25 and
                    // passes on about a quarter of rolls.
                    float rate = jiyuanModel.rate * 0.0001f;
                    if (GrowFun.Ins.randomUtil.value < rate)
                    {
                        jiyuanIdList.Add(id.ToString());
                    }
                }
                // The rolled ids are appended to the player's existing list itself, then joined
                // with '#' into one string.
                List<string> menpaijiyuanIdList = GrowFun.Ins.growFullPlayer.growMenPai.menpaijiyuanIdList;
                menpaijiyuanIdList.AddRange(jiyuanIdList);
                string jiyuanString = CommonUtil.CombineList(menpaijiyuanIdList, '#');

                // DeepClone gives a separate copy, so mainHeroId is set on the outgoing data and
                // not on the local player record.
                Com.Communication.PBInstPlayer instPlayer = ProtoBuf.Serializer.DeepClone<Com.Communication.PBInstPlayer>(GrowFun.Ins.growFullPlayer.instPlayer);
                instPlayer.mainHeroId = currentSelect.model.id;
                csLoginSyncInstData.updateInstPlayer = instPlayer;
                csLoginSyncInstData.addHeros.Add(currentSelect.model.id);

                GrowNet.SetPlayerStringPropVal(csLoginSyncInstData, "menpai_jiyuan_id_list", jiyuanString);
                GrowNet.PushSyncInstData(csLoginSyncInstData, GrowNet.CSMessageType.login_select_first_hero, (obj) =>
                {
                    if (obj == true)
                    {
                        // Only after a successful sync is the main hero renamed to the player's
                        // name and the main stage entered.
                        GrowFun.Ins.growFullPlayer.growSimplePlayer.mainHero.modelData.name = GrowFun.Ins.growFullPlayer.growSimplePlayer.instPlayer.name;
                        StageMgr.Inst().Goto(EStageType.eStageMain, null, false);
                    }
                }, true);
            }
        }, false
       );






    }







}
