/*
 * Bridges Unity to Java methods on the current Android activity for ads, channel lookup and
 * quitting. A static Hide flag, set in Awake when the build type is not AD or the platform is not
 * Android, turns most bridge methods into no-ops that return false or empty. Start caches the
 * channel and, for one channel value, initializes three multi-block native interstitial slots from
 * Multiple_ADdata; AdShowRequest_Unity later routes type 2 requests through SwitchAdID to the
 * matching show call. Awake sets the singleton and keeps it across scene loads, and quitting goes
 * either straight through Application.Quit or through the Java side.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AdColony;
using UnityEngine.SceneManagement;


/// <summary>
/// SDK类型
/// </summary>
public enum SDKType
{
    /// <summary>
    /// NORMAL quits with Application.Quit and the others through Quit_Unity; any value but AD sets
    /// Hide in Awake.
    /// </summary>
    NORMAL,
    DEMO,
    AD,
};

/// <summary>
/// 广告类型枚举
/// </summary>
[HideInInspector]
public enum ADType
{
    /// <summary>
    /// 原生插屏
    /// </summary>
    NORMAL_1,
    /// <summary>
    /// The _2 kinds send an ad id string along with the slot; NORMAL_1, NATIVE_1 and NATIVE_MUL
    /// send only the slot.
    /// </summary>
    NORMAL_2,

    /// <summary>
    /// 原生嵌入
    /// </summary>
    NATIVE_1,
    NATIVE_2,

    /// <summary>
    /// 原生 Oppo 多块广告
    /// </summary>
    NATIVE_MUL,
};

/// <summary>
/// Ad ids and an open id for one multi-block slot; the ADID array, four entries by default, is
/// handed to the Java side whole.
/// </summary>
[System.Serializable]
public class AD_Item
{
    public string[] ADID = new string[4];
    public string OPENID;

    private AD_Item()
    {
    }
}

/// <summary>
/// Start reads entries 0, 1 and 2 for the checked channel, so fewer than three entries make it
/// throw ArgumentOutOfRangeException there.
/// </summary>
[System.Serializable]
public class AD_Data
{
    [SerializeField]
    public List<AD_Item> m_Data = new List<AD_Item>();

    private AD_Data()
    {
    }
}

public class SDKManager : MonoBehaviour
{

    /// <summary>
    /// Static and overwritten by each Awake, so the most recently awakened SDKManager is the one
    /// callers reach.
    /// </summary>
    private static SDKManager instance;

    [SerializeField]
    public SDKType m_SDKType;

    /// <summary>
    /// When false, Update returns at once and Escape is ignored here; Quit_UnityByType still works.
    /// </summary>
    [SerializeField]
    private bool UpdateToQuit;

    /// <summary>
    /// Static and only ever set to true in this class, so once set it holds for the rest of the
    /// process, across scenes and instances.
    /// </summary>
    private static bool Hide = false;

    /// <summary>
    /// Channel cached by Start and read by SwitchAdID; while Hide is set Start returns first, so it
    /// stays null and type 2 requests show nothing.
    /// </summary>
    public static string type;

    [SerializeField]
    AD_Data Multiple_ADdata;


    /***************
     获取单例模式
    ***************/
    public static SDKManager GetInstance()
    {
        // Awake sets the scene object. Before it runs, a MonoBehaviour made with new, attached to
        // no GameObject, is returned.
        if (instance == null)
        {
            instance = new SDKManager();
        }
        return instance;
    }

    void Awake()
    {
        instance = this;
        this.gameObject.name = "SDKManager";
        // Keeping the object across scene loads keeps instance and the cached channel valid after
        // SceneManager.LoadScene.
        DontDestroyOnLoad(this.gameObject);
        if (m_SDKType != SDKType.AD)
        {
            // DEMO and NORMAL builds skip every guarded ad and channel call even on Android.
            Hide = true;
        }

        // Both checks only ever set Hide; on Android with the AD type it keeps its prior value,
        // false unless an earlier Awake set it.
        if (Application.platform != RuntimePlatform.Android)
        {
            Hide = true;
        }
    }

    void Update()
    {
        if (!UpdateToQuit)
        {
            return;
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // In this branch only the NORMAL type quits on the Unity side; DEMO and AD hand the
            // quit to Quit_Unity.
            if (m_SDKType == SDKType.NORMAL)
            {
                Application.Quit();
            }
            else
            {
                Quit_Unity();
            }
        }
    }


    void Start()
    {
        if (Hide)
        {
            return;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");



            // The channel is read once here; later requests compare against this cached value
            // rather than calling Java again.
            type = GetChanel();

            if (type == "oppo")
            {
                // Slots 1, 2 and 3 take entries 0, 1 and 2 of Multiple_ADdata, each with a load
                // count of 2.
                UInitMultipleNativeInterstitialAd(Multiple_ADdata.m_Data[0].ADID, Multiple_ADdata.m_Data[0].OPENID, 1, 2);
                UInitMultipleNativeInterstitialAd(Multiple_ADdata.m_Data[1].ADID, Multiple_ADdata.m_Data[1].OPENID, 2, 2);
                UInitMultipleNativeInterstitialAd(Multiple_ADdata.m_Data[2].ADID, Multiple_ADdata.m_Data[2].OPENID, 3, 2);
            }
        }
    }

    //获取渠道
    public string GetChanel()
    {
        // Under Hide this returns empty without touching Java; otherwise it returns whatever the
        // activity's UChannel method gives.
        if (Hide)
        {
            return string.Empty;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            return jo.Call<string>("UChannel");
        }
    }

    /// <summary>
    /// Each is-hidden query returns false under Hide, so off Android or in non-AD builds callers
    /// see the ad as not hidden.
    /// </summary>
    public bool InterstitialAdHide(int param)
    {
        if (Hide)
        {
            return false;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            return jo.Call<bool>("isInterstitialAdHide", param);
        }
    }

    public bool InterstitialAdHide2(string adId, int param)
    {
        if (Hide)
        {
            return false;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // A null activity returns false, the same answer Hide gives.
            if (jo == null) return false;
            return jo.Call<bool>("isInterstitialAdHide2", adId, param);
        }

    }

    public bool isNativeInterstitialAdHide(int param)
    {
        if (Hide)
        {
            return false;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            return jo.Call<bool>("isNativeInterstitialAdHide", param);
        }
    }

    public bool isNativeInterstitialAdHide2(string adId, int param)
    {
        if (Hide)
        {
            return false;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            return jo.Call<bool>("isNativeInterstitialAdHide2", adId, param);
        }

    }

    public bool isRewardHide(int param)
    {
        if (Hide)
        {
            return false;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            return jo.Call<bool>("isRewardHide", param);
        }
    }

    ///
    /// 初始化原生插屏广告
    ///<param name="adId">广告ID</param>
    ///<param name="openId">广告ID</param>
    ///<param name="param">广告位</param>
    ///<note>Location: 1 开始游戏; 2  游戏结束; 3 退出游戏</note>
    ///<param name="limit">加载条数</param>
    ///
    private void UInitInterstitialAd(string adId, string openId, int param, int limit)
    {
        // Every private init helper returns before the Java lookup under Hide, so off Android none
        // of them touches AndroidJavaClass.
        if (Hide)
        {
            return;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // The activity goes in both as the call target and as the first argument, ahead of the
            // id, open id, slot and load count.
            jo.Call("UInitInterstitialAd", jo, adId, openId, param, limit);
        }
    }

    ///
    /// 初始化原生插屏广告2
    ///<param name="adId">广告ID</param>
    ///<param name="openId">广告ID</param>
    ///<param name="param">广告位</param>
    ///<note>Location: 1 开始游戏; 2  游戏结束; 3 退出游戏</note>
    ///<param name="limit">加载条数</param>
    ///
    private void UInitInterstitialAd2(string adId, string openId, int param, int limit)
    {
        if (Hide)
        {
            return;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("UInitInterstitialAd2", jo, adId, openId, param, limit);
        }
    }

    ///
    /// 初始化原生插屏嵌入
    ///<param name="adId">广告ID</param>
    ///<param name="openId">广告ID</param>
    ///<param name="param">广告位</param>
    ///<note>Location: 1 开始游戏; 2  游戏结束; 3 退出游戏</note>
    ///<param name="limit">加载条数</param>
    ///
    private void UInitNativeInterstitialAd(string adId, string openId, int param, int limit)
    {
        if (Hide)
        {
            return;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("UInitNativeInterstitialAd", jo, adId, openId, param, limit);
        }
    }

    ///
    /// 初始化原生插屏嵌入2
    ///<param name="adId">广告ID</param>
    ///<param name="openId">广告ID</param>
    ///<param name="param">广告位</param>
    ///<note>Location: 1 开始游戏; 2  游戏结束; 3 退出游戏</note>
    ///<param name="limit">加载条数</param>
    ///
    private void UInitNativeInterstitialAd2(string adId, string openId, int param, int limit)
    {
        if (Hide)
        {
            return;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("UInitNativeInterstitialAd2", jo, adId, openId, param, limit);
        }
    }

    ///
    /// 初始化oppo原生插屏多小块广告
    ///<param name="adId">广告ID</param>
    ///<param name="openId">appkey</param>
    ///<param name="param">广告位</param>
    ///<note>Location: 1 开始游戏; 2  游戏结束; 3 退出游戏</note>
    ///<param name="limit">加载条数</param>
    ///
    private void UInitMultipleNativeInterstitialAd(string[] adId, string openId, int param, int limit)
    {
        if (Hide)
        {
            return;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // The id array is passed whole, and AndroidJavaObject converts it to a Java string
            // array.
            jo.Call("UInitMultipleNativeInterstitialAd", jo, adId, openId, param, limit);
        }
    }

    private void initInterstitialAd2_Over(string adId)
    {
        if (Hide)
        {
            return;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // Unlike the init calls, this passes only the id, without the activity.
            jo.Call("initInterstitialAd2_Over", adId);
        }
    }

    ///
    /// 初始化激励视频
    ///<param name="adId">广告ID</param>
    ///<param name="openId">广告ID</param>
    ///<param name="param">广告位</param>
    ///<note>Location: 1 开始游戏; 2  游戏结束; 3 退出游戏</note>
    ///<param name="limit">加载条数</param>
    ///
    private void UInitReward(string adId, string openId, int param, int limit)
    {
        if (Hide)
        {
            return;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("UInitReward", jo, adId, openId, param, limit);
        }
    }

    ///
    /// 初始化横幅广告
    ///<param name="adId">广告ID</param>
    ///<param name="openId">广告ID</param>
    ///<param name="gravity">位置</param>
    ///<param name="limit">加载条数</param>
    ///
    private void UInitBanner(string adId, string openId, int gravity, int limit)
    {
        if (Hide)
        {
            return;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // gravity takes the place the other init calls give to the slot number.
            jo.Call("UInitBanner", jo, adId, openId, gravity, limit);
        }
    }

    ///
    /// 跳转到应用市场
    /// 
    private void UJump2Market()
    {
        if (Hide)
        {
            return;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // A null activity skips the call instead of throwing.
            if (jo != null)
            {
                jo.Call("UJump2Market");                                                                     //调入更多应用
            }
        }
    }


    /// <param name="AD_TYPE">广告类型</param>
    /// <param name="Parm">广告位</param>
    /// <param name="ADID">广告ID(原广告属性判断用)</param>

    private void ShowinitInterstitialAd(ADType AD_TYPE, int Parm, string ADID = "")
    {
        if (Hide)
        {
            return;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (jo != null)
            {
                // ADID reaches Java only for NORMAL_2 and NATIVE_2; a value outside the five kinds
                // does nothing.
                switch (AD_TYPE)
                {
                    case ADType.NORMAL_1:
                        jo.Call("UShowInterstitialAd", Parm);
                        break;
                    case ADType.NORMAL_2:
                        jo.Call("UShowInterstitialAd2", ADID, Parm);
                        break;
                    case ADType.NATIVE_1:
                        jo.Call("UShowNativeInterstitialAd", Parm);
                        break;
                    case ADType.NATIVE_2:
                        jo.Call("UShowNativeInterstitialAd2", ADID, Parm);
                        break;
                    case ADType.NATIVE_MUL:
                        jo.Call("UShowMultipleNativeInterstitialAd", Parm);
                        break;
                    default:
                        break;
                }
            }
        }
    }

    /// <summary>
    /// 广告请求
    /// </summary>
    /// <param name="Type">全局广告1 表示Banner,Inter 2表示非Banner</param>
    /// <param name="ID">标志位</param>
    /// <param name="AD_ID">广告ID</param>
    public void AdShowRequest_Unity(UInt16 Type, int ID = 0, string AD_ID = "")
    {
        // Routes by Type: 1 shows the banner and ignores ID, 2 goes through SwitchAdID, 3 shows a
        // reward with ID as its slot, anything else is only logged. Example: (2, 1) on the checked
        // channel ends in UShowMultipleNativeInterstitialAd with slot 1.
        print("AdShowRequest_Unity");
        // The log line above still runs when Hide makes the rest a no-op.
        if (Hide)
        {
            return;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (jo != null)

            {
                if (Type == 1)
                {
                    jo.Call("UShowBanner");
                }
                else if (Type == 2)
                {
                    // SwitchAdID looks up the activity again through ShowinitInterstitialAd rather
                    // than using jo.
                    SwitchAdID(ID, AD_ID);
                }
                else if (Type == 3)
                {
                    jo.Call("UShowReward", ID);
                }
                else
                {
                    // Type is unsigned and cannot be negative, so 0 and 4 upward end here with
                    // only this log.
                    Debug.Log("=========>>>>>>AdTypeUnknown" + Type);
                }
            }
        }
    }

    /// <summary>
    /// 切换广告
    /// </summary>
    /// <param name="ID">广告位标志</param>
    /// <param name="AD_ID">广告ID</param>
    private void SwitchAdID(int ID, string AD_ID = "")
    {
        print("SwitchAdID_ID=" + ID + "_ADID=" + AD_ID);
        if (Hide)
        {
            return;
        }
        // Only the one channel value checked here leads to a show; NATIVE_MUL sends ID as the slot
        // and leaves AD_ID out.
        if (type == "oppo")
        {
            ShowinitInterstitialAd(ADType.NATIVE_MUL, ID );
        }
    }


    /// <summary>
    /// 吐舌消息
    /// </summary>
    /// <param name="msg">提示</param>
    private void showToast(string msg)
    {
        // Like the other helpers it does nothing under Hide, so no toast appears off Android.
        if (Hide)
        {
            return;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (jo == null)
            {
                return;
            }
            jo.Call("showToast", msg);
        }
    }

    public IEnumerator ShowBanner()
    {
        // As a coroutine it runs only when started with StartCoroutine; it waits 1.5 scaled
        // seconds, then asks for the banner through type 1.
        yield return new WaitForSeconds(1.5f);
        AdShowRequest_Unity(1);
    }

    /// <summary>
    /// Not guarded by Hide, so a DEMO build still quits through the Java side; off Android, where
    /// there is no Java side, the application quits directly.
    /// </summary>
    public void Quit_Unity()
    {
        print("SDKQuit");
        if (Application.platform != RuntimePlatform.Android)
        {
            Application.Quit();
            return;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (jo != null)
            {
                // The activity is passed to its own UQuitGame method.
                jo.Call("UQuitGame", jo);
            }
        }
    }

    /// <summary>
    /// 根据SDK区分退出逻辑
    /// </summary>
    public void Quit_UnityByType()
    {
        // Same split as the Escape handler in Update, but callable whatever UpdateToQuit is.
        if(m_SDKType == SDKType.NORMAL)
        {
            Application.Quit();
            print("quit");
        }
        else
        {
            Quit_Unity();
        }
    }

    private void onAdReady(System.Object obj)
    {
    }

    private void onAdClose(System.Object obj)
    {
    }

    private void onAdShow(System.Object obj)
    {
    }

    private void onAdFailed(System.Object obj)
    {
    }

    private void onAdClick(System.Object obj)
    {
        Debug.Log("onAdClick===" + obj);
        if (obj == null)
        {
            return;
        }
        // A non-string payload becomes null under the as cast, and a switch on a null string goes
        // to default.
        string clickBtn = obj as string;
        switch (clickBtn)
        {
            case "1":              //banner
                break;
            case "2":             //呼出界面
                break;
            case "3":    //切换广告
                break;
            case "4":        //激励视频
                break;
            case "5":            //视频完成
                break;
            case "6":             //视频关闭
                break;
            case "7":             //界面关闭
                break;
            case "8":            //隐藏界面
                break;
            case "9":            //退出
                break;
            case "10":            //演示视频
                break;
            default:
                break;
        }
    }

    void onShowMsg(System.Object obj)
    {
        Debug.Log("onShowMsg===" + obj);
        if (obj == null)
        {
            return;
        }
        string msg = obj as string;
        string[] subMsg = msg.Split('_');
        // Expects text like "3_1": exactly two parts split on the underscore, the second being
        // "1"; "3_0" or "3_1_2" return here without reaching the switch.
        if (subMsg.Length != 2)
        {
            return;
        }
        if (subMsg[1] != "1")
        {
            return;
        }
        switch (subMsg[0])
        {
            case "1":              //banner
                break;
            case "2":             //呼出界面
                break;
            case "3":    //切换广告
                break;
            case "4":        //激励视频
                break;
            case "5":            //视频完成
                break;
            case "6":             //视频关闭
                break;
            case "7":             //界面关闭
                break;
            case "8":            //隐藏界面
                break;
            case "9":            //退出
                break;
            case "10":            //演示视频
                break;
            default:
                break;
        }
    }
}
