/*
 * Shows a help title and body, each looked up through LanguageUtil from keys given as page
 * options. The body's height is then set to its preferred text height so the whole text fits.
 */
using UnityEngine;
using UnityEngine.UI;
using MILAREL.UI;

public class HelpPage : UIPage {
    public Text title;
    public Text content;

    protected override void DoOpen()
    {
        string titleKey = GetOptionValue("title");
        string contentKey = GetOptionValue("content");

        content.text = LanguageUtil.Get(contentKey);
        title.text = LanguageUtil.Get(titleKey);
        RectTransform rect = content.GetComponent<RectTransform>();
        rect.sizeDelta = new Vector2(rect.sizeDelta.x, content.preferredHeight);
    }
}
