/*
 * Holds the boss model and the text fields of the trial panel; ChapterLayerCtrl.FreshUI writes all
 * of them.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChapterLayerMono : MonoBehaviour
{
    public CommonModelComponent boss;
    public Text bossName;
    public Text bossDesc;
    public Text bossSkillName;
    public Text bossSkillDesc;
    public Text battleReward;
    public Text firstReward;
    public Text remaindCount;
    public Text limitLev;
    public Text currentLev;
    public Text maxLev;
}
