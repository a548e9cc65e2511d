/*
 * Wraps one ad provider in a retry state machine. Load starts a request and marks it InProgress,
 * Update is polled to time out stalled requests and retry failed or never-started ones, and
 * OnLoadComplete records the provider's result and passes it to listeners. IsReady tells the show
 * path whether an ad is Loaded, and FinishShow resets to Undefined so the next Update loads again.
 * All timing uses Unity's Time.time, and Init seeds the completion timestamp. GetProvider creates
 * a provider instance by reflection from an enum value.
 */
using System;
using UnityEngine;

namespace PELTARO
{
    /// <summary>
    /// 该类的主要作用 是给单个广告平台 加上  加载 请求的管理 和状态的改变 加载的次数等
    /// </summary>
    /// <typeparam name="TENUM">广告平台的枚举类型</typeparam>
    /// <typeparam name="T">广告平台的类名</typeparam>
    public class AdLoader<TENUM, T>
        where TENUM : struct, IComparable
        where T : class, AdProviderBase
    {
        //{ 超时时间}
        private const int LOAD_TIMEOUT = 60; // secs
        //{ 重试间隔}    
        private const int LOAD_RETRY_INTERVAL = 10; // secs
        //{ 重试次数}
        private const int LOAD_MAXCOUNT = 5;

        /// <summary>
        /// Starts as Undefined, so the first Update after construction calls Load.
        /// </summary>
        private M_AdLoadState mState = M_AdLoadState.Undefined;
        /// <summary>
        /// Time of the last timeout or load callback. The retry interval is measured from here.
        /// </summary>
        private float mCompleteTime;
        /// <summary>
        /// Start time of the current request, used only for the timeout check in Update.
        /// </summary>
        private float mStartLoadTime;
        /// <summary>
        /// Consecutive failures. It is reset on success, or once it passes LOAD_MAXCOUNT.
        /// </summary>
        private int mLoadFailedCount;

        /// <summary>
        /// Starts with an empty handler, so OnLoadComplete can invoke it without a null check.
        /// </summary>
        public event Action<bool, TENUM> onLoadCompleteHandler = ( a, b ) => { };
        /// <summary>
        /// When false, Load and Update do nothing and IsReady returns false. OnLoadComplete still
        /// updates state but does not notify listeners.
        /// </summary>
        public bool Enable = true;

        /// <summary>
        /// 带参数的构造函数 
        /// </summary>
        /// <param name="type"> 广告平台枚举参数</param>
        /// <param name="provider">具体广告平台类</param>
        public AdLoader(TENUM type, T provider)
        {
            this.ProviderEnum = type;
            this.AdProvider = provider;
        }
        //{ 广告平台类型}
        public TENUM ProviderEnum { get; private set; }
        //{ 广告平台类本身}
        public T AdProvider { get; private set; }

        /// <summary>
        /// //{ 本地状态 存储}
        /// </summary>
        public M_AdLoadState State
        {
            get { return mState; }
            private set
            {
                mState = value;
            }
        }
        
        /// <summary>
        ///  //{ 初始化状态 和 完成的时间}
        /// </summary>
        public void Init()
        {
            State = M_AdLoadState.Undefined;
            AdProvider.Init();
            mCompleteTime = Time.time;
        }
        
        /// <summary>
        ///  //{ 加载   加载类型有 插页 视频 原生}
        /// </summary>
        public void Load()
        {
            if( Enable == false )
            {
                return;
            }
            
            if( State == M_AdLoadState.Loaded )                             //{ 已经加载成功之后就不会再加载了}
            {
                return;
            }

            // These branches test the runtime type of the boxed enum value. If TENUM matches none
            // of the three, no request is sent and the state is left unchanged.
            if( ProviderEnum is M_InterstitialProvider )                    //{ 插页}
            {
                mStartLoadTime = Time.time;
                State = M_AdLoadState.InProgress;
                ( AdProvider as AdProviderInterstitial ).LoadInterstitial( null );
            }
            else if( ProviderEnum is M_VideoProvider )                      //{ 视频}
            {
                mStartLoadTime = Time.time;
                State = M_AdLoadState.InProgress;
                ( AdProvider as AdProviderVideo ).LoadVideo( null );
            }
            else if( ProviderEnum is M_WallProvider )                       //{ 原生}
            {
                mStartLoadTime = Time.time;
                State = M_AdLoadState.InProgress;
                ( AdProvider as AdProviderWall ).LoadWall();
            }
        }

        //{ 实际展示的时候判定是否加载 成功}
        public bool IsReady()
        {
            if( Enable == false )
            {
                return false;
            }
            return State == M_AdLoadState.Loaded;
        }


        /// <summary>
        ///  //{ 循环加载的主要函数} 
        /// </summary>
        public void Update()
        {
            if( Enable == false )
            {
                return;
            }
            
            if( State == M_AdLoadState.Loaded )
            {
                return;
            }
            
            if( State == M_AdLoadState.InProgress )                             //{ 正在加载中}
            {
                // Example: a request starts at 100s and no callback arrives. The first Update
                // after 160s marks it Failed and counts one failure. A callback that arrives later
                // still overwrites this state.
                if( Time.time - mStartLoadTime > LOAD_TIMEOUT )                 //{ 过了加载时间}
                {
                    mCompleteTime = Time.time;
                    State = M_AdLoadState.Failed;
                    mLoadFailedCount++;
                }
            }
            else if( State == M_AdLoadState.Failed )                            //{ 如果是加载失败了 就继续加载}
            {
                // The sixth failure makes the count 6, which exceeds 5. That Update only clears
                // the count and does not load. Later Updates retry again once the interval has
                // passed, so failures never stop the retries for good.
                if( mLoadFailedCount > LOAD_MAXCOUNT )
                {
                    mLoadFailedCount = 0;                                       //{ 次数清零}
                }
                else                                                            //{ 加载时间判断 过了加载时间 10秒后就进行加载}
                {
                    // Example: a failure at 200s leads to a new Load on the first Update after
                    // 210s.
                    if( Time.time - mCompleteTime > LOAD_RETRY_INTERVAL )
                    {
                        Load();
                    }
                }
            }
            else if( State == M_AdLoadState.Undefined )                         //{ 如果一开始没有加载就慢加载}
            {
                Load();
            }
        }
        
        //{ 加载完成之后的状态显示}
        public void FinishShow()
        {
            // Undefined makes the next Update request a fresh ad after the current one has been
            // shown.
            State = M_AdLoadState.Undefined;
        }
        
        
        //{ 加载完成之后的回调}
        internal void OnLoadComplete( bool succeed, TENUM pe, string extra )
        {
            // Results tagged with a different provider enum are ignored, so several loaders can
            // share one callback source.
            if( !this.ProviderEnum.Equals( pe ) )
            {
                return;
            }
            if( succeed )
            {
                State = M_AdLoadState.Loaded;
                mLoadFailedCount = 0;
            }
            else
            {
                State = M_AdLoadState.Failed;
                mLoadFailedCount++;
            }
            mCompleteTime = Time.time;
            
            // State and count are updated first, so a disabled loader still tracks results but
            // does not raise onLoadCompleteHandler.
            if( Enable == false )
            {
                return;
            }
            
            this.onLoadCompleteHandler( succeed, pe );
        }


        //{ 该函数是通过反射来的 }
        public static T GetProvider( TENUM ptype )
        {
            // The lookup searches only the assembly that defines T.
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetAssembly( typeof( T ) );
            T retValue = null;
            // The provider class must live in the same assembly as T and be named "PELTARO." plus
            // the mapped enum name plus "Provider"; otherwise null is returned.
            var type = assembly.GetType( "PELTARO." + AdSDKInfo.MapEnum( ptype.ToString() ) + "Provider" );
            if( type != null )
            {
                // If the created object is not a T, the cast yields null, Init is skipped, and
                // null is returned.
                retValue = Activator.CreateInstance( type ) as T;
            }
            else
            {
                return null;
            }
            
            
            if( retValue != null )
            {
                retValue.Init( );
            }
            return retValue;
        }
        
        
    }
}
