/*
 * Shows a row of stars by taking pooled copies of one hidden template under starTrans. FreshStars
 * first hides the pooled stars, so a refresh replaces the previous row rather than adding to it. A
 * starNum of zero or less shows none.
 */
using UnityEngine;

public class StarComponent : MonoBehaviour
{
    public Transform starTrans;
    public GameObject starItem;
    StarPart starPart;
    public UIItemPoolCtrl<StarPart> pool = new UIItemPoolCtrl<StarPart>();

    void Awake()
    {
        starItem.gameObject.SetActive(false);
        starPart = starItem.gameObject.AddMissingComponent<StarPart>();
    }

    public void ClearStars()
    {
        pool.Hide();
    }

    public void FreshStars(int starNum)
    {
        ClearStars();
        for (int i = 0; i < starNum; i++)
        {
            var part = pool.GetTaskItem(this.starTrans, starPart);
            part.Show();
        }
    }
}

public class StarPart  : UIItemPool
{

}
