/*
 * Base for list items; subclasses override Refresh to show the given data.
 */
using UnityEngine;

namespace UnityEngine.UI
{
    public class UICustomGridItem : MonoBehaviour
    {
        public virtual void Refresh(object data)
        {

        }
    }
}
