/*
 * Integer setting persisted in PlayerPrefs under Key, with DefaultValue while unset.
 */
using UnityEngine;

namespace Core.Preferences
{
    public class IntPreference : ScriptableObject
    {
        public string Key;
        public int DefaultValue;

        public int GetValue()
        {
            return PlayerPrefs.GetInt(Key, DefaultValue);
        }

        public void SetValue(int value)
        {
            PlayerPrefs.SetInt(Key, value);
        }

        public void ApplyChange(int amount)
        {
            // Read-modify-write: with nothing stored and DefaultValue 3, ApplyChange(2) stores 5.
            SetValue(GetValue() + amount);
        }
    }
}
