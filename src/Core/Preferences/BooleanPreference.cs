/*
 * On/off setting persisted in PlayerPrefs under Key; an unset key reads as DefaultValue.
 */
using UnityEngine;

namespace Core.Preferences
{
    /// <summary>
    /// Stored in PlayerPrefs as the int 1 or 0.
    /// </summary>
    public class BooleanPreference : ScriptableObject
    {
        public string Key;
        public bool DefaultValue;

        public bool GetValue()
        {
            // Any stored int other than 1 reads as false, so a stored 2 gives false.
            return PlayerPrefs.GetInt(Key, DefaultValue ? 1 : 0) == 1;
        }

        public void SetValue(bool value)
        {
            PlayerPrefs.SetInt(Key, value ? 1 : 0);
        }
    }
}
