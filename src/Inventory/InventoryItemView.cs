/*
 * One inventory tile. Bind stores the tile's grid position and loads its sprite, and OnPress
 * raises OnPressEvent with that position for InventoryController.
 */
using Core.Extensions;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;

namespace Inventory
{
    public class InventoryItemView : MonoBehaviour
    {
        public delegate void OnPressDelegate(int adapterPosition);
        public event OnPressDelegate OnPressEvent;

        private int _adapterPosition;
        
        public void Bind(int adapterPosition, int slotSizeX, int slotSizeY, string spriteName)
        {
            // The stored position is what OnPressEvent reports, so rebinding moves the tile's
            // press to its new index.
            _adapterPosition = adapterPosition;
            GetComponent<Image>().sprite = PathUtils.LoadSprite(spriteName);
        }

        [UsedImplicitly]
        public void OnPress()
        {
            OnPressEvent?.Invoke(_adapterPosition);
        }
    }
}
