/*
 * String setting persisted in PlayerPrefs under Key; reads return DefaultValue until SetValue
 * stores one.
 */
using UnityEngine;

namespace Core.Preferences
{
    public class StringPreference : ScriptableObject
    {
        public string Key;
        public string DefaultValue;

        public string GetValue()
        {
            return PlayerPrefs.GetString(Key, DefaultValue);
        }

        public void SetValue(string value)
        {
            PlayerPrefs.SetString(Key, value);
        }
    }
}
