/*
 * Displays one item's details in a single ItemDetailComponent, created once in DoLoad and
 * re-initialised on each open from the page's classId, propId and objId options. The get button
 * opens GetFromBossCopyPage and passes those same three values on as a query-style option string.
 */
using Grow;
using UnityEngine;
using MILAREL;
using MILAREL.UI;

public class ItemDetailPage : UIPage
{
    public ItemDetailComponent detailComponentPrefab;
    public Transform detailComponentParent;
    ItemDetailComponent detailComponent;
    public GameObject getBtn;

    string classId;
    string objId;
    string propId;
    public override void DoLoad()
    {
        detailComponent = GameObject.Instantiate(detailComponentPrefab);
        detailComponent.gameObject.SetActive(true);

        UnityTools.SetCenterParent(detailComponent.transform, detailComponentParent);

        UGUIEventListener.Get(getBtn).onClick = (o) =>
        {
            // The fields are read when the button is clicked, so it forwards whatever the latest
            // DoOpen stored.
            UIPageManager.Instance.OpenPage("GetFromBossCopyPage", "classId=" + classId + "&propId=" + propId + "&objId=" + objId, getBtn.transform.position);
        };
    }

    protected override void DoOpen()
    {
        classId = GetOptionValue("classId");
        propId = GetOptionValue("propId");
        objId = GetOptionValue("objId");

        detailComponent.Init(classId, propId, objId);
    }



    protected override void DoClose()
    {
        detailComponent.ClearUI();
    }
}
