/*
 * Shows the overview card for one inventory item and applies it as the theme. Setup must run
 * first: it stores the item id as the theme id and loads the overview sprite. OnActivated then
 * writes that id to ThemeNamePreference and raises the close event.
 */
using System;
using Core.Events;
using Core.Extensions;
using Core.Preferences;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;

namespace Inventory
{
    public class InventoryItemOverviewController : MonoBehaviour
    {
        private string _themeId;

        public Image BackgroundImage;
        public StringPreference ThemeNamePreference;
        public GameEvent OnCloseInventoryItemOverviewEvent;
        
        [UsedImplicitly]
        public void OnActivated()
        {
            // Throws when Setup has never run.
            if (_themeId == null)
            {
                throw new Exception("_themeId is null!");
            }
            
            ThemeNamePreference.SetValue(_themeId);
            OnCloseInventoryItemOverviewEvent.Raise();
        }

        public void Setup(InventoryItem inventoryItem)
        {
            _themeId = inventoryItem.Id;
            BackgroundImage.sprite = GetThemeBackground(inventoryItem);
        }

        private Sprite GetThemeBackground(InventoryItem inventoryItem)
        {
            var spritePath = inventoryItem.OverviewSpriteName;
            // A null, empty or whitespace path throws instead of loading nothing.
            if (string.IsNullOrWhiteSpace(spritePath))
            {
                throw new Exception("InventoryItemOverviewController: GetThemeBackground failed to find sprite path!");
            }

            return PathUtils.LoadSprite(spritePath);
        }
    }
}
