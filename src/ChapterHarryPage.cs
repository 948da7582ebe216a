/*
 * A UI page type that adds nothing beyond UIPage.
 */
using UnityEngine;
using UnityEngine.UI;
using MILAREL.UI;

public class ChapterHarryPage : UIPage
{

}
