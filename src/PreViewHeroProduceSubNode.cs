using UnityEngine;
using MILAREL;
using Battle.Logic;
using MILAREL.Common;

public class PreViewHeroProduceSubNode : MonoBehaviour
{
    public PreViewHeroProduceSubNode()
    {
    }

    public void ShowHero(string heroId)
    {
    }

    public void DoClose()
    {
    }
}
