/*
 * Shows the consent screen until approval has been stored. On acceptance it grants Chartboost
 * behavioral consent and records both the general and the targeted-ads approval.
 */
using ChartboostSDK;
using UnityEngine;
using Core.Preferences;

namespace Gdpr
{
    public class GdprWrapper : MonoBehaviour
    {
        public BooleanPreference IsGdprApprovedPreference;
        public BooleanPreference IsTargetedAdsGdprApprovedPreference;
        public GameObject Gdpr;

        private void Awake()
        {
            if (!IsGdprApprovedPreference.GetValue())
            {
                Gdpr.SetActive(true);
            }
        }

        public void OnGdprAccepted()
        {
            Chartboost.setPIDataUseConsent(CBPIDataUseConsent.YesBehavioral);
            IsGdprApprovedPreference.SetValue(true);
            IsTargetedAdsGdprApprovedPreference.SetValue(true);
            // Writes PlayerPrefs to disk right away instead of waiting for a normal quit.
            PlayerPrefs.Save();
        }
    }
}
