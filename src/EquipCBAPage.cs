/*
 * Turns the required materials into a target equipment. DoOpen reads the target id and an optional
 * source equipment uid. FreshUI shows the target and each cost row with owned/needed counts, and
 * it sets couldBuild, which gates the build button. The button plays an effect and schedules
 * YieldBuild after buildDuration seconds. YieldBuild sends one request that spends the materials
 * and either rewrites a source equipment's id to the target or drops a new one. It then closes
 * this page and opens the resulting equipment's detail page.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

public class EquipCBAPage : MILAREL.UI.UIPage
{
	public GameObject buildBtn;
    public Text buildType;
    public Text title;

    string targetEquipId;
    long sourceEquipUid;


    /// <summary>
    /// Both properties query the dictionary on every read, so they always follow the current
    /// targetEquipId.
    /// </summary>
    public DictEquipEquip.Model modelData
    {
        get
        {
            return DictDataManager.Instance.dictEquipEquip.GetModel(targetEquipId);
        }
    }

    public List<DictEquipEquipCbaCost.Model> cbaCostModels
    {
        get
        {
            return DictDataManager.Instance.dictEquipEquipCbaCost.GetModelsByTargetEquipId(targetEquipId);
        }
    }

    /// <summary>
    /// Handle of the pending YieldBuild event; it is deleted before rescheduling and on close, so
    /// at most one build is pending.
    /// </summary>
    TimeEventHandler _yieldBuild;



    // 构建速度
    public float buildDuration = 3;

    public ItemDetailComponent equipDetailComponentPrefab;
    public Transform equipDetailComponentParent;
    ItemDetailComponent equipDetailComponent;

    public CommonModelComponent targetEquipComponent;
    public List<Transform> poss;
    public GameObject buildSuccess;

    bool couldBuild = false;
	public override void DoLoad ()
	{
        equipDetailComponent = Instantiate(equipDetailComponentPrefab);
        UnityTools.SetCenterParent(equipDetailComponent.transform, equipDetailComponentParent);

        MILAREL.UI.UGUIEventListener.Get(buildBtn).onClick += delegate(GameObject go)
        {
            MILARELDebug.LogWarning("搞出一件装备来");

            if (!couldBuild)
            {
                MILAREL.UI.UIBoxManager.Instance.CreatePopMessage("材料不足");
                return;
            }
            

            buildSuccess.SetActive(false);
            buildSuccess.SetActive(true);
            SoundManager.Instance.PlayClip("audio/ui/Equipment_up");

            targetEquipComponent.transform.DOShakePosition(buildDuration, 3);

            // Repeated clicks cancel the earlier timer, so only the last click's YieldBuild runs.
            TimeEventManager.Delete(_yieldBuild);
            _yieldBuild = StageMainManager.Instance.timeEventManager.CreateEvent(YieldBuild, buildDuration);
        };
	}

    protected override void DoClose ()
    {
        TimeEventManager.Delete(_yieldBuild);
        _yieldBuild = null;
    }

    void YieldBuild() 
    {
        buildSuccess.SetActive(false);
        targetEquipComponent.transform.localPosition = Vector3.zero;

        Grow.UpdateData updateData = new Grow.UpdateData();
        for (int i = 0; i < cbaCostModels.Count; i++ )
        {
            DictEquipEquipCbaCost.Model m = cbaCostModels[i];
            // Each cost row is added as a negative amount; for example, cost_num 3 becomes -3.
            updateData.Add(m.cost_classId, m.cost_propId, m.cost_objId, -m.cost_num);
        }

        Com.Communication.CSSyncInstData netData = null;
        Grow.GrowEquip equip = Grow.GrowFun.Ins.GetGrowEquipByUid(sourceEquipUid);
        // 从图谱打开时没有指定装备：进阶材料里的那件装备
        DictEquipEquipCbaCost.Model sourceCost = cbaCostModels.Find(m => m.cost_classId == "equip");
        // With no usable source uid (-1 or not found) and a recipe that consumes an equipment, the
        // first owned equipment matching that cost id becomes the source.
        if (equip == null && sourceCost != null)
        {
            equip = Grow.GrowFun.Ins.GetGrowEquips(sourceCost.cost_objId)[0];
        }
        if (equip != null)
        {
            netData = updateData.ToNetData();

            // The copy is edited instead of the held instEquip. It keeps the source's uid and
            // fields and only switches equipId to the target.
            Com.Communication.PBInstEquip pb = ProtoBuf.Serializer.DeepClone<Com.Communication.PBInstEquip>(equip.instEquip);
            pb.equipId = modelData.id;

            netData.updateInstEquips.Add(pb);
        }
        else
        {
            // Without a source equipment, the target arrives as a new drop of one item.
            Drop drop = new Drop();
            drop.className = "equip";
            drop.propName = string.Empty;
            drop.objName = modelData.id;
            drop.objNum = 1;

            updateData.AddDrop(drop);
            netData = updateData.ToNetData();
        }

        
        Grow.GrowNet.PushSyncInstData(netData, Grow.GrowNet.CSMessageType.cba_build_equip, delegate(Com.Communication.SCSyncInstData data)
        {
            MILAREL.UI.UIPageManager.Instance.ClosePage(this);
            // 打开新装备的详情页面

            long newUid = -1;

            Grow.GrowEquip ge = null;

            // A dropped equipment shows up in addInstEquips and an upgraded one in
            // updateInstEquips; if neither has entries, newUid stays -1.
            if (data.addInstEquips.Count > 0)
            {
                newUid = data.addInstEquips[0].id;
            }
            else if (data.updateInstEquips.Count > 0)
            {
                newUid = data.updateInstEquips[0].id;
            }

            ge = Grow.GrowFun.Ins.growFullPlayer.GetGrowEquipByUid(newUid);

            if (ge == null)
                return;

            MILAREL.UI.UIPageManager.Instance.OpenPage("EquipDetailPage", "equipUid=" + newUid + "&pid=" + ge.fullPlayer.instPlayer.id);
            SoundManager.Instance.PlayClip("audio/ui/hero_up");
            MILAREL.UI.UIBoxManager.Instance.CreatePopUIParticle("effect/ui_gongxihuode");
        });

        
    }

	protected override void DoOpen ()
    {
        targetEquipId = GetOptionValue("targetId");

        string sid = GetOptionValue("sourceEquipUid");
        if (string.IsNullOrEmpty(sid))
        {
            // -1 marks that no source equipment was given, and YieldBuild then falls back to the
            // recipe.
            sourceEquipUid = -1;
        }
        else
        {
            sourceEquipUid = long.Parse(sid);
        }
        
        FreshUI();
        
	}

    public void FreshUI()
    {
        ClearUI();

        equipDetailComponent.InitEquip(targetEquipId);
        targetEquipComponent.SetOut(modelData);

        // The from values 1, 3 and 2 choose the merge, strengthen and forge labels; any other
        // value shows the generic confirm label.
        if (modelData.from == 1)
        {
            buildType.text = "合成";
            title.text = "合成装备";
        }
        else if (modelData.from == 3)
        {
            buildType.text = "强化";
            title.text = "强化装备";
        }
        else if (modelData.from == 2)
        {
            buildType.text = "打造";
            title.text = "打造装备";
        }
        else
        {
            buildType.text = "确定";
            title.text = "锻造房";
        }


        // All slots are hidden first and then one is shown per cost row, so poss needs at least as
        // many entries as there are cost rows.
        for (int i = 0 ; i < poss.Count ; i ++)
        {
            poss[i].gameObject.SetActive(false);
        }

        couldBuild = true;
        for (int i = 0 ; i < cbaCostModels.Count ; i ++)
        {
            poss[i].gameObject.SetActive(true);

            RewardItemComponent cmp = poss[i].GetComponentInChildren<RewardItemComponent>();
            cmp.SetIcon(cbaCostModels[i].cost_classId, cbaCostModels[i].cost_propId, cbaCostModels[i].cost_objId, cbaCostModels[i].cost_num);
            
            long num = Grow.GrowFun.Ins.growFullPlayer.GetGrowNum(cbaCostModels[i].cost_classId, cbaCostModels[i].cost_propId, cbaCostModels[i].cost_objId);

            string nStr = num + "/" + cbaCostModels[i].cost_num;

            cmp.numText.GetComponent<UITextOutline>().effectColor = Color.black;
            // Example: owning 3 of a needed 5 shows "3/5" in red and sets couldBuild to false; a
            // single short row blocks the build.
            if (num >= cbaCostModels[i].cost_num)
            {
                cmp.numText.text = RichTextUtil.AddColor(nStr, Color.green);
            }
            else
            {
                couldBuild = false;
                cmp.numText.text = RichTextUtil.AddColor(nStr, Color.red);
            }
        }
    }

    public void ClearUI()
    {
        
        buildSuccess.gameObject.SetActive(false);
    }
}
