/*
 * Static helpers that turn configured action strings into UI or battle actions. DoTaskAction and
 * CheckModuleOpen both go through DoAction, which can do one of four things: open a page, call a
 * method on the main page, start a copy battle, or start a chapter's first copy. Battles start
 * only when the battle manager allows the copy, and unknown types do nothing. ShowDebugInfo shows
 * or hides an FPS counter and creates one if none exists.
 */
using CodeStage.AdvancedFPSCounter;
using System.Collections.Generic;
using UnityEngine;
using MILAREL.UI;
public class UILogicTool
{
    public static void DoTaskAction(string taskId)
    {
        var action = DictDataManager.Instance.dictRewardTask.GetModel(taskId);
        DoAction(action.action_type, action.action_params);

    }

    public static void DoAction(string action_type, List<string> action_params)
    {
        switch (action_type)
        {
            case "open_ui":
                // A second parameter, when present, is passed on to OpenPage; otherwise an empty
                // string is passed.
                if(action_params.Count >= 2)
                {
                    UIPageManager.Instance.OpenPage(action_params[0], action_params[1]);
                }
                else
                {
                    UIPageManager.Instance.OpenPage(action_params[0], string.Empty);
                }
                break;
            case "open_main_sub_ui":
                UIPageManager.Instance.ClosePagesRetainBottom();
                // The first parameter names a method that Unity's SendMessage calls on MainPage,
                // with the page manager's GameObject as the argument.
                UIPageManager.Instance.GetPage<MainPage>().SendMessage(action_params[0], UIPageManager.Instance.gameObject);
                break;
            case "battle_copy":
                if (StageMainManager.Instance.mijingManager.CouldForceBattleCopyID(action_params[0]))
                {
                    StageMainManager.Instance.mijingManager.ForceBattleCopyID(action_params[0]);
                    StageMainManager.Instance.mijingManager.battlePage.ShowBattlePage();
                }

                break;
            case "battle_chapter":
                var ca = DictDataManager.Instance.dictChapterChapter.GetModel(action_params[0]);
                // Only the chapter's first copy, cps[0], is checked and started.
                var cps = DictDataManager.Instance.dictChapterCopy.GetModels(ca.id);
                if (StageMainManager.Instance.mijingManager.CouldForceBattleCopyID(cps[0].id))
                {
                    StageMainManager.Instance.mijingManager.ForceBattleCopyID(cps[0].id);
                    StageMainManager.Instance.mijingManager.battlePage.ShowBattlePage();
                }
                break;
            default:
                break;
        }
    }

    public static void CheckModuleOpen(int beforeLev, int afterLev)
    {
        if (beforeLev == afterLev)
        {
            return;
        }
        DictSystemModule.Model selectItem = null;
        foreach (var data in DictDataManager.Instance.dictSystemModule.getList())
        {
            // Picks a module whose open level falls in (beforeLev, afterLev]. If several match,
            // the last one in list order wins; going from level 4 to 7 with modules at 5 and 7
            // offers whichever comes later.
            if (data.open_lev <= afterLev && data.open_lev > beforeLev)
            {
                selectItem = data;
            }
        }
        if (selectItem != null)
        {
            // The module's action runs only if the player confirms the box.
            UIBoxManager.Instance.CreatYesAndNoBox(selectItem.desc, (bool bo) => {
                if (bo)
                {
                    DoAction(selectItem.action_type,selectItem.action_params);
                }
            });
        }
    }


    public static void ShowDebugInfo(bool show)
    {
        AFPSCounter counter = Object.FindObjectOfType<AFPSCounter>();
        if (counter == null)
        {
            // The counter is put on a new, unnamed GameObject the first time it is needed.
            var tmpGo = new GameObject();
            counter = tmpGo.AddComponent<AFPSCounter>();
        }
        counter.gameObject.SetActive(show);
    }
}
