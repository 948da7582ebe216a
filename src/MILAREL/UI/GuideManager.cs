/*
 * Drives the tutorial overlay through a lazily created singleton that holds a full-screen mask, a
 * cover panel that points at a target, and a hint word that can be pinned to a screen corner.
 * Every show call first clears the previous guide through HideGuide, then turns the mask on, then
 * shows either the cover with its hand and word or the word alone. Taps on the mask are counted
 * and timed from when the mask was last shown, and repeated taps either skip the current guide
 * step or hide everything. GuideSimpleWord places the hint text by reparenting it under the chosen
 * anchor before applying its offset.
 */
using UnityEngine;


namespace MILAREL.UI
{
    public class GuideManager : MonoBehaviour
    {
        /// <summary>
        /// On first access this loads the prefab and adds a Canvas if it has none. It places the
        /// object full-screen under the GUIDER layer root with that layer's canvas order. It then
        /// resets the local transform, so the prefab's saved offset, rotation or scale never
        /// carries over.
        /// </summary>
        public static GuideManager Instance
        {
            get
            {
                if (instance == null)
                {
                    GameObject go = UGUITools.LoadUIObject("ui/component/GuideManager", null);
                    instance = go.GetComponent<GuideManager>();
                    Canvas cs = UGUITools.AddMissingComponent<Canvas>(go);

                    UnityTools.SetFullScreenParent(go.transform, UIManager.Instance.GetLayerRoot(UILayerEnum.GUIDER));
                    UIManager.Instance.SetCanvasLayer(cs, UILayerEnum.GUIDER, 0);
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localRotation = Quaternion.identity;
                    go.transform.localScale = Vector3.one;
                }
                return instance;
            }
        }
        private static GuideManager instance;
        public GameObject GuildCoverPanel;
        public GameObject GuideMask;
        public GameObject GuidePageStateWord;
        //让任务文字显示在固定位置的锚点(以屏幕角落为原点)
        public Transform leftDownPos;
        public Transform rightDownPos;
        public Transform leftUpPos;
        public Transform rightUpPos;
        /// <summary>
        /// Counts taps on the mask since the last HideGuide; Mask and every show call reset it to
        /// zero through HideGuide.
        /// </summary>
        public int maskClickCount = 0;
        /// <summary>
        /// Holds the Time.time at which the mask or guide was last shown or hidden; OnMaskClick
        /// measures the force-skip delay from it.
        /// </summary>
        public float maskTimer;
        private const int MAX_CLICK_COUNT = 3;
        private const float MAX_MASK_TIMER = 3.0f;
        public void ShowPageState(string stateWord, Vector3 wordPos, CoverSprites.AnchorType anchorType)
        {
            HideGuide();
            Mask(true);
            ShowPageStateWord(stateWord, wordPos, anchorType);
        }
        void ShowPageStateWord(string word, Vector3 wordPos,CoverSprites.AnchorType anchorType)
        {
            GuidePageStateWord.SetActive(true);
            GuideSimpleWord GSW = GuidePageStateWord.GetComponent<GuideSimpleWord>();
            GSW.SetAnthor(word, anchorType, wordPos);
            GSW.GetComponent<TweenAlpha>().ResetToBeginning();
            GSW.GetComponent<TweenAlpha>().PlayForward();
        }
        public void ShowNewGuide(GameObject colliderTarget, string word, Vector3 wordPos, int particleIndex = -1,
                                      CoverSprites.HandType handType = CoverSprites.HandType.RIGHT_BOTTOM, CoverSprites.AnchorType anchorType = CoverSprites.AnchorType.Absolut, bool squareSpace = true,bool showSkipBtn=true)
        {
            HideGuide();
            // Mask(true) calls HideGuide again, so the mask is switched off and back on, and the
            // tap count and timer restart.
            Mask(true);
            Rect handPivot = new Rect(0.5f, 0.5f, 100.0f, 100.0f);
            var rectTrans = colliderTarget.GetComponent<RectTransform>();
            // The target must carry a RectTransform, because its pivot and sizeDelta become the
            // rect that CoverSprites uses to place the hand.
            handPivot = new Rect(rectTrans.pivot.x, rectTrans.pivot.y, rectTrans.sizeDelta.x, rectTrans.sizeDelta.y);
            GuildCoverPanel.GetComponent<CoverSprites>().ShowForceWithWord(handPivot, colliderTarget.transform, word, wordPos, particleIndex, handType, anchorType, squareSpace,showSkipBtn);
        }
        public void Mask(bool maskShow)
        {
            HideGuide();
            maskTimer = Time.time;
            GuideMask.SetActive(maskShow);
        }
        public void HideGuide()
        {
            maskClickCount = 0;
            maskTimer = Time.time;
            if (GuildCoverPanel != null)
            {
                GuildCoverPanel.GetComponent<CoverSprites>().Hide();
            }
            if (GuideMask != null)
            {
                GuideMask.SetActive(false);
            }
            if (GuidePageStateWord != null)
            {
                GuidePageStateWord.SetActive(false);
            }
        }

        /// <summary>
        /// Unlike HideGuide, this only hides the cover panel; the mask, hint word, tap count and
        /// timer stay as they are.
        /// </summary>
        public void DestroyPanel()
        {
            if (GuildCoverPanel != null)
            {
                GuildCoverPanel.GetComponent<CoverSprites>().Hide();
            }
        }

        public void OnMaskClick()
        {
            maskClickCount += 1;
            // Example: the mask is shown at t=10 s. The third tap at t=12 s only logs, because 2 s
            // is not over MAX_MASK_TIMER. A fourth tap at t=14 s passes both checks and skips the
            // current guide cell.
            if (maskClickCount >= MAX_CLICK_COUNT)
            {
                string log = "mask click count:" + maskClickCount;
                if (StageMainManager.Instance.guideExeUnitManager.currentGuideUnit != null)
                {
                    log += " big unit:" + StageMainManager.Instance.guideExeUnitManager.currentGuideUnit.modelData.guide_unit_id;
                    if (StageMainManager.Instance.guideExeUnitManager.currentGuideUnit.currentStep != null)
                    {
                        log += " small step:" + StageMainManager.Instance.guideExeUnitManager.currentGuideUnit.currentStep.modelData.guide_step_id;
                    }
                    if (maskClickCount >= MAX_CLICK_COUNT && Time.time - maskTimer > MAX_MASK_TIMER)
                    {
                        log += "clicked max and max time,so force skip guide";
                        StageMainManager.Instance.guideExeUnitManager.SkipGuideCell();
                    }
                }
                else
                {
                    // With no running guide unit there is nothing to skip, so the overlay is
                    // cleared at once, however little time has passed.
                    Debug.LogError("big unit is null,so force hide guide");
                    HideGuide();
                }
                Debug.LogError(log);

            }
        }
    }
    public class GuideSimpleWord : MonoBehaviour
    {
        public UnityEngine.UI.Text TextLabel;
        public void Show(string text)
        {
            TextLabel.GetComponent<UnityEngine.UI.Text>().text = text;
        }

        public void SetAnthor(string word, CoverSprites.AnchorType anchorType, Vector3 wordPos)
        {
            Show(word);
            // Absolut keeps the word under the manager's root, and the corner values parent it to
            // the matching anchor, so wordPos becomes an offset in that anchor's local space. Any
            // other value leaves the current parent unchanged.
            if (anchorType == CoverSprites.AnchorType.Absolut)
            {
                //不设置锚点
                transform.parent = GuideManager.Instance.transform;
            }
            else if (anchorType == CoverSprites.AnchorType.LeftDown)
            {
                transform.parent = GuideManager.Instance.leftDownPos; 
            }
            else if (anchorType == CoverSprites.AnchorType.RightDown)
            {
                transform.parent = GuideManager.Instance.rightDownPos;
            }
            else if (anchorType == CoverSprites.AnchorType.LeftUp)
            {
                transform.parent = GuideManager.Instance.leftUpPos;
            }
            else if (anchorType == CoverSprites.AnchorType.RightUp)
            {
                transform.parent = GuideManager.Instance.rightUpPos;
            }
            transform.localPosition = wordPos;
            return;
        }
    }
}
