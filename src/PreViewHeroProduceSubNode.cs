/*
 * Gives PreViewHeroPage the ShowHero and DoClose calls it makes on its source tab; both do
 * nothing.
 */
using UnityEngine;
using MILAREL;
using Battle.Logic;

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
