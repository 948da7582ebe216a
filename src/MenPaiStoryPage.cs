/*
 * Shows a text asset named by the filePath option under the titleName option, or a placeholder
 * when nothing loads. The resource is unloaded right after its text is copied, and the content
 * rect is resized to the text's preferred height.
 */
using UnityEngine;
using UnityEngine.UI;
using MILAREL.UI;

public class MenPaiStoryPage : UIPage
{
    private string filePath;
    private string titleName;

    public Text title;
    public Text content;

    protected override void DoOpen()
    {
        filePath = GetOptionValue("filePath");
        titleName = GetOptionValue("titleName");
        //加载剧本  
        TextAsset  textAsset = AssetLoaderManager.Instance.LoadResourceBlock(filePath) as TextAsset;
        if (textAsset != null)
        {
            content.text = textAsset.text;
        }
        else
        {
            content.text = "暂无";
        }
        AssetLoaderManager.Instance.UnloadResource(filePath);
        title.text = titleName;
        var rect = content.GetComponent<RectTransform>();
        rect.sizeDelta = new Vector2(rect.sizeDelta.x, content.preferredHeight);
    }

}
