/*
 * Describes one sign-in SDK by enum value and active flag. It turns the sign-in SDK's plain
 * success flag into a ResultEnum for callers.
 */
using System;
using System.Collections;

namespace PELTARO
{
    public enum LoginSDKEnum
    {
        DouYuLoginSDKInfo
    }

    public enum ResultEnum
    {
        Success,
        Failed,
        Cancel
    }

    /// <summary>
    /// One sign-in's SDK info. Init, Login and Bind hand the request, with PTYPE, to the platform's
    /// sign-in SDK and pass its answer to cb with this info.
    /// </summary>
    [Serializable]
    public class LoginSDKInfo
    {
        public LoginSDKEnum SDK;
        public bool Active;
        public int AvailablePlatform;
        public int AvailableType;

        /// <summary>
        /// AvailablePlatform and AvailableType stay 0 unless set after construction.
        /// </summary>
        public LoginSDKInfo(LoginSDKEnum sdk, bool active)
        {
            SDK = sdk;
            Active = active;
        }

        public virtual string PTYPE
        {
            // Defaults to the enum member's name; subclasses can override it.
            get { return SDK.ToString(); }
        }

        public virtual bool ForceVerify
        {
            get { return false; }
        }

        /// <summary>
        /// Internal, so only code in this assembly can start the SDK, while Login and Bind are
        /// public.
        /// </summary>
        internal virtual void Init(Hashtable data, Action<LoginSDKInfo, ResultEnum, Hashtable> cb)
        {
            LoginSDK.Init(PTYPE, data, Answer(cb));
        }

        public virtual void Login(Hashtable data, Action<LoginSDKInfo, ResultEnum, Hashtable> cb)
        {
            LoginSDK.Login(PTYPE, data, Answer(cb));
        }

        public virtual void Bind(Hashtable data, Action<LoginSDKInfo, ResultEnum, Hashtable> cb)
        {
            LoginSDK.Bind(PTYPE, data, Answer(cb));
        }

        private Action<bool, Hashtable> Answer(Action<LoginSDKInfo, ResultEnum, Hashtable> cb)
        {
            // False maps to Failed, so Cancel never comes from here. The lambda captures this, so
            // cb gets the instance that made the call.
            return (succeed, reply) => cb(this, succeed ? ResultEnum.Success : ResultEnum.Failed, reply);
        }
    }
}
