/*
 * Loads images into named child objects when the object awakes, driven by rows in the system UI
 * auto-load table. It looks the rows up by the object's name, lowercased and with any "(Clone)"
 * suffix removed; for example "BagPanel(Clone)" becomes "bagpanel". An "atlas" row sets a packed
 * sprite on the child's Image, and a "texture" row sets a main texture on its RawImage. Nothing
 * happens before the dictionary data is initialised. Rows whose child, component or resource is
 * missing are skipped, so the prefab keeps its own image.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

namespace MILAREL.UI
{
    public class UIAutoReloadTex : MonoBehaviour
    {
        [HideInInspector]
        public List<MaskableGraphic> maskableGraphics = new List<MaskableGraphic>();

        void Awake()
        {
            if (!DictDataManager.Instance.IsDictDataInited) return;

            var name = this.name.Replace("(Clone)", string.Empty);
            var sysList = DictDataManager.Instance.dictSystemUiAutoLoad.GetModels(name.ToLower());
            if (sysList == null) return;

            foreach (var sys in sysList)
            {
                var tmpObl = transform.Find(sys.path);
                if (tmpObl == null) continue;

                if (sys.type == "atlas")
                {
                    var image = tmpObl.GetComponent<Image>();
                    if (image == null) continue;
                    var sp = SpritePackerManager.Instance.GetSprite(sys.atlasOrRawName, sys.spriteNameOrTexPath);
                    if (sp != null)
                    {
                        image.sprite = sp;
                    }
                }
                else if (sys.type == "texture")
                {
                    var image = tmpObl.GetComponent<RawImage>();
                    if (image == null) continue;
                    var tex = TextureManager.Instance.GetMainTex(sys.spriteNameOrTexPath);
                    if (tex != null)
                    {
                        image.texture = tex;
                    }
                }
            }
        }
    }


}
