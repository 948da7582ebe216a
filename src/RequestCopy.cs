/*
 * Describes one requested battle copy by its id, optionally aimed at a player uid, and derives
 * everything else on demand from the dictionary tables: the copy model, its chapter, the chapter
 * flags and type, whether it is the boss stage, and the copy at the next list position. No
 * property caches its value, so each read queries DictDataManager again and follows the current
 * table data.
 */
using System.Collections.Generic;
using System;
using MILAREL.UI;
using UnityEngine;

public class RequestCopy
{
    public Dictionary<string, double> pataAttackHpPercents = new Dictionary<string, double>();

    public Dictionary<int, double> enemyHpPercents = new Dictionary<int, double>();

    public List<Drop> drops = new List<Drop>();

    public RequestCopy(string _copyId)
    {
        this.copyID = _copyId;
    }

    /// <summary>
    /// A pid above zero makes TargetIsPlayer true, while the one-argument constructor leaves
    /// playerUid at 0.
    /// </summary>
    public RequestCopy(string enmptyCopy, long pid)
    {
        this.playerUid = pid;
        this.copyID = enmptyCopy;
    }

    private RequestCopy()
    {
    }

    public string copyID { get; private set; }

    public long playerUid { get; private set; }

    public DictChapterCopy.Model modelData
    {
        get
        {
            return DictDataManager.Instance.dictChapterCopy.GetModel(this.copyID);
        }
    }

    public DictChapterChapter.Model chapterData
    {
        get
        {
            return DictDataManager.Instance.dictChapterChapter.GetModel(this.modelData.chapter_id);
        }
    }

    public bool IsPata
    {
        get
        {
            return this.chapterData.is_pata != 0;
        }
    }

    public bool IsRecordOrder
    {
        get
        {
            return this.chapterData.is_recordOrder != 0;
        }
    }

    public DictChapterTypeEnum dictChapterTypeEnum
    {
        get
        {
            // Enum.Parse throws if chapter_type does not match a DictChapterTypeEnum member name
            // exactly.
            return (DictChapterTypeEnum)Enum.Parse(typeof(DictChapterTypeEnum), this.chapterData.chapter_type);
        }
    }

    public bool IsNormalNormal
    {
        get
        {
            // Order 100 marks the boss copy of a normal chapter, and any other order counts as a
            // plain normal copy.
            return this.dictChapterTypeEnum == DictChapterTypeEnum.normal && this.modelData.order != 100;
        }
    }

    public bool IsNormalBoss
    {
        get
        {
            return this.dictChapterTypeEnum == DictChapterTypeEnum.normal && this.modelData.order == 100;
        }
    }

    public DictChapterCopy.Model nextCopyModelData
    {
        get
        {
            List<DictChapterCopy.Model> list = DictDataManager.Instance.dictChapterCopy.GetModels(this.chapterData.id);
            // The order value is used directly as a list index: with 5 models and order 3, list[3]
            // is returned; with order 5 or more, null is returned.
            if (list.Count > this.modelData.order)
            {
                DictChapterCopy.Model result = list[this.modelData.order];
                return result;
            }
            return null;
        }
    }

    public bool TargetIsPlayer
    {
        get
        {
            return this.playerUid > 0L;
        }
    }
}
