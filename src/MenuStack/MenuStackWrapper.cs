/*
 * Shows the panel whenever the shared menu stack holds any item, and pressing the panel
 * deactivates the most recently added item.
 */
using Core.Sets;
using UnityEngine;

namespace MenuStack
{
    public class MenuStackWrapper : MonoBehaviour
    {
        public GameObject Panel;
        public GameObjectRuntimeSet MenuStack;

        private void Update()
        {
            Panel.SetActive(IsPanelOpened());
        }

        public void OnPanelPressed()
        {
            MenuStack.Items[MenuStack.Items.Count - 1].SetActive(false);
        }

        public bool IsPanelOpened()
        {
            return MenuStack.Items.Count != 0;
        }
    }
}
