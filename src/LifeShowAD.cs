/*
 * Requests a non-banner ad from SDKManager at the one life point chosen in m_type, passing
 * m_ADIndex as the slot; UPDATE instead repeats the request every m_ADTime seconds.
 */
using UnityEngine;

public enum LifeType
{
    AWAKE,
    ONENABLE,
    START,
    UPDATE,
    ONDISABLE,
    ONDESTROY
}

public class LifeShowAD : MonoBehaviour
{
    [SerializeField]
    public LifeType m_type;

    [SerializeField]
    public float m_ADTime;

    [SerializeField]
    public int m_ADIndex;
    float CountTime;

    private void Awake()
    {
        CountTime = m_ADTime;
        if (m_type == LifeType.AWAKE)
        {
            // Type 2 sends the request through SwitchAdID rather than to the banner or reward
            // calls.
            SDKManager.GetInstance().AdShowRequest_Unity(2, m_ADIndex);
        }
    }

    private void OnEnable()
    {
        if (m_type == LifeType.ONENABLE)
        {
            SDKManager.GetInstance().AdShowRequest_Unity(2, m_ADIndex);
        }
    }

    void Start()
    {
        if (m_type == LifeType.START)
        {
            SDKManager.GetInstance().AdShowRequest_Unity(2, m_ADIndex);
        }
    }

    private void Update()
    {
        if (m_type == LifeType.UPDATE)
        {
            CountTime -= Time.deltaTime;
            // With m_ADTime 5 the first request comes about five seconds in, then every five; at
            // zero or below, one fires each frame.
            if (CountTime <= 0)
            {
                SDKManager.GetInstance().AdShowRequest_Unity(2, m_ADIndex);
                CountTime = m_ADTime;
            }
        }
    }

    private void OnDisable()
    {
        if (m_type == LifeType.ONDISABLE)
        {
            SDKManager.GetInstance().AdShowRequest_Unity(2, m_ADIndex);
        }
    }

    private void OnDestroy()
    {
        if (m_type == LifeType.ONDESTROY)
        {
            SDKManager.GetInstance().AdShowRequest_Unity(2, m_ADIndex);
        }
    }
}
