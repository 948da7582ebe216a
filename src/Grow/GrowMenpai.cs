/*
 * Reads the player's sect data through the owning full player's props: the sect id and its
 * dictionary rows, reputation, contribution, rank, master, and the '#'-separated list of jiyuan
 * ids. The Add methods build a new list string and return it without storing it. The static
 * CheckJiyuanList filters a check row's candidate sects, first by a random rate roll and then by
 * whether the player's birth attribute, image and jiyuan choices are all allowed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Communication;
using UnityEngine;

namespace Grow
{
    public class GrowMenPai
    {
        #region 公有变量

        /// <summary>
        /// 门派玩家数据
        /// </summary>
        public List<PBInstPlayer> menpaiPlayers;

        public GrowMenPai(GrowFullPlayer parentPlayer)
        {
            fullPlayer = parentPlayer;
        }

        /// <summary>
        /// 完整玩家数据
        /// </summary>
		public GrowFullPlayer fullPlayer
        {
            get;
            private set;
        }
        #endregion

        #region 公有方法
        #region 玩家属性
        public long GetLongPropValByPropEnum(string propEnum)
        {
            // Both prop getters simply forward to the full player.
            return fullPlayer.GetLongPropValByPropEnum(propEnum);
        }

        public string GetStringPropValByPropEnum(string propEnum)
        {
            return fullPlayer.GetStringPropValByPropEnum(propEnum);

        }
        #endregion

        #region 玩家洗点时属性 中和时获得属性
        /// <summary>
        /// 得到玩家进入门派Id
        /// </summary>
        public string menpaiCopyId
        {
            get
            {
                // Reads through menpaiData, so each access does a dictionary lookup based on the
                // current menpai_id prop.
                return menpaiData.jindiId;
            }
        }


        /// <summary>
        /// 门派信息
        /// </summary>
        public DictMenpaiMenpaiData.Model menpaiData
        {
            get
            {
                return DictDataManager.Instance.dictMenpaiMenpaiData.GetModel(menpaiId);
            }
        }

        /// <summary>
        /// 玩家门派Id
        /// </summary>
        public int menpaiId
        {
            get
            {
                // The prop is stored as a long and narrowed to int for use as the dictionary key.
                return (int)GetLongPropValByPropEnum("menpai_id");
            }
        }

        /// <summary>
        /// 玩家缘分属性数值，ID形式 
        /// </summary>
        public List<string> menpaijiyuanIdList
        {
            get
            {
                // Empty entries are dropped by the split options. A new list is built on every
                // read, so changing it does not touch the stored prop.
                string oringinalStr = GetStringPropValByPropEnum("menpai_jiyuan_id_list");
                string[] strinfo = CommonUtil.GetSplitString(oringinalStr, '#', StringSplitOptions.RemoveEmptyEntries);
                List<string> result = new List<string>();
                result.AddRange(strinfo);
                return result;
            }
        }

        /// <summary>
        /// 添加缘分属性
        /// </summary>
        /// <param name="newId">New identifier.</param>
        public string AddMenpaiJiyuanIdList(string newId)
        {
            // The list is read from the global player through GrowFun.Ins, not from this
            // instance's fullPlayer.
            List<string> idList = GrowFun.Ins.growFullPlayer.growMenPai.menpaijiyuanIdList;
            if (idList.Contains(newId))
            {
                // The id is already present, so the stored string is returned unchanged.
                return GetStringPropValByPropEnum("menpai_jiyuan_id_list");
            }
            else
            {
                // The new id is appended at the end and the list is rejoined with '#'; nothing is
                // written back to the prop.
                idList.Add(newId);
                string newResult = CommonUtil.CombineList(idList, '#');
                return newResult;
            }
        }

        public string AddMenpaiJiyuanIdList(List<string> newIds)
        {
            List<string> idList = GrowFun.Ins.growFullPlayer.growMenPai.menpaijiyuanIdList;
            // Skips ids already in the list, including ones added earlier in this loop, so an id
            // repeated in newIds is added once.
            foreach (var item in newIds)
            {
                if (idList.Contains(item))
                    continue;
                else
                    idList.Add(item);
            }
            string newResult = CommonUtil.CombineList(idList, '#');
            return newResult;
        }

        /// <summary>
        /// 得到玩家门派威望值
        /// </summary>
        public long menpai_weiwang
        {
            get
            {
                return GetLongPropValByPropEnum("menpai_weiwang");
            }
        }

        /// <summary>
        /// 得到玩家门派贡献值
        /// </summary>
        public long menpai_gongxian
        {
            get
            {
                return GetLongPropValByPropEnum("menpai_gongxian");
            }
        }

        /// <summary>
        /// 得到玩家门派地位数值
        /// </summary>
        public long menpai_diwei
        {
            get
            {
                return GetLongPropValByPropEnum("menpai_diwei");
            }
        }

        public DictMenpaiMenpaiDiweiData.Model menpai_diwei_model
        {
            get
            {
                // The rank value is narrowed to int for use as the dictionary key.
                return DictDataManager.Instance.dictMenpaiMenpaiDiweiData.GetModel((int)menpai_diwei);
            }
        }

        /// <summary>
        /// 得到玩家拜师师傅HeroId
        /// </summary>
        public string menpai_shiwu_id
        {
            get
            {
                return GetStringPropValByPropEnum("menpai_shiwu_id");
            }
        }

        /// <summary>
        /// 检测得到相应属性的门派
        /// </summary>
        /// <param name="checkId"></param>
        /// <returns></returns>
        public static List<string> CheckJiyuanList(int checkId)
        {
            // This form fills in the player's stored attribute, jiyuan and image choices from the
            // global player.
            var attri = (int)GrowFun.Ins.GetLongPropValByPropEnum("player_select_hero_attribute_id");
            var jiyuan = (int)GrowFun.Ins.GetLongPropValByPropEnum("player_select_hero_jiyuan_id");
            var image = (int)GrowFun.Ins.GetLongPropValByPropEnum("player_select_hero_image_id");

            return CheckJiyuanList(checkId, attri, jiyuan, image);
        }

        /// <summary>
        /// 检测出生属性 得到门派
        /// </summary>
        /// <param name="attribute"></param>
        /// <param name="jiyuan"></param>
        /// <param name="image"></param>
        /// <returns></returns>
        public static List<string> CheckJiyuanList(int checkId, int attribute, int jiyuan, int image)
        {
            DictPlayerSelectHeroAttribute.Model attri = DictDataManager.Instance.dictPlayerSelectHeroAttribute.GetModel(attribute);
            DictPlayerSelectHeroJiyuan.Model jiy = DictDataManager.Instance.dictPlayerSelectHeroJiyuan.GetModel(jiyuan);
            DictPlayerSelectHeroImage.Model img = DictDataManager.Instance.dictPlayerSelectHeroImage.GetModel(image);

            List<string> jiyuanList = new List<string>();
            // Candidates come from the check row's idArray and keep that order in the result.
            DictMenpaiMenpaiCheckData.Model checkMenpaiModel = DictDataManager.Instance.dictMenpaiMenpaiCheckData.GetModel(checkId);

            foreach (var item in checkMenpaiModel.idArray)
            {
                DictMenpaiMenpaiData.Model model = DictDataManager.Instance.dictMenpaiMenpaiData.GetModel(item);

                // rate is in ten-thousandths, so rate 2500 gives 0.25, and a roll above that skips
                // the sect. The roll comes before the birth checks, so every candidate uses one
                // random value.
                float rateNum = model.rate * 0.0001f;
                if (GrowFun.Ins.randomUtil.value > rateNum)
                {
                    continue;
                }
                // A sect stays only if all three birth choices appear in its allowed lists.
                if (!model.born_attri.Contains(attri.id))
                {
                    continue;
                }
                if (!model.born_image.Contains(img.id))
                {
                    continue;
                }
                if (!model.born_jiyuan.Contains(jiy.id))
                {
                    continue;
                }
                // Sect ids are returned as strings.
                jiyuanList.Add(item.ToString());
            }

            return jiyuanList;
        }
        #endregion
    }
    #endregion
}
