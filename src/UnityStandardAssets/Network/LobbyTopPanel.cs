/*
 * Lobby header panel that survives scene loads. Once isInGame is set, Escape shows or hides it by
 * toggling every child object and its own Image.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UnityStandardAssets.Network
{
    public class LobbyTopPanel : MonoBehaviour
    {
        public bool isInGame = false;
        protected bool isDisplayed = true;

        protected Image panelImage;

        void Start()
        {
            DontDestroyOnLoad(this.gameObject);
            panelImage = GetComponent<Image>();
        }

        void Update()
        {
            if (!isInGame)
                return;

            // Each Escape press flips the current state; outside a game the key is ignored.
            if (Input.GetKeyDown(KeyCode.Escape))
                ToggleVisibility(!isDisplayed);
        }

        public void ToggleVisibility(bool visible)
        {
            isDisplayed = visible;

            foreach(Transform child in transform)
            {
                child.gameObject.SetActive(isDisplayed);
            }

            if (panelImage != null)
                panelImage.enabled = isDisplayed;
        }

    }
}
