/*
 * Empty UIPage subclass, so the loading page can be managed like other pages.
 */
using UnityEngine;
using MILAREL.UI;

namespace MILAREL.UI
{
    public class LoadingPage : UIPage
    {
    }
}
