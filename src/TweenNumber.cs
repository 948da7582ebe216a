/*
 * Tween that writes an integer counted from 'from' to 'to' into a Text, driven by the base
 * tweener's factor, with optional prefix, suffix and colour.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 修改文本数字
/// </summary>
public class TweenNumber : UITweener
{
    public Text text;
    public int from;
    public int to;
    public string preStr;
    public string endStr;
    public string colorStr;
    protected override void OnUpdate(float factor, bool isFinished)
    {
        // If no Text is assigned, it is looked up on the first update.
        if (text == null)
        {
            text = GetComponent<Text>();
        }
        text.text = GetShowStrByFactor(factor);
    }

    public void Play()
    {
        Play(true);
    }

    public void Play(bool bForward)
    {
        base.Play(bForward);
    }
    /// <summary>
    /// 获取显示字符
    /// </summary>
    private string GetShowStrByFactor(float factor)
    {
        // The value is rounded up, so going from 0 to 10 at factor 0.25 gives 2.5, shown as 3.
        int val = Mathf.CeilToInt(factor * (to - from) + from);
        string res = val.ToString();
        if (!string.IsNullOrEmpty(preStr))
        {
            res = string.Format("{0}{1}", preStr, res);
        }
        if (!string.IsNullOrEmpty(endStr))
        {
            res = string.Format("{0}{1}", res, endStr);
        }
        // The colour tag wraps the prefix and suffix too, and colorStr is a hex code without the
        // leading '#'.
        if (!string.IsNullOrEmpty(colorStr))
        {
            res = string.Format("<color=#{0}>{1}</color>", colorStr, res);
        }
        return res;
    }
}
