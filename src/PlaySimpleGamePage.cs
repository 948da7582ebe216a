/*
 * Hosts three sub-controllers on tabs: the toggle group is given OnToggleFresh, which hides all
 * three and shows the chosen one. openIndex remembers the tab so that DoOpen can restore it and a
 * closed covering page can be reported to the visible controller.
 */
using MILAREL.UI;
using UnityEngine;
using ProtoBuf;
using Battle.Input;
using Grow;
using UnityEngine.UI;


public class PlaySimpleGamePage : UIPage
{
    public UIToggleGroupComponent toggleComponent;

    public QuestionGameSubCtrl questionGameSubCtrl;
    public WorldBossSubCtrl worldBossSubCtrl;
    public TIanjiBossSubCtrl tianjiBossSubCtrl;

    private int openIndex=0;

    public override void DoLoad()
    {
        toggleComponent.DoLoad(OnToggleFresh);
    }

    void OnToggleFresh(int obj)
    {
        HideAllSubCtrl();
        openIndex = obj;
        switch (obj)
        {
            case 0:
                questionGameSubCtrl.Show();
                break;
            case 1:
                worldBossSubCtrl.Show();
                break;
            case 2:
                tianjiBossSubCtrl.Show();
                break;
        }
    }

    void HideAllSubCtrl()
    {
        questionGameSubCtrl.Hide();
        worldBossSubCtrl.Hide();
        tianjiBossSubCtrl.Hide();

    }
    protected override void DoOpen()
    {
        // An "openIndex" option, when given, overrides the remembered tab; int.Parse throws on
        // non-numeric text.
        var str = GetOptionValue("openIndex");
        if (!string.IsNullOrEmpty(str))
        {
            openIndex =int.Parse( str);
        }
        toggleComponent.OpenWithToggleIndex(openIndex);
    }

    protected override void DoOnCoverPageRemove(UIPage coverPage)
    {
        
        // Only the visible tab is told that a covering page closed; an index outside 0 to 2 does
        // nothing.
        switch (openIndex)
        {
            case 0:
                questionGameSubCtrl.DoOnCoverPageRemove();
                break;
            case 1:
                worldBossSubCtrl.DoOnCoverPageRemove();
                break;
            case 2:
                tianjiBossSubCtrl.DoOnCoverPageRemove();
                break;
        }
    }

 
}
