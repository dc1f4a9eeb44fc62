/*
 * A scene singleton whose Get returns the BooleanPreference assigned to its field, unchanged.
 */
using Core.Preferences;

namespace Store
{
    public class NoAdsProvider : Singleton<NoAdsProvider>
    {
        public BooleanPreference NoAdsFulfillmentPreference;

        public BooleanPreference Get()
        {
            return NoAdsFulfillmentPreference;
        }
    }
}
