/*
 * Holds one GuideExeUnit per guide-unit table row and runs at most one of them at a time. Tick,
 * while working is true, calls OrderUpdate. When guiding is enabled, OrderUpdate either starts the
 * first unit not yet done whose first step's conditions pass, or ticks the current unit. Steps
 * report through CompleteStep and key steps through CompleteKeyOrder. Finished, failed or skipped
 * units go through CompleteUnit, which marks the unit shown and clears the current unit. Init
 * leaves working false, so StartRunning must be called before Tick does anything.
 */
using System.Collections.Generic;
using Com.Communication;

namespace MILAREL.UI
{
public class GuideExeUnitManager
{ 
    //debug 日志开关
    public bool checkDebug  = false;
    //是否能够执行引导
    internal static bool EnableGuide = true;
    //是否开启引导debug
    public bool enableDebug = true;
    //场景管理器
    public StageMainManager sceneManager;
    //当前引导关键步骤
    public GuideExeUnit currentGuideUnit ;
    //引导关键步骤基本数据
    public List<GuideExeUnit> guideUnits  = new List<GuideExeUnit>();
    //引导执行状态
    public bool working = true;
    //引导请求队列
    public List<SendPacket> queues = new List<SendPacket>();
     

    /// <summary>
    /// Sets working to false and sets the static EnableGuide from whether the zone config has the
    /// "open_guide" key, then rebuilds the units.
    /// </summary>
    public void Init(StageMainManager stageMainManager)
    {
        sceneManager = stageMainManager;
        working = false;
        
        //zone配置中有 open_guide 时才开启引导
        if(Grow.GrowFun.Ins.zoneConfigs.ContainsKey("open_guide"))
        {
          EnableGuide = true;
        }
        else
        {
          EnableGuide = false;
        }
        SetDataBySetverData();
    }

    /// <summary>
    /// Rebuilds every unit from the table and drops any running unit. The units keep the table
    /// dictionary's enumeration order.
    /// </summary>
    public void SetDataBySetverData()
    {
        guideUnits.Clear();
        foreach (var item in DictDataManager.Instance.dictGuideUnit.Dict)
        {
            GuideExeUnit unit = new GuideExeUnit();
            unit.Init(item.Value);
            guideUnits.Add(unit);
        }
        currentGuideUnit = null;
    }

    //是否可以引导
    public bool IsCanGuide()
    {
        // Uses the same selection rule as OrderUpdate but starts nothing.
        for (int i = 0; i < guideUnits.Count; i++)
        {
            if (Grow.GrowFun.Ins.guideData.units[guideUnits[i].modelData.guide_unit_id].isDone)
            {
                continue;
            }
            if (guideUnits[i].DetectCondition())
            {
                return true;
            }
        }
        return false;
    }

    public void Tick()
    {
        if (working == false)
        {
            return;
        }
        OrderUpdate(UnityEngine.Time.deltaTime);
    }

    private void OrderUpdate(float deltaTime)
    {
        if (!EnableGuide)
        {
            return;
        }

        // When enableDebug is false, no guide selection or ticking happens at all.
        if (enableDebug == false)
        {
            return;
        }
        if (currentGuideUnit == null)
        {
            // 依次检测列表里面的引导步骤，条件是否满足（已经显示或者完成的引导步骤不需要检测）
            for (int i = 0; i < guideUnits.Count; i++)
            {
                if (Grow.GrowFun.Ins.guideData.units[guideUnits[i].modelData.guide_unit_id].isDone)
                {
                    continue;
                }

                if (guideUnits[i].DetectCondition())
                {
                    // The current unit is set before Ready. If the unit finishes during Ready,
                    // CompleteUnit clears the current unit, and that is not overwritten
                    // afterwards.
                    SetCurrentGuideCell(guideUnits[i]);
                    guideUnits[i].Ready();
                    // Only the first eligible unit in list order starts on a given tick.
                    break;
                }
            }
        }
        else
        {
            //当前执行某个指引步骤，轮询屏幕中跳转按钮中的元素，检测所需的各种条件是否满足
            currentGuideUnit.OrderUpdate();
        }
        
    }

    /// <summary>
    /// guideData.currentUnitID follows the current unit, and is -1 when there is none.
    /// </summary>
    public void SetCurrentGuideCell(GuideExeUnit newGuideCell)
    {
        currentGuideUnit = newGuideCell;
        if (currentGuideUnit != null)
        {
            Grow.GrowFun.Ins.guideData.currentUnitID = currentGuideUnit.modelData.guide_unit_id;
        }
        else
        {
            Grow.GrowFun.Ins.guideData.currentUnitID = -1;
        }
    }

    internal void CompleteStep(GuideExeStep doneStep)
    {
        SendStepDone(doneStep.owner.modelData.guide_unit_id, doneStep.modelData.guide_step_id);
    }

    /// <summary>
    /// A null step is ignored. Otherwise the guide is hidden, the owning unit is completed and
    /// reported done, and guiding moves on.
    /// </summary>
    public void Error(GuideExeStep errorBehaviour)
    {
        if (errorBehaviour == null)
        {
            return;
        }
        UnityEngine.Debug.LogError("出错啦，直接跳过此段引导:" + errorBehaviour.desc);
        GuideManager.Instance.HideGuide();
        this.CompleteUnit(errorBehaviour.owner);

        SendUnitDone(errorBehaviour.owner.modelData.guide_unit_id);
    }

    //关键步骤完成-显示本段引导为已完成
    public void CompleteKeyOrder(GuideExeStep step)
    {
        Grow.GrowFun.Ins.guideData.SetIsShowed(step.owner.modelData.guide_unit_id);
        SendUnitDone(step.owner.modelData.guide_unit_id);
        // Units in equip_unit_ids are marked shown as well, so OrderUpdate skips them later.
        foreach (var unitid in step.owner.modelData.equip_unit_ids)
        {
            Grow.GrowFun.Ins.guideData.SetIsShowed(unitid);
            SendUnitDone(unitid);
        }
    }

    //清除本轮引导数据
    public void CompleteUnit(GuideExeUnit unit)
    {
        unit.Clear();
        Grow.GrowFun.Ins.guideData.SetIsShowed(unit.modelData.guide_unit_id);
        SetCurrentGuideCell(null);
    }

    //跳过引导
    public void SkipGuideCell()
    {
        // The guide is hidden even when no unit is current. The unit is then found by ID in
        // guideUnits, completed, and reported done together with its equip_unit_ids.
        GuideManager.Instance.HideGuide();
        if (currentGuideUnit == null)
        {
            return;
        }
        GuideExeUnit guideCell = guideUnits.Find((obj) => {
            return obj.modelData.guide_unit_id == currentGuideUnit.modelData.guide_unit_id;
        });
        if (guideCell != null)
        {
            CompleteUnit(guideCell);
            SendUnitDone(guideCell.modelData.guide_unit_id);
            foreach (var unitid in guideCell.modelData.equip_unit_ids)
            {
                Grow.GrowFun.Ins.guideData.SetIsShowed(unitid);
                SendUnitDone(unitid);
            }
        }
    }

    //完成指定的unitid，每个大步骤完成时走这个
    private void SendUnitDone(int unitID)
    {
        // Each packet gets a fresh guid from CacheData.GetUniquedId.
        CSGuideUnitDone cs = new CSGuideUnitDone();
        cs.unitID = unitID;
        SendPacket packet = new SendPacket();
        packet.kBody = cs;
        packet.nOpCode = 20028;
        packet.guid = CacheData.GetUniquedId;
        packet.Send();
    }

    //完成指定的stepid，每个小步骤都走这个
    private void SendStepDone(int unitID, int stepID)
    {
        CSGuideStepChange cs = new CSGuideStepChange();
        cs.unitID = unitID;
        cs.stepID = stepID;
        SendPacket packet = new SendPacket();
        packet.kBody = cs;
        packet.nOpCode = 20030;
        packet.guid = CacheData.GetUniquedId;
        packet.Send();
    }

    internal void StopRunning()
    {
        // Tick returns early until StartRunning sets working again.
        working = false;
    }

    internal void StartRunning()
    {
        working = true;
    }
}
}
