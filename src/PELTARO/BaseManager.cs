using System;
using System.Collections.Generic;

namespace PELTARO
{
    /// <summary>
    /// Holds one SDK info for each TEnum value.
    /// </summary>
    public class BaseManager<TManager, TInfo, TEnum> : SingletonMonoBehaviourClass<TManager>
        where TManager : BaseManager<TManager, TInfo, TEnum>
        where TInfo : class
        where TEnum : struct
    {
        private Dictionary<TEnum, TInfo> m_SDKInfos = new Dictionary<TEnum, TInfo>();

        protected virtual void Awake()
        {
            InitManager();
        }

        /// <summary>
        /// A value that names a TInfo class in TInfo's namespace gets that class, such as
        /// YoMobAdSDKInfo; any other gets a TInfo made for that value.
        /// </summary>
        public void InitManager()
        {
            m_SDKInfos.Clear();
            Type baseType = typeof(TInfo);
            foreach (TEnum value in Enum.GetValues(typeof(TEnum)))
            {
                Type type = baseType.Assembly.GetType(baseType.Namespace + "." + value);
                if (type != null && baseType.IsAssignableFrom(type))
                    m_SDKInfos[value] = (TInfo)Activator.CreateInstance(type);
                else
                    m_SDKInfos[value] = (TInfo)Activator.CreateInstance(baseType, value, false);
            }
        }

        public TInfo GetSDKInfo(TEnum sdk)
        {
            TInfo info;
            m_SDKInfos.TryGetValue(sdk, out info);
            return info;
        }
    }
}
