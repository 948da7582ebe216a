/*
 * Edits a formation of up to six slots by dragging heroes, where hero_array holds one hero id per
 * slot index. DoOpen picks the source and slot count from the FormationExchangeType option: Tianji
 * and Normal use six slots, while Guaji uses option-supplied values. Pointer-down on a slot or
 * collection hero records selectHeroId and shows the floating selectHero portrait. A drop on a
 * slot swaps or places the hero; a drop on the empty area clears its slot. Every change re-renders
 * through setHeroPosCtrl.FreshUI. BeforeClose pushes a formation_exchange sync and closes when the
 * callback reports success.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using Grow;
using Com.Communication;
using ProtoBuf;
using MILAREL.UI;

public class SetFormationPage : UIPage
{
    public SetHeroEmptyCtrl setHeroEmptyCtrl;
    public SetHeroPosCtrl setHeroPosCtrl;
    public MainHeroCollectCtrl heroCollectCtrl;
    public CommonModelComponent selectHero;
    private string selectHeroId;
    /// <summary>
    /// Used when the formationType option is empty.
    /// </summary>
    private FormationExchangeType formationExchangeType = FormationExchangeType.Normal;

    public Vector2 initPos = new Vector2();

    private int formationGuajiClassId;
    private int formationGuajiPropId;
    private int formationGuajiObjId;

    /// <summary>
    /// For Tianji this is the player's tianji_hero_arrays array itself, so slot edits write into it
    /// directly. For Normal it is a ToArray copy, and for Guaji it is a freshly split array.
    /// </summary>
    private string[] hero_array;

    public override void DoLoad()
    {
        setHeroPosCtrl.onPointerDown = OnPointerDown;
        setHeroPosCtrl.onPointerUp = OnPointerUp;
        setHeroPosCtrl.onDrag = OnDrag;
        setHeroPosCtrl.onDrop = OnDrop;
        setHeroEmptyCtrl.onCancle = OnCancle;
        heroCollectCtrl.onClick = OnClickSelectHero;
        heroCollectCtrl.onDrag = OnDragSelectHero;
        heroCollectCtrl.onPointerDown = OnPointerSelectHeroDown;
        heroCollectCtrl.onPointerUp = OnPointerSelectHeroUp;
    }

    /// <summary>
    /// Each type builds its own sync data, and the page closes only when the callback value is
    /// true, otherwise it stays open. Any other type closes immediately without sending.
    /// </summary>
    public void BeforeClose()
    {
        if (formationExchangeType == FormationExchangeType.Tianji)
        {
            var syncInstData = new CSSyncInstData();

            // Slots are joined with '#', so ["a","","b"] becomes "a##b".
            GrowNet.SetPlayerStringPropVal(syncInstData, "tianji_hero_array", CommonUtil.CombineArray(hero_array, '#'));

            GrowNet.PushSyncInstData(syncInstData, GrowNet.CSMessageType.formation_exchange, (obj) =>
            {
                if (obj)
                {
                    Close();
                }
            }, true);
        }
        else if (formationExchangeType == FormationExchangeType.Normal)
        {
            var heroArray = new List<string>();
            heroArray.AddRange(hero_array);
            // The local hero arrays are updated before the sync data is built from the player.
            GrowFun.Ins.SetPlayerHeroArrays(heroArray);

            var syncInstData = new CSSyncInstData();
            // A DeepClone of instPlayer is sent rather than the cached object.
            var instPlayer = Serializer.DeepClone(GrowFun.Ins.growFullPlayer.growSimplePlayer.instPlayer);
            syncInstData.updateInstPlayer = instPlayer;

            GrowNet.PushSyncInstData(syncInstData, GrowNet.CSMessageType.formation_exchange, (obj) =>
            {
                if (obj)
                {
                    Close();
                }
            }, true);
        }
        else if (formationExchangeType == FormationExchangeType.Guaji)
        {
            var syncInstData = new CSSyncInstData();

            // A new CSSyncInstData is pushed without any fields being set here.
            GrowNet.PushSyncInstData(syncInstData, GrowNet.CSMessageType.formation_exchange, (obj) =>
            {
                if (obj)
                {
                    Close();
                }
            }, true);
        }
        else
        {
            Close();
        }
    }

    private void OnClickSelectHero(SelectHeroItem obj)
    {

    }
    private void OnDragSelectHero(DictHeroHero.Model model, Vector2 arg2)
    {
        // The portrait appears once the pointer is 70 or more above the press point: press at y
        // 100 and drag to y 175 gives 75, so it shows. It stays visible until pointer-up.
        float distance = arg2.y - initPos.y;
        if (distance >= 70)
        {
            selectHero.gameObject.SetActive(true);
        }
        selectHero.GetComponent<RectTransform>().anchoredPosition = arg2;
    }

    private void OnPointerSelectHeroDown(DictHeroHero.Model model, Vector2 arg2)
    {
        // This is assigned before the empty check so that an empty model leaves selectHeroId
        // empty, which makes OnDrop ignore the drag.
        selectHeroId = model.id;

        if (string.IsNullOrEmpty(model.id))
        {
            return;
        }

        initPos = arg2;

        selectHero.SetHeroPic(model);

        selectHero.GetComponent<RectTransform>().anchoredPosition = arg2;
    }
    private void OnPointerSelectHeroUp(DictHeroHero.Model model)
    {
        selectHero.gameObject.SetActive(false);

        if (string.IsNullOrEmpty(model.id))
        {
            return;
        }
    }

    protected override void DoOpen()
    {
        selectHero.gameObject.SetActive(false);
        var formationType = GetOptionValue("formationType");
        if (string.IsNullOrEmpty(formationType))
        {
            this.formationExchangeType = FormationExchangeType.Normal;
        }
        else
        {
            // The option must be an integer string; int.Parse throws FormatException otherwise.
            this.formationExchangeType = (FormationExchangeType)(int.Parse(formationType));
        }
        // The Guaji options are read on every open but only used in the Guaji case.
        var formationGuajiMaxArrayCount = GetIntOptionValue("formationGuajiMaxArrayCount");
        var formationGuajiArray = GetOptionValue("formationGuajiArray");
        formationGuajiClassId = GetIntOptionValue("formationGuajiClassId");
        formationGuajiPropId = GetIntOptionValue("formationGuajiPropId");
        formationGuajiObjId = GetIntOptionValue("formationGuajiObjId");

        // Any other type leaves hero_array and the slot count from the previous open.
        switch (this.formationExchangeType)
        {
            case FormationExchangeType.Tianji:
                setHeroPosCtrl.SetOpenSize(6);
                this.hero_array = GrowFun.Ins.growFullPlayer.growSimplePlayer.tianji_hero_arrays;
                break;
            case FormationExchangeType.Normal:
                setHeroPosCtrl.SetOpenSize(6);
                this.hero_array = GrowFun.Ins.GetPlayerHeroArrays().ToArray();
                break;
            case FormationExchangeType.Guaji:
                setHeroPosCtrl.SetOpenSize(formationGuajiMaxArrayCount);
                this.hero_array = CommonUtil.GetSplitString(formationGuajiArray, '#');
                break;
            default:
                break;
        }

        selectHeroId = string.Empty;
        setHeroPosCtrl.FreshUI(hero_array);

        heroCollectCtrl.OnMoveInScreen(GrowFun.Ins.selfPid);

        if (this.formationExchangeType == FormationExchangeType.Tianji)
        {
            foreach (var item in heroCollectCtrl.heroItems)
            {
                var ctrl = item.GetComponent<SelectHeroItem>();
                ctrl.ShowHpPart();
                // The HP entry is keyed "player_hero_id" plus the hero id. A missing key shows
                // full HP, and a negative value darkens the icon.
                if (!GrowFun.Ins.growFullPlayer.growSimplePlayer.tianji_battle_boss_dict.ContainsKey("player_hero_id" + ctrl.model.id))
                {
                    ctrl.slider.value = 1f;
                    ctrl.hpRemained.text = "100%";
                    continue;
                }

                if (GrowFun.Ins.growFullPlayer.growSimplePlayer.tianji_battle_boss_dict["player_hero_id" + ctrl.model.id] < 0)
                {
                    ctrl.icon.color = Color.black;
                }
                ctrl.slider.value = (float)GrowFun.Ins.growFullPlayer.growSimplePlayer.tianji_battle_boss_dict["player_hero_id" + ctrl.model.id];
                // "F02" gives two decimals, so 0.4567 is shown as "45.67%".
                ctrl.hpRemained.text = (ctrl.slider.value * 100).ToString("F02")+"%";
            }
        }
        else
        {
            foreach (var item in heroCollectCtrl.heroItems)
            {
                var ctrl = item.GetComponent<SelectHeroItem>();
                ctrl.HideHpPart();                
            }
        }
    }

    protected override void DoClose()
    {
        heroCollectCtrl.OnMoveOutScreen();
        setHeroPosCtrl.DoClose();
    }

    /// <summary>
    /// 点击事件
    /// </summary>
    public void OnPointerClick(string heroId)
    {

    }

    /// <summary>
    /// 拖动事件
    /// </summary>
    public void OnDrag(string heroId, Vector2 pos)
    {
        selectHero.GetComponent<RectTransform>().anchoredPosition = pos;
    }

    /// <summary>
    /// 开始拖动事件
    /// </summary>
    public void OnPointerDown(string heroId, Vector2 pos)
    {
        selectHeroId = heroId;
        if (string.IsNullOrEmpty(heroId))
        {
            return;
        }

        // The dragged hero is hidden in its slot, matched by heroId, while the floating portrait
        // stands in for it.
        for (int i = 0; i < setHeroPosCtrl.pool.items.Count; i++)
        {
            if (setHeroPosCtrl.pool.items[i].heroId == selectHeroId)
            {
                setHeroPosCtrl.pool.items[i].HideHero();
            }
        }

        selectHero.gameObject.SetActive(true);

        var model = DictDataManager.Instance.dictHeroHero.GetModel(heroId);
        selectHero.SetHeroPic(model);

        selectHero.GetComponent<RectTransform>().anchoredPosition = pos;
    }

    /// <summary>
    /// 结束拖动事件
    /// </summary>
    public void OnPointerUp(string heroId)
    {
        selectHero.gameObject.SetActive(false);

        if (string.IsNullOrEmpty(heroId))
        {
            return;
        }

        // Pointer-up restores the slot hero hidden at pointer-down.
        for (int i = 0; i < setHeroPosCtrl.pool.items.Count; i++)
        {
            if (setHeroPosCtrl.pool.items[i].heroId == heroId)
            {
                setHeroPosCtrl.pool.items[i].ShowHero();
            }
        }
    }

    private void OnDrop(DropHeroItem obj)
    {
        // An empty selectHeroId means no valid drag started or the drop was already handled.
        if (string.IsNullOrEmpty(selectHeroId))
        {
            return;
        }

        var selected_hero_id = selectHeroId;

        // The id is cleared before the swap, so a second drop event for the same drag does
        // nothing.
        selectHeroId = string.Empty;

        var selected_index = -1;
        var drag_index = obj.posIndex;

        // Pool item i is slot i because FreshUI creates slots in index order, so the matching
        // index also addresses hero_array.
        for (var i = 0; i < setHeroPosCtrl.pool.items.Count; i++)
        {
            if (setHeroPosCtrl.pool.items[i].heroId == selected_hero_id)
            {
                selected_index = i;
            }
        }

        // A drag from a slot swaps the two slots. With A in slot 1 and B in slot 4, dropping A on
        // 4 gives [4]=A and [1]=B, and dropping onto an empty slot leaves the source empty.
        if (selected_index >= 0)
        {
            hero_array[selected_index] = hero_array[drag_index];
            hero_array[drag_index] = selected_hero_id;
        }
        else
        {
            // A hero from the collection overwrites the target slot, but in Normal mode a slot
            // holding mainHeroId cannot be replaced.
            if (formationExchangeType == FormationExchangeType.Normal && hero_array[drag_index].Equals(GrowFun.Ins.growFullPlayer.mainHeroId))
            {
                UIBoxManager.Instance.CreatePopMessage("主角不能下阵");
                return;
            }
            hero_array[drag_index] = selected_hero_id;
        }
        setHeroPosCtrl.FreshUI(hero_array);
    }

    /// <summary>
    /// Dropping a slot hero on the empty area clears that slot. In Normal mode the main hero cannot
    /// be cleared.
    /// </summary>
    private void OnCancle(string hero_id)
    {
        if (string.IsNullOrEmpty(hero_id))
        {
            return;
        }
        var find_index = -1;

        for (var i = 0; i < setHeroPosCtrl.pool.items.Count; i++)
        {
            if (setHeroPosCtrl.pool.items[i].heroId == hero_id)
            {
                find_index = i;
            }
        }

        if (formationExchangeType == FormationExchangeType.Normal && hero_array[find_index].Equals(GrowFun.Ins.growFullPlayer.mainHeroId))
        {
            UIBoxManager.Instance.CreatePopMessage("主角不能下阵");
            return;
        }

        hero_array[find_index] = string.Empty;

        selectHeroId = string.Empty;
        setHeroPosCtrl.FreshUI(hero_array);
    }

}
