/*
 * Declares two flag sets that combine with OR, None being zero, and a status list that defaults to
 * Unknown.
 */
using System;
using UnityEngine;

namespace AdColony
{
    [Flags]
    public enum PubServicesNotificationType
    {
        None    = 0,
        Toast   = 1 << 0,
        Modal   = 1 << 1
    }

    [Flags]
    public enum PubServicesPushNotificationType
    {
        None    = 0,
        Badge   = 1 << 0,
        Sound   = 1 << 1,
        /// <summary>
        /// Alert is 3, the union of Badge and Sound, not a bit of its own.
        /// </summary>
        Alert   = 3
    }

    public enum PubServicesStatusType
    {
        Unknown = 0,
        Unavailable,
        Connecting,
        Available,
        Invisible,
        Maintenance,
        Disabled,
        Banned
    }
}
