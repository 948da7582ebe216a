/*
 * Picks a random question from the system question table and pushes its id to the server as the
 * player's question_id prop.
 */
using Com.Communication;
using NetWork.Layer;
using System;

namespace Grow
{
    public class NetQuestionUtil
    {

        public static void RandomQuestionId(Action freshUI)
        {
            CSSyncInstData msgGuide = new CSSyncInstData();

            // The index is drawn with 0 and the table count as bounds and used directly into the
            // same list.
            int index = GrowFun.Ins.randomUtil.Range(0, DictDataManager.Instance.dictSystemQuestion.getList().Count);
            DictSystemQuestion.Model model = DictDataManager.Instance.dictSystemQuestion.getList()[index];

            GrowNet.SetPlayerLongPropVal(msgGuide, GrowConst.question_id, model.id);
            // The reply object is not inspected; freshUI runs whenever this callback fires, if one
            // was given.
            GrowNet.PushSyncInstData(msgGuide, GrowNet.CSMessageType.keji_kaoshi_shuaxin_wenti, (Com.Communication.SCSyncInstData obj) =>
            {
                if (freshUI!=null)
                    freshUI();
            }, true);
        }
    }
}
