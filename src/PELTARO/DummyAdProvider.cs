/*
 * Simulates video, interstitial and wall ads so the ad flow can run without a real network. Each
 * Load call starts a coroutine on a shared DummyAdUI object. The coroutine waits until a stored
 * ready time, then sets the matching ready flag and raises the load-complete event. Each Show call
 * clears the flag, moves that ready time forward and asks DummyAdUI to draw a full-screen button;
 * a tap raises the finished event. Init must run before any Load or Show, because it creates the
 * UI object and sets the first ready times.
 */
using System;
using System.Collections.Generic;
using PELTARO;
using UnityEngine;

namespace PELTARO
{

public class DummyAdProvider : AdProviderVideo, AdProviderInterstitial, AdProviderWall
{

    /// <summary>
    /// AvaliablePlatfroms hands out this same list instance, so a change made by a caller is seen
    /// by everyone who reads it.
    /// </summary>
    private List<RuntimePlatform> _AvaiablePlatform = new List<RuntimePlatform>() { RuntimePlatform.Android, RuntimePlatform.IPhonePlayer };

    /// <summary>
    /// Every event starts with an empty handler, so it can be raised without a null check even when
    /// nobody has subscribed.
    /// </summary>
    public event System.Action<bool, M_InterstitialProvider, string> OnInterstitialFinished = (a, b, c) => { };
    public event System.Action<bool, M_InterstitialProvider, string> OnInterstitialLoadComplete = (a, b, c) => { };
    public event System.Action<bool, M_VideoProvider, string> OnVideoFinished = (a, b, c) => { };
    public event System.Action<bool, M_VideoProvider, string> OnVideoLoadComplete = (a, b, c) => { };
    public event System.Action<bool, string, int> OnWallFinished = (a, b, c) => { };
    public event System.Action<bool, M_WallProvider, string> OnWallLoadComplete = (a, b, c) => { };
    public event System.Action<bool> OnWallRewardDelivered = (a) => { };

    /// <summary>
    /// These flags are set by the load coroutines' callbacks and cleared by the matching Show call.
    /// </summary>
    private bool m_isVideoReady = false;
    private bool m_isInterstitialReady = false;
    private bool m_isWallReady = false;

    /// <summary>
    /// These are Time.time deadlines, and a load cannot complete before its deadline. For example,
    /// if Init runs at time 5 the deadline is 8, so LoadVideo called at time 6 completes at the
    /// first frame end at or after 8; ShowVideo at time 20 moves the deadline to 30.
    /// </summary>
    private float m_videoTime = 0f;
    private float m_interstitialTime = 0f;
    private float m_wallTime = 0f;

    public AdSDKEnum SDKenum
    {
        get
        {
            return AdSDKEnum.DummyAdSDKInfo;
        }
    }

    public List<RuntimePlatform> AvaliablePlatfroms
    {
        get
        {
            return _AvaiablePlatform;
        }
    }

    public M_InterstitialProvider InterstitialProvider
    {
        get
        {
            return M_InterstitialProvider.DummyAd;
        }
    }

    public M_VideoProvider VideoProvider
    {
        get
        {
            return M_VideoProvider.DummyAd;
        }
    }

    public M_WallProvider WallProvider
    {
        get
        {
            return M_WallProvider.DummyAd;
        }
    }

    public bool IsInterstitialReady
    {
        get
        {
            return m_isInterstitialReady;
        }
    }

    public bool IsVideoReady
    {
        get
        {
            return m_isVideoReady;
        }
    }

    public bool IsWallReady
    {
        get
        {
            return m_isWallReady;
        }
    }

    public bool isVideoReady(string placement = null)
    {
        return IsVideoReady;
    }

    public void Init()
    {
        // Init resets all three deadlines to 3 seconds from now, even when it is called again.
        m_videoTime = Time.time + 3f;
        m_interstitialTime = Time.time + 3f;
        m_wallTime = Time.time + 3f;

        // The UI field is static, so all instances share one object. DontDestroyOnLoad keeps it,
        // and the coroutines it hosts, alive across scene loads.
        if (m_editorAdUI == null)
        {
            var go = new GameObject("DummyAdUI");
            GameObject.DontDestroyOnLoad(go);
            m_editorAdUI = go.AddComponent<DummyAdUI>();
        }
    }

    public void LoadInterstitial(string placement = null)
    {
        // The coroutine runs on DummyAdUI because this class is not a MonoBehaviour. The deadline
        // is passed by value, so a later Show that moves it does not change a load already
        // waiting.
        m_editorAdUI.StartCoroutine(LoadAd(m_interstitialTime, () =>
        {
            m_isInterstitialReady = true;
            OnInterstitialLoadComplete(true, M_InterstitialProvider.DummyAd, null);
        }));
    }

    /// <summary>
    /// Polls once per frame end until Time.time reaches t. If t has already passed, the loop is
    /// skipped and the callback runs inside the StartCoroutine call. Time.time stops advancing
    /// while Time.timeScale is 0, so a pending load waits for as long as the game is paused.
    /// </summary>
    System.Collections.IEnumerator LoadAd(float t, System.Action callback)
    {
        while (Time.time < t)
        {
            yield return new WaitForEndOfFrame();
        }
        callback();
        yield return null;
    }
    public void ShowInterstitial(string placement = null)
    {
        M_Logger.Log("Show EditorAd Intersititial");
        m_isInterstitialReady = false;
        // After an interstitial or a wall the next time is 3 seconds ahead; after a video it is 10.
        m_interstitialTime = Time.time + 3f;
        // If another ad is already on screen, DisplayAD returns without keeping this callback, so
        // this call raises no finished event.
        m_editorAdUI.DisplayAD("Intersititial", () =>
        {
            if (OnInterstitialFinished != null)
                OnInterstitialFinished(true, M_InterstitialProvider.DummyAd, null);
        });
    }

    public void LoadVideo(string placement = null)
    {
        m_editorAdUI.StartCoroutine(LoadAd(m_videoTime, () =>
        {
            m_isVideoReady = true;
            OnVideoLoadComplete(true, M_VideoProvider.DummyAd, null);
        }));
    }

    public void ShowVideo(string placement = null)
    {
        M_Logger.Log("Show EditorAd Video");
        m_isVideoReady = false;
        m_videoTime = Time.time + 10f;
        m_editorAdUI.DisplayAD("Video Ad", () =>
        {
            if (OnVideoFinished != null)
                OnVideoFinished(true, M_VideoProvider.DummyAd, null);
        });
    }

    public void LoadWall()
    {
        m_editorAdUI.StartCoroutine(LoadAd(m_wallTime, () =>
        {
            m_isWallReady = true;
            OnWallLoadComplete(true, M_WallProvider.DummyAd, null);
        }));
    }

    public void ShowWall()
    {
        M_Logger.Log("Show EditorAd Wall");
        m_isWallReady = false;
        m_wallTime = Time.time + 3f;
        m_editorAdUI.DisplayAD("Wall", () =>
        {
            // The wall result always reports success, a null currency name and an amount of 0.
            if (OnWallFinished != null)
                OnWallFinished(true, null, 0);
        });
    }

    public void GetWallReward()
    {
    }

    public void SpendCurrency(int amount)
    {
        // The amount is ignored and delivery is reported as successful straight away.
        OnWallRewardDelivered(true);
    }


    static DummyAdUI m_editorAdUI;

    /// <summary>
    /// Holds at most one pending ad, made up of its name and its completion callback.
    /// </summary>
    class DummyAdUI : MonoBehaviour
    {
        bool isShow = false;
        GUIStyle style;
        Action callback;
        string adname;

        void Awake()
        {
        }

        void OnGUI()
        {
            // The button covers the whole screen and its label starts with the ad name. GUI.Button
            // returns true on the frame the button is clicked. isShow is cleared before the
            // callback runs, so the callback can show another ad.
            if (isShow && GUI.Button(new Rect(0, 0, Screen.width, Screen.height), adname + "正在播放Editor广告,点击完成播放"))
            {
                isShow = false;
                callback();
            }
        }

        void Update()
        {
        }

        public void DisplayAD(string ad, Action cb)
        {
            if (isShow)
            {
                return;
            }

            adname = ad;
            callback = cb;
            isShow = true;
        }
    }
}
}
