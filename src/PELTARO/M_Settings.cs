/*
 * Holds process-wide settings, created on the first read of Instance: each ad SDK's info and the
 * mediation profiles. CopySDKConfigToMSettings fills SDKInfos for every AdSDKEnum value from the
 * manager and overwrites earlier entries. LoadProfiles replaces Profiles with the list read from
 * the Settings/M_MediationProfiles JSON resource.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PELTARO
{
    public class M_Settings
    {
        private static M_Settings m_instance;

        public static M_Settings Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new M_Settings();
                return m_instance;
            }
        }

        public Dictionary<AdSDKEnum, AdSDKInfo> SDKInfos = new Dictionary<AdSDKEnum, AdSDKInfo>();
        public List<M_MediationProfile> Profiles = new List<M_MediationProfile>();

        public void CopySDKConfigToMSettings(AdManager manager)
        {
            foreach (AdSDKEnum sdk in Enum.GetValues(typeof(AdSDKEnum)))
                SDKInfos[sdk] = manager.GetSDKInfo(sdk);
        }

        public void LoadProfiles()
        {
            // Assigns the result as it is, replacing the list set up in the field initialiser.
            Profiles = GameUtils.DeserializeJsonFile<List<M_MediationProfile>>("Settings/M_MediationProfiles");
        }
    }

    /// <summary>
    /// The provider names of each kind, first shown first.
    /// </summary>
    public class M_MediationProfile
    {
        public string Id;
        public RuntimePlatform Platform;
        public List<string> Video = new List<string>();
        public List<string> Interstitial = new List<string>();
        public List<string> Wall = new List<string>();
    }
}
