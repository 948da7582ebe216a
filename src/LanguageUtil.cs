/*
 * Looks up display text in the system language dictionary, and fills a Text component on Start
 * from its key.
 */
using UnityEngine;
using UnityEngine.UI;
using MILAREL;

    public class LanguageUtil : MonoBehaviour
    {
        public string id = "key";

        // Use this for initialization
        void Start()
        {
            Text text = GetComponent<Text>();
            if (text != null)
            text.text = Get(id);
        }

    /// <summary>
    /// If the key has no entry, the key itself is returned, so untranslated entries show their key.
    /// </summary>
    public static string Get(string key)
    {
        DictSystemLanguage.Model model = DictDataManager.Instance.dictSystemLanguage.GetModel(key);
        if (model == null)
        {
            return key;
        }
        return model.chinese;
    }





}
