/*
 * Declares UIPart, an empty MonoBehaviour with no fields or behaviour.
 */
using UnityEngine;

namespace MILAREL.UI
{
    public class UIPart : MonoBehaviour
    {
      
    }
}
