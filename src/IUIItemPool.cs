/*
 * Contract for pooled UI items; the transform property inherited by an implementing MonoBehaviour
 * fills the transform member.
 */
using UnityEngine;

public interface IUIItemPool
{
    void Hide();
    void Show();
    bool IsShowed();
    Transform transform { get; }
}
