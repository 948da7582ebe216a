/*
 * Shows one battle hero's portrait, level and name, health bar and animations. Init fills
 * everything from the ViewHero's battle data. ShowDamage and ShowAddhp then track health in their
 * own integer counters rather than reading the hero again, so the bar moves only through these
 * calls.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using Battle.Logic;
using MILAREL.UI;

namespace View
{
    public class ViewHeroUI : UIAlphaCtrl
    {
        public CanvasGroup hideUI;


        public Transform heroStandPos;
        public Transform skillEffectPos;
        public Transform behitEffectPos;
        public Transform buffPos;


        public Animator animator;
        
        /// <summary>
        ///  战斗英雄
        /// </summary>
        public ViewHero vh;

        public Text Name;
        public RawImage heroPic;

        public Slider hp;
        public Text hp2maxhp;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="vh"></param>
        public void Init(ViewHero vh)
        {
            this.vh = vh;
            heroPic.texture=TextureManager.Instance.GetMainTex("HeroPic/" + vh.bh.modelData.resoure_name);

            Name.text = RichTextUtil.AddColor(vh.bh.level+"级 ",ColorUtil.Color_Green) + 
                RichTextUtil.AddColor(vh.bh.Name, vh.bh.modelData.qulity);

            // Truncated to int: hp.value uses the exact ratio while the text shows the integers,
            // e.g. 750.6 of 1000.9 shows 750/1000.
            currentHP = (int)vh.bh.initHp;
            maxHP = (int)vh.bh.maxHpVal;
            hp.value =(float)(vh.bh.initHp / vh.bh.maxHpVal);
            hp2maxhp.text = currentHP + "/" + maxHP;


            hideUI.alpha = 1;
        }


        

        int currentHP;
        int maxHP;

        public void ShowDamage(int dmg){
            currentHP -= dmg;
            // Floored at 0: 100 health taking 250 damage shows 0 and an empty bar.
            currentHP = Mathf.Max(0, currentHP);
            hp.value = currentHP  / ((float)maxHP);
            hp2maxhp.text = currentHP + "/" + maxHP;
        }

        public void ShowAddhp(int addhp)
        {
            currentHP += addhp;
            // Healing never goes past maxHP, so 900 of 1000 healed by 300 shows 1000/1000.
            currentHP = Mathf.Min(currentHP,maxHP);
            hp.value = currentHP / ((float)maxHP);
            hp2maxhp.text = currentHP + "/" + maxHP;
        }


        public void PlayAnim(string id)
        {
            // Skips the call when the animator's object is inactive in the hierarchy.
            if (!animator.gameObject.activeInHierarchy){
                return;
            }
            animator.Play(id);
        }

        public void HideHideUI()
        {
            hideUI.alpha = 0;
        }

        public void ShowHideUI()
        {
            hideUI.alpha = 1;
        }
    }
}
