/*
 * Manages hint flags and timed sessions for the dongfu screen. The running session is stored in
 * the player prop dongfu_canwu_info as "id#startDay#type", and an empty value means no session is
 * running. StartBiguanNew writes that value and pays the cost; EndBiguanOld reads it back, grants
 * the result and clears it. Both send their change through GrowNet.PushSyncInstData and call
 * FreshDongfuTip in the response callback, so the flags follow the new state. FreshDongfuTip
 * rebuilds every flag from that prop, the learned ids in canwuIds and the day counter xiuzhenDays.
 */
using System;
using System.Text;
using Com.Communication;
using ProtoBuf;
using UnityEngine;

namespace Grow
{
    public class GrowDongFuTip
    {

        /// <summary>
        /// canwuTip means some unlearned entry has its task condition met, and the five type flags
        /// mean a learned entry of that type exists. quxiaobiguanTip means a running canwu session
        /// has reached its required days.
        /// </summary>
        public bool canwuTip;
        public bool julingTip;
        public bool dazuoTip;
        public bool fuqingTip;
        public bool yinshiTip;
        public bool liandanTip;
        public bool quxiaobiguanTip;

        public GrowDongFuTip()
        {

        }

        /// <summary>
        /// A single summary of all seven flags, true when any one of them is set.
        /// </summary>
        public bool dongfuNeiTip
        {
            get
            {
                return canwuTip || julingTip || dazuoTip || fuqingTip || yinshiTip || liandanTip || quxiaobiguanTip;
            }
        }

        public void FreshDongfuTip()
        {
            // Every flag is cleared first so that a hint from an earlier state does not survive
            // once its condition stops holding.
            canwuTip = false;
            julingTip = false;
            dazuoTip = false;
            fuqingTip = false;
            yinshiTip = false;
            liandanTip = false;
            quxiaobiguanTip = false;

            var prop = GrowFun.Ins.growFullPlayer.instPlayerProps["dongfu_canwu_info"];
            // With no session recorded, the hints come from a scan of every canwu table entry.
            if (string.IsNullOrEmpty(prop.instPlayerProp.propVal))
            {
                var all = GrowFun.Ins.growFullPlayer.canwuIds;
                var models = DictDataManager.Instance.dictPlayerDongfuCanwu.getList();
                foreach (var model in models)
                {
                    // A learned entry sets the flag for its dongfu_type. The string "fuqin" maps
                    // to fuqingTip, and any other type string sets nothing.
                    if (all.Contains(model.id))
                    {
                        //已经参悟
                        if (model.dongfu_type == "juling")
                        {
                            julingTip = true;
                        }
                        else if (model.dongfu_type == "dazuo")
                        {
                            dazuoTip = true;
                        }
                        else if (model.dongfu_type == "fuqin")
                        {
                            fuqingTip = true;
                        }
                        else if (model.dongfu_type == "yinshi")
                        {
                            yinshiTip = true;
                        }
                        else if (model.dongfu_type == "liandan")
                        {
                            liandanTip = true;
                        }
                    }
                    else
                    {
                        // An entry that is not learned yet, but whose custom task condition
                        // passes, sets the general canwu hint.
                        if (CommonDataUtil.CheckTaskCondition(model.canwu_custom_tasks))
                        {
                            //可以参悟
                            canwuTip = true;
                        }
                    }
                }
            }
            else
            {
                // With a session recorded, the value splits on '#' into id, start day and type.
                // For example, "c1#120#canwu" gives id c1, start day 120 and type canwu.
                var array = CommonUtil.GetSplitString(prop.instPlayerProp.propVal, '#', StringSplitOptions.RemoveEmptyEntries);
                var id = array[0];
                var model = DictDataManager.Instance.dictPlayerDongfuCanwu.GetModel(id);
                var beginDay = array[1];
                var type = array[2];
                var beginlDayLong = long.Parse(beginDay);

                // Elapsed days on the player's own day counter: with start 120 and xiuzhenDays 150
                // the result is 30.
                var result = GrowFun.Ins.growFullPlayer.xiuzhenDays - beginlDayLong;

                // Only canwu sessions raise a hint while running. Other types, and the scan above,
                // are skipped, so every other flag stays false during a session.
                if (type.Equals("canwu"))
                {
                    // With canwu_cost_days 30, the 30 elapsed days in the example qualify; 29
                    // would not.
                    if (result >= model.canwu_cost_days)
                    {
                        quxiaobiguanTip = true;
                    }
                }
            }
        }

        /// <summary>
        /// Ends the running session. With no session recorded it returns at once and callBack is
        /// not called.
        /// </summary>
        public void EndBiguanOld(Action callBack)
        {
            var prop = GrowFun.Ins.growFullPlayer.instPlayerProps["dongfu_canwu_info"];
            if (string.IsNullOrEmpty(prop.instPlayerProp.propVal))
            {
                return;
            }


            // Uses the same id#startDay#type parsing as FreshDongfuTip.
            var array = CommonUtil.GetSplitString(prop.instPlayerProp.propVal, '#', StringSplitOptions.RemoveEmptyEntries);
            var id = array[0];
            var model = DictDataManager.Instance.dictPlayerDongfuCanwu.GetModel(id);
            var beginDay = array[1];
            var type = array[2];
            var beginlDayLong = long.Parse(beginDay);

            var result = GrowFun.Ins.growFullPlayer.xiuzhenDays - beginlDayLong;

            StringBuilder log = new StringBuilder();

            CSSyncInstData msg;
            if (type.Equals("canwu"))
            {
                msg = new CSSyncInstData();

                // This header is logged immediately, before the request is sent. The text
                // collected in log is pushed only when the server answers.
                CommonDataUtil.PushDongFuLog(RichTextUtil.AddColor("参悟 闭关结束", ColorUtil.Color_Gold));

                // Ending early is allowed and still clears the session below. The entry is
                // recorded as learned only when the elapsed days reach canwu_cost_days.
                if (result >= model.canwu_cost_days)
                {
                    var pp = GrowFun.Ins.growFullPlayer.instPlayerProps["dongfu_had_canwu_ids"];
                    // Edits a deep copy, so the cached prop is not changed here and the new value
                    // travels in the message. The id is appended after '#', so "a#b" becomes
                    // "a#b#c".
                    var i = Serializer.DeepClone(pp.instPlayerProp);
                    i.propVal = i.propVal + '#' + model.id;
                    msg.updateInstPlayerProps.Add(i);

                    log.AppendLine("成功参悟：" + model.name);
                }
                else
                {
                    log.AppendLine("时间仓促，未参悟：" + model.name);
                }
                log.AppendLine("    ");
            }
            else
            {
                UpdateData data = new UpdateData();
                // The reward scales with elapsed days as result * num / workpiece_ratio / 365.
                // With 730 days, num 10 and workpiece_ratio 2 this is 730*10/2/365 = 10. The same
                // expression feeds the log text, so the shown amount matches the granted one.
                data.Add(model.classId, model.porpId, model.objId, result * model.num / model.workpiece_ratio / 365);
                msg = data.ToNetData();

                string daoluText = CommonDataUtil.GetDropToString(model.classId, model.porpId, model.objId, result * model.num / model.workpiece_ratio / 365);

                log.AppendLine(RichTextUtil.AddColor(LanguageUtil.Get(type) + " 闭关结束", ColorUtil.Color_Gold));
                log.AppendLine("获得奖励：" + daoluText);
                log.AppendLine("    ");
            }

            // Both branches clear the session by sending a copy of the prop with an empty value.
            // That empty value is what makes FreshDongfuTip and EndBiguanOld treat the session as
            // over.
            var newB = Serializer.DeepClone(prop.instPlayerProp);
            newB.propVal = string.Empty;

            msg.updateInstPlayerProps.Add(newB);

            // The response callback refreshes the flags before logging and before calling
            // callBack, so callers read updated hints.
            GrowNet.PushSyncInstData(msg, GrowNet.CSMessageType.dongfu_jieshu_biguan, (Com.Communication.SCSyncInstData obj) =>
            {
                FreshDongfuTip();
                CommonDataUtil.PushDongFuLog(log);

                if (callBack != null)
                {
                    callBack();
                }
            }, true);
        }

        /// <summary>
        /// Starts a session of openType on entry id. A canwu session needs the entry's task
        /// condition and consumes each task's items. Any other type needs id to be learned already
        /// and costs cost_xiuwei_val of xiuwei_val. On failure only a log line is pushed and
        /// callBack is not called; on success any session value already in the prop is overwritten.
        /// </summary>
        public void StartBiguanNew(string openType, string id, Action callBack)
        {
            var model = DictDataManager.Instance.dictPlayerDongfuCanwu.GetModel(id);
            var prop = GrowFun.Ins.growFullPlayer.instPlayerProps["dongfu_canwu_info"];

            if (openType.Equals("canwu"))
            {
                if (CommonDataUtil.CheckTaskCondition(model.canwu_custom_tasks))
                {
                    var newB = Serializer.DeepClone(prop.instPlayerProp);
                    // Records the current xiuzhenDays as the start, e.g. "c1#120#canwu".
                    // FreshDongfuTip and EndBiguanOld later subtract this start day from the
                    // counter.
                    newB.propVal = model.id + '#' + GrowFun.Ins.growFullPlayer.xiuzhenDays + '#' + "canwu";

                    //消耗条件物品
                    UpdateData data = new UpdateData();
                    // Each custom task id is looked up in the reward-task table and its obj_num is
                    // added negated, e.g. 5 becomes -5. The message thereby spends what the
                    // condition check required.
                    foreach (var item in model.canwu_custom_tasks)
                    {
                        var ct = DictDataManager.Instance.dictRewardTask.GetModel(item);
                        data.Add(ct.class_id, ct.prop_id, ct.obj_id, -ct.obj_num);
                    }
                    var msg = data.ToNetData();

                    msg.updateInstPlayerProps.Add(newB);
                    GrowNet.PushSyncInstData(msg, GrowNet.CSMessageType.dongfu_kaishi_canwu, (Com.Communication.SCSyncInstData obj) =>
                    {
                        FreshDongfuTip();
                        CommonDataUtil.PushDongFuLog(RichTextUtil.AddColor("参悟 闭关开始", ColorUtil.Color_Gold));
                        CommonDataUtil.PushDongFuLog("参悟：" + model.name);
                        CommonDataUtil.PushDongFuLog("    ");

                        if (callBack != null)
                        {
                            callBack();
                        }
                    }, true);
                }
                else
                {
                    CommonDataUtil.PushDongFuLog("条件不足，无法参悟");
                }
            }
            else
            {
                var all = GrowFun.Ins.growFullPlayer.canwuIds;

                // Non-canwu sessions require the entry to be learned; canwuIds holds the learned
                // ids.
                if (all.Contains(id))
                {
                    var newB = Serializer.DeepClone(prop.instPlayerProp);
                    newB.propVal = model.id + '#' + GrowFun.Ins.growFullPlayer.xiuzhenDays + '#' + openType;

                    var msg = new CSSyncInstData();
                    msg.updateInstPlayerProps.Add(newB);
                    // The xiuwei cost is sent as a negative change to the player's xiuwei_val
                    // count.
                    GrowNet.AddPlayerPropCount(msg, "xiuwei_val", -model.cost_xiuwei_val);

                    GrowNet.PushSyncInstData(msg, GrowNet.CSMessageType.dongfu_kaishi_do, (Com.Communication.SCSyncInstData obj) =>
                    {
                        FreshDongfuTip();

                        CommonDataUtil.PushDongFuLog(RichTextUtil.AddColor(LanguageUtil.Get(openType) + "参悟 闭关开始", ColorUtil.Color_Gold));
                        CommonDataUtil.PushDongFuLog("开始" + LanguageUtil.Get(openType) + "：" + model.name);
                        CommonDataUtil.PushDongFuLog("    ");

                        if (callBack != null)
                        {
                            callBack();
                        }
                    }, true);
                }
                else
                {
                    CommonDataUtil.PushDongFuLog("材料不足，还未参悟:" + model.name);
                }
            }
        }
    }
}
