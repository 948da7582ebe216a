/*
 * MonoBehaviour with an empty constructor and no behaviour.
 */
using UnityEngine;

namespace MILAREL.UI
{
    public class GuideOnPageClose : MonoBehaviour
    {
        public GuideOnPageClose()
        {
        }
    }
}
