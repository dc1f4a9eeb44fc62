/*
 * Shows a countdown to the next daily reward. UpdateRewardTime reads the stored reward time.
 * Update subtracts now from it each frame and writes the hours, minutes and seconds as HH:MM:SS,
 * hiding both labels while a menu panel is open.
 */
using System;
using Core.Preferences;
using UnityEngine;
using UnityEngine.UI;

namespace DailyRewards
{
    public class DailyRewardsCounter : MonoBehaviour
    {
        private DateTime _oldDate;
        private MenuStack.MenuStackWrapper _menuStackWrapper;

        public StringPreference LastDailyRewardTime;
        public Text Text;
        public Text CounterText;
        
        private void Start() {
            _menuStackWrapper = FindObjectOfType<MenuStack.MenuStackWrapper>();
            UpdateRewardTime(); 
        }

        public void UpdateRewardTime()
        {
            var valueLastDailyRewardTime = LastDailyRewardTime.GetValue();
            // "0" means no time is stored yet; using now makes the countdown read 00:00:00.
            if (valueLastDailyRewardTime == "0")
            {
                _oldDate = DateTime.Now;
                return;
            }
            // The preference holds DateTime.ToBinary output as text, in the form
            // DailyRewardsWrapper saves it.
            _oldDate = DateTime.FromBinary(long.Parse(valueLastDailyRewardTime));            
        }
        
        private void Update()
        {
            Text.gameObject.SetActive(!_menuStackWrapper.IsPanelOpened()); 
            CounterText.gameObject.SetActive(!_menuStackWrapper.IsPanelOpened());

            var newDate = DateTime.Now;
            TimeSpan difference = _oldDate.Subtract(newDate);

            // Only the hour, minute and second components are shown, so whole days drop out; 23 h
            // 5 min 7 s left prints 23:05:07.
            var hours= Format(difference.Hours);
            var minutes = Format(difference.Minutes);
            var seconds = Format(difference.Seconds);
            
            CounterText.text = hours + ":" + minutes + ":" + seconds;
        }
        
        private string Format( int number)
        {
            var i = number.ToString();

            if (number < 10)
            {
                i = "0" + number;
            }

            // Once the reward time has passed, the components are negative, and this turns each of
            // them into "00" instead of showing a minus sign.
            if (number <= 0)
            {
                i = "00";
            }

            return i;
        } 
    }
}
