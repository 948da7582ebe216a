/*
 * Shows a hero's portrait, quality, sect, hero type, preferred weapons, level and name, along with
 * a button that adds the hero to or removes it from the player's lineup. ShowHero sets playerUid
 * and currentHeroId, which the growData, player and modelData properties resolve on each read.
 * ShowDictInfo draws the table data; ShowInstInfo draws the button and the per-player data.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using MILAREL.UI;

public class MainHeroDetailInterationCtrl : MonoBehaviour {

    public Text qulityInfo;
    public Text levAndNameInfo;
    public RawImage pic;
    public Image menpai;
    public Text menpaiText;
    public Text heroTypeText;
    public Text weaponTypeText;
    public GameObject selectedBtn;
    public Image selctedIamge;

    public string currentHeroId;
    public long playerUid=-1;
    public Grow.GrowHero growData {
        get {
            return player.GetGrowHero(currentHeroId);
        }
    }

    public Grow.GrowFullPlayer player {
        get {
            return Grow.GrowFun.Ins.players[playerUid];
        }
    }

    public DictHeroHero.Model modelData {
        get {
            return growData.modelData;
        }
    }
    /// <summary>
    /// The button handler acts only for the local player and refuses to remove the main hero. The
    /// active state of selctedIamge decides between add and remove. The image is flipped only when
    /// GrowFun reports success, so the image stays in step with the lineup.
    /// </summary>
    void Awake() {
        UGUIEventListener.Get(selectedBtn).onClick += (go)=>{
            if (!growData.fullPlayer.isSelf)
                return;
            if (growData.instHero.id == growData.fullPlayer.mainHero.instHero.id) {
                UIBoxManager.Instance.CreatePopMessage("主角不能下阵");
                return;
            }
            bool success = false;
            if (!selctedIamge.gameObject.activeSelf)
            {
                success = Grow.GrowFun.Ins.AddPlayerHeroArray(modelData.id);
            }
            else {
                success = Grow.GrowFun.Ins.DeletePlayerHeroArray(modelData.id);
            }
            if (success) {
                selctedIamge.gameObject.SetActive(!selctedIamge.gameObject.activeSelf);
            }
        };
    }


    public void ShowHero(long pid, string heroId) {
        playerUid = pid;
        currentHeroId = heroId;
        ShowDictInfo();
        ShowInstInfo();
    }
    void ShowDictInfo()
    {
        pic.texture = TextureManager.Instance.GetMainTex("HeroPic/" + modelData.resoure_name);
        // D2 pads the quality number to two digits, so 5 becomes "05", and the text is colored by
        // the same quality value.
        qulityInfo.text = RichTextUtil.AddColor(modelData.qulity.ToString("D2")+"资质", modelData.qulity);
        ShowMenPaiInfo();
    }
    void ShowMenPaiInfo() {
        DictMenpaiMenpaiData.Model menpaimodel = DictDataManager.Instance.dictMenpaiMenpaiData.GetModel(modelData.menpai);
        // If there is no sect record, both the sect icon and the sect text are hidden rather than
        // left showing an earlier hero's sect.
        if (menpaimodel == null)
        {
            menpai.enabled = false;
            menpaiText.enabled = false;
        }
        else {
            menpai.enabled = true;
            menpaiText.enabled = true;
            menpaiText.text = menpaimodel.name;
            menpai.sprite = SpritePackerManager.Instance.GetSprite("MenPaiUI", menpaimodel.icon);
        }

        heroTypeText.text = DictDataManager.Instance.dictHeroHeroType.GetModel(modelData.hero_type).name;

        string weapons = string.Empty;
        foreach (string weapon in modelData.weapon_type)
        {
            if (!string.IsNullOrEmpty(weapons)) {
                weapons += ",";
            }
            
            // Each weapon name must exactly match a DictEquipWeaponTypeEnum member, or Enum.Parse
            // throws. The enum's integer value is then the dictionary key. The names are joined
            // with commas, giving for example "A,B" for two weapons.
            DictEquipWeaponTypeEnum equipWeaponType = (DictEquipWeaponTypeEnum)System.Enum.Parse(typeof(DictEquipWeaponTypeEnum), weapon);
            weapons += DictDataManager.Instance.dictEquipWeaponType.GetModel((int)equipWeaponType).name;
        }

        weaponTypeText.text = "擅长兵器：" + weapons;
    }

    void ShowInstInfo()
    {
        if (player.isSelf)
        {
            selectedBtn.SetActive(true);
        }
        else {
            selectedBtn.SetActive(false);
        }
        // The check mark reflects whether the hero is in the player's lineup, checked by the
        // hero's heroId.
        if (player.growSimplePlayer.IsHeroExistArray(growData.instHero.heroId))
        {
            selctedIamge.gameObject.SetActive(true);
        }
        else
        {
            selctedIamge.gameObject.SetActive(false);
        }
       
        // D3 pads the level to three digits, so 7 becomes "007". The level is colored blue, and
        // the name is colored by quality.
        levAndNameInfo.text = RichTextUtil.AddColor(growData.instHero.level.ToString("D3") +"级 ", ColorUtil.Color_Blue) + RichTextUtil.AddColor(modelData.name, modelData.qulity);
    }

    public void ClearUI() {
        

    }
}
