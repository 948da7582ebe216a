/*
 * Draws a buff's visuals on a hero card. Load stores the buff and hero; if the buff has a load
 * effect, it takes a pooled prefab, centres it on the hero's buffPos and loops a sprite animation
 * on it. Trigger plays a one-shot animation on a second pooled object, created on first use and
 * reused after that. UnLoad returns both objects to the pool.
 */
using UnityEngine;
using Battle.Logic;
using MILAREL.UI;

namespace View
{
    public class ViewBuffUI : MonoBehaviour
    {
        public ViewBuff viewBuff;
        public ViewHeroUI target;


        public GameObject load_effect;
        public GameObject trigger_effect;

        public void Load(ViewBuff buff, ViewHeroUI viewHeroUI)
        {
            viewBuff = buff;
            target = viewHeroUI;

            // Without a load_effect name no object is taken, so load_effect stays null.
            if (string.IsNullOrEmpty(viewBuff.modelData.load_effect))
            {
                return;
            }

            //绑定预设
            if (string.IsNullOrEmpty(viewBuff.modelData.bind_prefab))
            {
                // The generic frame-effect prefab is used when the buff names no bind_prefab; the
                // sprite frames come from load_effect either way.
                load_effect = GameObjectPoolManager.Instance.GetGameObjectDirect("model/buff/frame-effect");
            }
            else
            {
                load_effect = GameObjectPoolManager.Instance.GetGameObjectDirect("model/buff/" + viewBuff.modelData.bind_prefab);
            }
            
            if (load_effect != null)
            {
                load_effect.name = viewBuff.modelData.name + "bind";
                UnityTools.SetCenterParent(load_effect.transform, target.buffPos);
                var sa = load_effect.GetComponentInChildren<UGUISpriteAnimation>();

                sa.SpriteFrames = SpritePackerManager.Instance.GetSprites("buff/bind/" + viewBuff.modelData.load_effect);
                sa.wrapMode = WrapMode.Loop;
                sa.Rewind();
            }
        }

        public void Trigger()
        {
            if (string.IsNullOrEmpty(viewBuff.modelData.trigger_effect))
            {
                return;
            }

            // Taken once and kept, so repeated triggers reuse the same object.
            if (trigger_effect == null)
            {
                //触发预设
                if (string.IsNullOrEmpty(viewBuff.modelData.trigger_prefab))
                {
                    trigger_effect = GameObjectPoolManager.Instance.GetGameObjectDirect("model/buff/frame-effect");
                }
                else
                {
                    trigger_effect = GameObjectPoolManager.Instance.GetGameObjectDirect("model/buff/" + viewBuff.modelData.trigger_prefab);
                }
                
            }

            if (trigger_effect != null)
            {
                trigger_effect.name = viewBuff.modelData.name + "trigger";
                UnityTools.SetCenterParent(trigger_effect.transform, target.buffPos);
                // Turning it off and on again restarts the object even when it is already active.
                trigger_effect.SetActive(false);
                trigger_effect.SetActive(true);
                var sa = trigger_effect.GetComponentInChildren<UGUISpriteAnimation>();

                sa.SpriteFrames = SpritePackerManager.Instance.GetSprites("buff/trigger/" + viewBuff.modelData.trigger_effect);
                // Plays once per trigger, while the load animation loops.
                sa.wrapMode = WrapMode.Once;
                sa.Rewind();
            }
        }

        public void UnLoad()
        {
            GameObjectPoolManager.Instance.Unspawn(load_effect);
            load_effect = null;

            // Clearing trigger_effect makes the next Trigger take a fresh object from the pool.
            GameObjectPoolManager.Instance.Unspawn(trigger_effect);
            trigger_effect = null;
        }
    }
}
