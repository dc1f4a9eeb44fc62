/*
 * Forwards a targeted-ads toggle to Chartboost: on maps to behavioral consent, and off maps to no
 * behavioral consent.
 */
using ChartboostSDK;
using UnityEngine;

namespace Gdpr
{
    public class ChartboostGdpr: MonoBehaviour
    {
        public void OnTargetedAdsToggeledOn()
        {
            WriteConsent(true);
        }
        
        public void OnTargetedAdsToggeledOff()
        {
            WriteConsent(false);
        }

        private void WriteConsent(bool isApproved)
        {
            Chartboost.setPIDataUseConsent(isApproved
                ? CBPIDataUseConsent.YesBehavioral
                : CBPIDataUseConsent.NoBehavioral);
        }
    }
}
