/*
 * Douyu login variant of LoginSDKInfo. Its constructor fixes the enum value and the availability
 * numbers. PTYPE and ForceVerify are overridden with constants, and Init, Login and Bind hand
 * their data and callback straight to the base class.
 */
using UnityEngine;
using System.Collections;

namespace PELTARO
{
    /// <summary>
    /// 斗鱼登录
    /// </summary>
    [System.Serializable]
    public class DouYuLoginSDKInfo : LoginSDKInfo
    {
        /// <summary>
        /// Sets AvailablePlatform and AvailableType after the base constructor has run, so these
        /// values replace any the base assigned.
        /// </summary>
        public DouYuLoginSDKInfo() : base(LoginSDKEnum.DouYuLoginSDKInfo, false)
        {
            this.AvailablePlatform = 2;
            this.AvailableType = 1;
        }

        public override string PTYPE
        {
            get
            {
                return "douyu";
            }
        }

        public override bool ForceVerify
        {
            get
            {
                return true;
            }
        }

        internal override void Init(Hashtable data, System.Action<LoginSDKInfo, ResultEnum, Hashtable> cb)
        {
            base.Init(data, cb);
        }

        public override void Login(Hashtable data, System.Action<LoginSDKInfo, ResultEnum, Hashtable> cb)
        {
            base.Login(data, cb);
        }

        public override void Bind(Hashtable data, System.Action<LoginSDKInfo, ResultEnum, Hashtable> cb)
        {
            base.Bind(data, cb);
        }
    }
}
