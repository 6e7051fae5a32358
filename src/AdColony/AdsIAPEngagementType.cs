/*
 * Names the two in-app purchase engagement kinds, with end card at zero.
 */
using UnityEngine;

namespace AdColony
{
    public enum AdsIAPEngagementType
    {
        AdColonyIAPEngagementEndCard = 0,
        AdColonyIAPEngagementOverlay
    }
}
