/*
 * One scene row: Init stores the scene model and shows its name and its texture, loaded from
 * "ChapterScene/" plus sceneTex. Each of its two buttons opens another page with a sceneId option,
 * starting from that button's position. ExchangeNormalScenePage decides which button is visible.
 */
using UnityEngine;
using MILAREL.UI;
using UnityEngine.UI;

public class ExchangeNormalSceneItem : UIItemPool {
    public Text sceneName;
    public RawImage scene;

    public GameObject btnExchange;
    public GameObject btnQuickBattle;
    private DictChapterScene.Model sceneModel;

    void OnExchangeBtn()
    {
        UIPageManager.Instance.OpenPage("ExchangeNormalChapterPage", "sceneId=" + sceneModel.id, btnExchange.transform.position);
    }

    void OnBattleBtn()
    {
        UIPageManager.Instance.OpenPage("ChapterBossCopyPage", "sceneId=" + sceneModel.id, btnQuickBattle.transform.position);
    }

    void Start()
    {
        UGUIEventListener.Get(btnExchange).onClick = delegate (GameObject go) {
            OnExchangeBtn();
        };
        UGUIEventListener.Get(btnQuickBattle).onClick = delegate (GameObject go) {
            OnBattleBtn();
        };
    }

    public void Init(DictChapterScene.Model _sceneModel)
    {
        sceneModel = _sceneModel;
        sceneName.text = sceneModel.sceneName;
        scene.texture = TextureManager.Instance.GetMainTex("ChapterScene/" + sceneModel.sceneTex);
    }
}
