/*
 * Measures frame rate over short windows of unscaled time, keeps recent readings for an average,
 * and can show the latest reading in a UILabel.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameFPS : MonoBehaviour
{
    /// <summary>
    /// Set in Awake by the first instance; it stays null until some instance has awoken.
    /// </summary>
    private static GameFPS m_instance = null;

    public static GameFPS Instance
    {
        get
        {
            return m_instance;
        }
    }

    public UILabel m_label;
    public bool m_enablePrint;
    private int m_updateCount;
    private float m_time;
    private const float m_timeMax = 0.3f;
    private float m_currentFPS;

    public float CurrentFPS
    {
        set { m_currentFPS = value; }
        get { return m_currentFPS; }
    }

    public float AverageFPS
    {
        get
        {
            if (m_savedFPS.Count == 0)
                return 0;
            float total = 0;
            foreach (float fps in m_savedFPS)
                total += fps;

            return total / m_savedFPS.Count;
        }
    }

    private Queue<float> m_savedFPS = new Queue<float>();

    void Awake()
    {
        if (m_instance == null)
        {
            m_instance = this;
        }
        else if (m_instance != this)
        {
            // Destroy(this) removes only the duplicate component and leaves its GameObject in
            // place.
            Destroy(this);
        }
    }

    // Use this for initialization
    private void Start()
    {
        m_updateCount = 0;
        m_time = 0f;
        if (m_label != null)
            GameUtils.SetEnable(m_label.gameObject, m_enablePrint);
    }

    private void LateUpdate()
    {
        m_updateCount++;
        // Unscaled time keeps readings correct while Time.timeScale is changed or set to zero.
        m_time += Time.unscaledDeltaTime;
        if (m_time >= m_timeMax)
            RefreshFPS();
    }

    private void RefreshFPS()
    {
        // This is re-applied every window, so changing m_enablePrint at runtime shows or hides the
        // label.
        if (m_label != null)
            GameUtils.SetEnable(m_label.gameObject, m_enablePrint);
        // For example, 18 frames over 0.3 s gives 60 fps. Any time beyond 0.3 s counts toward this
        // reading and is then dropped by the reset.
        CurrentFPS = m_updateCount / m_time;
        m_time = 0f;
        m_updateCount = 0;
        m_savedFPS.Enqueue(CurrentFPS);
        // Keeps the last 60 readings, about 18 s of history at 0.3 s windows.
        while (m_savedFPS.Count > 60)
            m_savedFPS.Dequeue();
        if (m_enablePrint && m_label != null)
            m_label.text = string.Format("{0:F1} fps", CurrentFPS);
    }
}
