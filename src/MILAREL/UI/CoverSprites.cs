/*
 * Shows a guide overlay over one target transform. The overlay has four corner sprites around a
 * rect, a target sign sized to that rect, an optional speech bubble, one of six hand pointers and
 * one highlight particle. ShowForceWithWord turns on the corners, mask and skip button, and a
 * coroutine shows the hand after a 0.1 s delay. ShowForceWithWordFree turns the corners and skip
 * button off and shows the hand at once. Both variants store the rect in the shared
 * piovtx/piovty/w/h fields and move this object onto the target. Hide turns off the target sign,
 * hands and mask, and OnSkipNewGuide passes a skip to the guide manager.
 */
using UnityEngine;
using System.Collections;

namespace MILAREL.UI
{
public class CoverSprites : MonoBehaviour
{
    //7个Sprite依次为  左上 右上 左下 右下 Mask 目标 SkipBtn
    public GameObject LeftTop;
    public GameObject RightTop;
    public GameObject LeftBottom;
    public GameObject RightBottom;
    public GameObject Mask;
    public GameObject TargetSign;
    //手的类型  
    public GameObject leftTopHand;
    public GameObject leftBottomHand;
    public GameObject rightTopHand;
    public GameObject rightBottomHand;
    public GameObject middleTopHand;
    public GameObject middleBottomHand;
    //当前显示的手
    private GameObject currentHand = null;

    /// <summary>
    /// Indexed by particleIndex in ShowParticle. At most one entry is active after each call.
    /// </summary>
    public GameObject[] highLigthParticleSize; // 粒子光圈的大小
    public GameObject jumpBtn;//跳过按钮

    public GameObject GuideSimpleSayWord;//小对话
 
    /// <summary>
    /// piovtx and piovty come from rect.x and rect.y and act as a normalised pivot, both in the
    /// corner offsets and as TargetSign's pivot. w and h hold the rect size.
    /// </summary>
    public float piovtx;//目标点位置
    public float piovty;
    public float w;//目标大小
    public float h;

    /// <summary>
    /// Added to both the width and the height of TargetSign. With 6, a 100x40 rect gives a 106x46
    /// sign.
    /// </summary>
    public int exLength = 6;//Rect的扩展长度

    /// <summary>
    /// Passed through ShowWord to GuideSimpleWord.SetAnthor to place the bubble.
    /// </summary>
    public enum AnchorType
    {
        Absolut,//使用绝对坐标定义
        LeftDown,
        RightDown,
        LeftUp,
        RightUp,
    }

    /// <summary>
    /// NONE, or any value outside the listed cases, falls into the default branch, which enables no
    /// hand.
    /// </summary>
    public enum HandType
    {
        NONE,
        LEFT_TOP,
        LEFT_BOTTOM,
        RIGHT_TOP,
        RIGHT_BOTTOM,
        MIDDLE_TOP,
        MIDDLE_BOTTOM,
    }

    public void HideTarget()
    {
        TargetSign.SetActive(false);
    }

    /// <summary>
    /// Turns off the target sign, every hand and the mask. It then puts the overlay back at its
    /// local origin and deactivates it.
    /// </summary>
    public void Hide()
    {
        HideTarget();
        HideHandType();
        Mask.SetActive(false);
        this.gameObject.transform.localPosition = Vector3.zero;

        this.gameObject.SetActive(false);
        currentHand = null;
    }

    /// <summary>
    /// All hands are hidden first, and there is a 0.1 s wait before the chosen hand is enabled, so
    /// the previous hand disappears for a moment. The second wait only delays the end of the
    /// coroutine.
    /// </summary>
    private IEnumerator ShowHandType(HandType handType)
    {
         
        HideHandType();
        yield return new WaitForSeconds(0.1f);
        switch (handType)
        {
            case HandType.LEFT_TOP:
                leftTopHand.SetActive(true);
                currentHand = leftTopHand;
                break;
            case HandType.LEFT_BOTTOM:
                leftBottomHand.SetActive(true);
                currentHand = leftBottomHand;
                break;
            case HandType.RIGHT_TOP:
                rightTopHand.SetActive(true);
                currentHand = rightTopHand;
                break;
            case HandType.RIGHT_BOTTOM:
                rightBottomHand.SetActive(true);
                currentHand = rightBottomHand;
                break;
            case HandType.MIDDLE_TOP:
                middleTopHand.SetActive(true);
                currentHand = middleTopHand;
                break;
            case HandType.MIDDLE_BOTTOM:
                middleBottomHand.SetActive(true);
                currentHand = middleBottomHand;
                break;
            default:
                currentHand = null;
                break;
        }
        yield return new WaitForSeconds(0.1f);
    }

    // 自由指引的时候哪个自由
	private void ShowHandTypeFree(HandType handType, UIPage page)
	{
		// Picks the hand with the same switch as ShowHandType, but with no delay.
		HideHandType();

		switch (handType)
		{
		case HandType.LEFT_TOP:
			leftTopHand.SetActive(true);
			currentHand = leftTopHand;
			break;
		case HandType.LEFT_BOTTOM:
			leftBottomHand.SetActive(true);
			currentHand = leftBottomHand;
			break;
		case HandType.RIGHT_TOP:
			rightTopHand.SetActive(true);
			currentHand = rightTopHand;
			break;
		case HandType.RIGHT_BOTTOM:
			rightBottomHand.SetActive(true);
			currentHand = rightBottomHand;
			break;
		case HandType.MIDDLE_TOP:
			middleTopHand.SetActive(true);
			currentHand = middleTopHand;
			break;
		case HandType.MIDDLE_BOTTOM:
			middleBottomHand.SetActive(true);
			currentHand = middleBottomHand;
			break;
		default:
			currentHand = null;
			break;
		}
	}

    private void HideHandType()
    {
        leftTopHand.SetActive(false);
        leftBottomHand.SetActive(false);
        rightTopHand.SetActive(false);
        rightBottomHand.SetActive(false);
        middleTopHand.SetActive(false);
        middleBottomHand.SetActive(false);
    }

    public void ShowSkipObj(bool isShow)
    {
    }

    //添光圈特效,没有Index<0则全部折叠
    private void ShowParticle(int particleIndex)
    {
        // Every entry is turned off first, so a negative index leaves none shown. An index at or
        // past the array length throws.
        foreach (var particleSize in highLigthParticleSize)
        {
            particleSize.SetActive(false);
        }
        if (particleIndex >= 0)
        {
            highLigthParticleSize[particleIndex].SetActive(true);
        }


    }

    public void ShowForceWithWord(Rect rect, Transform target, string word, Vector3 wordPos, int particleIndex, HandType handType, AnchorType anchorType, bool squareSpace, bool showSkipBtn)
    {
        piovtx = rect.x;
        piovty = rect.y;
        w = rect.width;
        h = rect.height;
        // The corners sit at the rect edges relative to the pivot. For example, rect (0.5, 0.5,
        // 200, 100) gives LeftTop (-100,-50), RightTop (-100,50), LeftBottom (100,-50) and
        // RightBottom (100,50).
        LeftTop.transform.localPosition = new Vector3(-piovtx * w, -piovty * h, 0.0f);            //左上
        RightTop.transform.localPosition = new Vector3(-piovtx * w, h - piovty * h, 0.0f);         //左下
        LeftBottom.transform.localPosition = new Vector3(w - piovtx * w, -piovty * h, 0.0f);       //右上
        RightBottom.transform.localPosition = new Vector3(w - piovtx * w, h - piovty * h, 0.0f);    //右下

        // The world position is copied from the target. The deactivate/activate pair then re-runs
        // Unity's OnDisable/OnEnable on this object and its children.
        this.gameObject.transform.position = target.position;
        this.gameObject.SetActive(false);
        this.gameObject.SetActive(true);

        TargetSign.SetActive(true);
        // The sign uses the same pivot and sits at local zero, so it lines up with the corners,
        // enlarged by exLength.
        TargetSign.GetComponent<RectTransform>().sizeDelta = new Vector2(w + exLength, h + exLength);
        TargetSign.GetComponent<RectTransform>().pivot = new Vector2(piovtx, piovty);
        TargetSign.GetComponent<RectTransform>().localPosition = Vector3.zero;

        ShowWord(word,wordPos, anchorType);
        jumpBtn.SetActive(showSkipBtn);
        LeftTop.SetActive(true);
        RightTop.SetActive(true);
        LeftBottom.SetActive(true);
        RightBottom.SetActive(true);
        Mask.SetActive(true);
         
        // The hand coroutine is started through RunCoroutine.Run, not through StartCoroutine on
        // this component.
        RunCoroutine.Run(ShowHandType(handType));

         
        ShowParticle(particleIndex);

        
    }

    /// <summary>
    /// Leaves Mask and TargetSign as they are, and hides the corners and skip button.
    /// </summary>
    public void ShowForceWithWordFree(Rect rect, Transform target, string word, Vector3 wordPos, int particleIndex, HandType handType, AnchorType anchorType, bool squareSpace, UIPage page)
    {
        piovtx = rect.x;
        piovty = rect.y;
        w = rect.width;
        h = rect.height;
        LeftTop.SetActive(false);
        RightTop.SetActive(false);
        LeftBottom.SetActive(false);
        RightBottom.SetActive(false);
        jumpBtn.SetActive(false);

        this.gameObject.transform.position = target.position;
        this.gameObject.SetActive(false);
        this.gameObject.SetActive(true);
         
 
        ShowWord(word, wordPos, anchorType);
         
        ShowHandTypeFree(handType, page);

        ShowParticle(particleIndex);
    }

    public void OnSkipNewGuide()
    {
         
        // SkipGuideCell hides the guide and marks the current unit and its equip_unit_ids as done.
        StageMainManager.Instance.guideExeUnitManager.SkipGuideCell();
    }


    public void ShowWord(string word , Vector3 wordPos, AnchorType anchorType)
    {
         
        // Only an exact empty string hides the bubble. A null word goes to the else branch.
        if (word == string.Empty)
        {
            GuideSimpleSayWord.SetActive(false);
        }
        else
        {
         
            GuideSimpleSayWord.SetActive(true);
            GuideSimpleWord wordComp = GuideSimpleSayWord.GetComponent<GuideSimpleWord>();
            wordComp.SetAnthor(word, anchorType,wordPos );            
            // Resetting before PlayForward restarts the fade-in each time a word is shown, even if
            // the bubble was already visible.
            wordComp.GetComponent<TweenAlpha>().ResetToBeginning();//根据from -> to插值播放动画
            wordComp.GetComponent<TweenAlpha>().PlayForward();
        }
    }
}
}
