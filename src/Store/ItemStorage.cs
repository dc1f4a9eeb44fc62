/*
 * Keeps the coin balance in preference objects and per-item counts in PlayerPrefs keyed by item
 * id, where a missing key reads as zero.
 */
using Core.Preferences;
using UnityEngine;

namespace Store {
    public class ItemStorage : Singleton<ItemStorage> {
        public IntPreference CoinCountPreference;
        public IntPreference CoinCountAtMatchStartPreference;

        private void Start() {
            // Grants the Default item once, so a first launch owns it; later launches find a
            // positive count and skip this.
            if (!HasItem("Default")) {
                ApplyChangeToItemCount("Default", 1);
            }
        }

        public void AddCoins(int amount) {
            CoinCountPreference.ApplyChange(amount);
        }

        public void RemoveCoins(int amount) {
            CoinCountPreference.ApplyChange(-amount);
        }

        public void ApplyChangeToItemCount(string id, int amount) {
            var currentCount = PlayerPrefs.GetInt(id, 0);
            // No floor is applied, so a negative amount can push the count below zero; HasItem
            // then reports false.
            currentCount += amount;
            PlayerPrefs.SetInt(id, currentCount);
        }

        public int GetItemCount(string id) {
            return PlayerPrefs.GetInt(id, 0);
        }

        public bool HasItem(string id) {
            return GetItemCount(id) > 0;
        }

        public void OnMatchStarted() {
            CoinCountAtMatchStartPreference.SetValue(CoinCountPreference.GetValue());
        }
    }
}
