using UnityEngine;
using UnityEngine.UI;

namespace UnityStandardAssets.Network
{
    /// <summary>
    /// A saved player's slot in the load-game lobby.
    /// </summary>
    public class LoadGameSlot : MonoBehaviour
    {
        public Text label;
        public Image highlight;

        public void setSelected(bool selected)
        {
            highlight.enabled = selected;
        }
    }
}
