/*
 * Fills a shared icon widget from several kinds of data model. Each setter picks a frame and a
 * backing sprite from the "Frame" atlas by quality through QulityToSprite. It then puts a picture
 * either into icon from a named sprite atlas or into texture from a loaded main texture. Setters
 * write only the images they touch, so values from an earlier call stay on the rest, such as
 * texture after SetOut or icon after SetHeroPic.
 */
using UnityEngine;
using UnityEngine.UI;

public class CommonModelComponent : UIItemPool
{
    public Image frame;
    public Image back;
    public Image icon;
    public RawImage texture;

    /// <summary>
    /// Loads a full picture from the GirlPic path plus resoure_name into texture; icon is left as
    /// it was.
    /// </summary>
    public void SetGirlPic(DictHeroHero.Model modelData)
    {
        frame.sprite = SpritePackerManager.Instance.GetSprite("Frame", QulityToSprite.GetFrameByQuality(modelData.qulity));
        back.sprite = SpritePackerManager.Instance.GetSprite("Frame", QulityToSprite.GetDiByQuality(modelData.qulity));
        texture.texture = TextureManager.Instance.GetMainTex("GirlPic/" + modelData.resoure_name);
    }

    /// <summary>
    /// Same as SetGirlPic, but loads from the HeroPic path.
    /// </summary>
    public void SetHeroPic(DictHeroHero.Model modelData)
    {
        frame.sprite = SpritePackerManager.Instance.GetSprite("Frame", QulityToSprite.GetFrameByQuality(modelData.qulity));
        back.sprite = SpritePackerManager.Instance.GetSprite("Frame", QulityToSprite.GetDiByQuality(modelData.qulity));
        texture.texture = TextureManager.Instance.GetMainTex("HeroPic/" + modelData.resoure_name);
    }

    /// <summary>
    /// Takes the hero icon named by hero_icon from the HeroIcon atlas, framed by the hero's
    /// quality.
    /// </summary>
    public void SetOut(DictHeroHero.Model modelData)
    {
        frame.sprite = SpritePackerManager.Instance.GetSprite("Frame", QulityToSprite.GetFrameByQuality(modelData.qulity));
        back.sprite = SpritePackerManager.Instance.GetSprite("Frame", QulityToSprite.GetDiByQuality(modelData.qulity));
        icon.sprite = SpritePackerManager.Instance.GetSprite("HeroIcon", modelData.hero_icon);
    }

    /// <summary>
    /// Goods choose the icon atlas by icon_from: hero, equip and skill map to HeroIcon, EquipIcon
    /// and SkillIcon, and any other value falls back to GoodIcon.
    /// </summary>
    public void SetOut(DictGood.Model modelData)
    {
        back.sprite = SpritePackerManager.Instance.GetSprite("Frame", QulityToSprite.GetDiByQuality(modelData.qulity));
        if (modelData.icon_from == "hero")
        {
            icon.sprite = SpritePackerManager.Instance.GetSprite("HeroIcon", modelData.good_icon);
        }
        else if (modelData.icon_from == "equip")
        {
            icon.sprite = SpritePackerManager.Instance.GetSprite("EquipIcon", modelData.good_icon);
        }
        else if (modelData.icon_from == "skill")
        {
            icon.sprite = SpritePackerManager.Instance.GetSprite("SkillIcon", modelData.good_icon);
        }
        else
        {
            icon.sprite = SpritePackerManager.Instance.GetSprite("GoodIcon", modelData.good_icon);
        }

        // A positive has_suipian_frame swaps in the suipian frame variant for the same quality.
        if (modelData.has_suipian_frame > 0)
        {
            frame.sprite = SpritePackerManager.Instance.GetSprite("Frame", QulityToSprite.GetFrameSuipianByQuality(modelData.qulity));
        }
        else
        {
            frame.sprite = SpritePackerManager.Instance.GetSprite("Frame", QulityToSprite.GetFrameByQuality(modelData.qulity));
        }
    }

    public void SetOut(DictEquipEquip.Model modelData)
    {
        frame.sprite = SpritePackerManager.Instance.GetSprite("Frame", QulityToSprite.GetFrameByQuality(modelData.qulity));
        back.sprite = SpritePackerManager.Instance.GetSprite("Frame", QulityToSprite.GetDiByQuality(modelData.qulity));
        // Equipment of type magic_key_right takes its icon from the SkillIcon atlas; every other
        // type uses EquipIcon.
        if (modelData.equip_type == "magic_key_right")
        {
            icon.sprite = SpritePackerManager.Instance.GetSprite("SkillIcon", modelData.equip_icon);
        }
        else
        {
            icon.sprite = SpritePackerManager.Instance.GetSprite("EquipIcon", modelData.equip_icon);
        }
    }

    public void SetOut(DictPlayerProp.Model modelData)
    {
        frame.sprite = SpritePackerManager.Instance.GetSprite("Frame", QulityToSprite.GetFrameByQuality(modelData.qulity));
        back.sprite = SpritePackerManager.Instance.GetSprite("Frame", QulityToSprite.GetDiByQuality(modelData.qulity));

        // Player props take their icon from the PlayerIcon atlas.
        icon.sprite = SpritePackerManager.Instance.GetSprite("PlayerIcon", modelData.icon);
    }

    public void SetSkill(DictHeroSkill.Model modelData)
    {
        icon.sprite = SpritePackerManager.Instance.GetSprite("SkillIcon", modelData.skill_icon);
        // The quality passed is hero_star plus 10, so hero_star 3 looks up quality 13.
        frame.sprite = SpritePackerManager.Instance.GetSprite("Frame", QulityToSprite.GetFrameByQuality(modelData.hero_star + 10));
        back.sprite = SpritePackerManager.Instance.GetSprite("Frame", QulityToSprite.GetDiByQuality(modelData.hero_star + 10));
    }

    public void SetReChargeItem(DictRecharge.Model modelData)
    {
        icon.sprite = SpritePackerManager.Instance.GetSprite("GoodIcon", modelData.icon);
        // Recharge items always use the frame and backing for the fixed quality 15.
        frame.sprite = SpritePackerManager.Instance.GetSprite("Frame", QulityToSprite.GetFrameByQuality(15));
        back.sprite = SpritePackerManager.Instance.GetSprite("Frame", QulityToSprite.GetDiByQuality(15));
    }
}
