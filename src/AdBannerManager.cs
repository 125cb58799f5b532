/*
 * Chooses an ad provider type from a remote config, stores it and the interstitial time and level
 * limits in PlayerPrefs, and drives banner and interstitial ads through named method calls on the
 * Android current activity. Start caches the singleton and the stored values, then starts a
 * coroutine that fetches three configs in sequence and only then shows the banner and preloads an
 * interstitial. Static checks gate every banner on the stored disable flag, the provider type, the
 * highest stage reached and the spare screen height. Interstitials are gated by level and elapsed
 * time, shown only when a Notify callback has marked one loaded, and reloaded after each show or
 * failed load.
 */
using UnityEngine;
using System.Collections;

public class AdBannerManager : MonoBehaviour {
    private const string MY_AD_LOG = "MyAdLog";
    /// <summary>
    /// Queried once per run by GetServerConfig; its trimmed response text selects _adsType.
    /// </summary>
    private const string SERVER_ADS_CONFIG_URL = "https://www.config-host.example/AdsConfig/ForestQuestHeroCN-huawei.php?version=1.0.7";

    //0:no ad; 1:baidu ad ; 2:youmi ads, 3: qq ads, 4:qq ads 2.0
    public const int ADS_TYPE_NONE = 0;
    public const int ADS_TYPE_BAIDU = 1;
    public const int ADS_TYPE_YOUMI = 2;
    public const int ADS_TYPE_QQ = 3;
    public const int ADS_TYPE_QQ_2 = 4;

    /// <summary>
    /// PlayerPrefs key holding the last chosen provider type, read as the starting value before the
    /// server answers.
    /// </summary>
    private const string ADS_TYPE_RECORD_NAME = "AdsTypeRecordName";
    /// <summary>
    /// Set in Start; the static helpers report no ads while it is still null.
    /// </summary>
    private static AdBannerManager _instance;
    private const string RECORD_NAME = "AdDisabled";

    /// <summary>
    /// 1 disables ads. The static checks re-read the PlayerPrefs value rather than this field.
    /// </summary>
    private int adDisabled;
    public const int DEFAULT_DISABLE_AD_FLAG = 0;  //means show AD, 1, means no ad
    AndroidJavaObject activity;
    /// <summary>
    /// Starts as ADS_TYPE_QQ and is overwritten first from PlayerPrefs, then from the server
    /// response.
    /// </summary>
    private int _adsType = ADS_TYPE_QQ;

    private const string INTERSTITIAL_TIME_GAP_RECORD = "InterstitialTimeGapRecord";
    private const string INTERSTITIAL_LEVEL_START_RECORD = "InterstitialLevelStartRecord";
    private const int DEFAULT_INTERSTITIAL_TIME_GAP = 10;
    private const int DEFAULT_INTERSTITIAL_LEVEL_START = 2;
    /// <summary>
    /// Starts far in the past, so the first interstitial of a run is never blocked by the time gap.
    /// </summary>
    private System.DateTime lastInterstitialTime = new System.DateTime(2000,1,1);
    /// <summary>
    /// Minimum seconds between two shown interstitials; loaded from PlayerPrefs in Start and
    /// replaced by the server value.
    /// </summary>
    private int _interstitialTimeGap = DEFAULT_INTERSTITIAL_TIME_GAP;
    /// <summary>
    /// HighestStage must reach this before banners or interstitials appear.
    /// </summary>
    private int _interstitialLevelStart = DEFAULT_INTERSTITIAL_LEVEL_START;

    public const int DEFINE_BANNER_HEIGHT = 85;

    /// <summary>
    /// Set only after a banner was actually requested, so InitAdsBanner can run again while no
    /// provider branch matched.
    /// </summary>
    private bool bannerInitFlag = false;

    //interstitial constants
    private const int INTERSTITIAL_TYPE_BAIDU = 1;
    private const int INTERSTITIAL_TYPE_YOUMI = 2;
    private const int INTERSTITIAL_TYPE_QQ = 3;
    /// <summary>
    /// Exclusive upper bound of the rotation: slot numbers run 1 to 3 and wrap back to
    /// INTERSTITIAL_TYPE_BAIDU.
    /// </summary>
    private const int INTERSTITIAL_TYPE_MAX = 4;

    private bool baiduInterstitialLoaded;
    /// <summary>
    /// Set by NotifyQQInterstitialLoaded and cleared as soon as one is shown; it covers both
    /// ADS_TYPE_QQ and ADS_TYPE_QQ_2.
    /// </summary>
    private bool qqInterstitialLoaded;
    /// <summary>
    /// Rotation slot ShowInterstitialAD tries first; after a QQ show it becomes
    /// INTERSTITIAL_TYPE_BAIDU.
    /// </summary>
    private int interstitialNextType = INTERSTITIAL_TYPE_YOUMI;
    public bool _interstitialShowingFlag;

    public void CheckServerAdsType(){
        // The stored type stays in effect until the coroutine below replaces it.
        _adsType = PlayerPrefs.GetInt(ADS_TYPE_RECORD_NAME, ADS_TYPE_QQ);

        StartCoroutine("GetServerConfig");
    }

    //Get Server config
    IEnumerator GetServerConfig() {
        WWW www = new WWW(SERVER_ADS_CONFIG_URL);
        yield return www;

        // Only "4" selects ADS_TYPE_QQ_2 and only "0" selects ADS_TYPE_NONE; every other answer,
        // including a network error, selects ADS_TYPE_QQ.
        if (www.error == null) {
            Debug.Log ("AdsServerConfig =================" + www.text + "=======");
            if ((www.text.Trim().Equals("4")))   {
                _adsType = ADS_TYPE_QQ_2;
            }else if ((www.text.Trim().Equals("3")))  {
                _adsType = ADS_TYPE_QQ;
            }else if ((www.text.Trim().Equals("2")))     {
                _adsType = ADS_TYPE_QQ;
            }else if ((www.text.Trim().Equals("1")))     {
                _adsType = ADS_TYPE_QQ;
            }else if ((www.text.Trim().Equals("0"))) {
                _adsType = ADS_TYPE_NONE;
            }else {
                _adsType = ADS_TYPE_QQ;
            }
        }else {
            Debug.Log("AdsServerConfig  error =================" + www.error + "=======");
            _adsType = ADS_TYPE_QQ;
        }

        Debug.Log("_adsType =================" + _adsType + "=======");
        // Persisted so the next run starts from the same type before its own request finishes.
        PlayerPrefs.SetInt(ADS_TYPE_RECORD_NAME, _adsType);
        PlayerPrefs.Save();

        //success get time config
        string interstitialTimeConfigURL = "https://www.config-host.example/AdsConfig/timeControl/InterstitialTimeConfig.php?game=ForestQuestHero-huawei&platform=Google";
        WWW wwwDataInterstitial = new WWW (interstitialTimeConfigURL);
        yield return wwwDataInterstitial;
        // On error the stored gap stays in effect.
        if (wwwDataInterstitial.error != null) {
        } else {
            string data =  wwwDataInterstitial.text.Trim();
            Debug.Log (MY_AD_LOG + "  !!!!!!!! www get interstitial time=" + data);
            int intTemp = DEFAULT_INTERSTITIAL_TIME_GAP;
            // On text that does not parse, TryParse writes 0 into intTemp, so the gap becomes 0
            // and passes the check below.
            int.TryParse(data, out intTemp);
            if (intTemp >= 0) {
                _interstitialTimeGap = intTemp;
                PlayerPrefs.SetInt(INTERSTITIAL_TIME_GAP_RECORD, _interstitialTimeGap);
                PlayerPrefs.Save ();
            }
        }

        //success get level config
        string interstitialLevelConfigURL = "https://config-host.example/AdsConfig/timeControl/InterstitialLevelConfig.php?game=ForestQuestHero-huawei&platform=Google";
        WWW wwwDataInterstitial1 = new WWW (interstitialLevelConfigURL);
        yield return wwwDataInterstitial1;
        if (wwwDataInterstitial1.error != null) {
        } else {
            string data =  wwwDataInterstitial1.text.Trim();
            Debug.Log (MY_AD_LOG + "  !!!!!!!! www get interstitial level=" + data);
            int intTemp = DEFAULT_INTERSTITIAL_LEVEL_START;
            // As with the gap, unparseable text leaves 0 here, making ads eligible from the first
            // stage.
            int.TryParse(data, out intTemp);
            if (intTemp >= 0) {
                _interstitialLevelStart = intTemp;
                PlayerPrefs.SetInt(INTERSTITIAL_LEVEL_START_RECORD, _interstitialLevelStart);
                PlayerPrefs.Save ();
            }
        }

        // Runs only after all three requests finished, so both calls see the final type and
        // limits.
        InitAdsBanner ();
        InterstitialADInit();
    }

    public bool IsServerYoumiAds(){
        if (_adsType == ADS_TYPE_YOUMI) {
            return true;
        }
        return false;
    }

    public bool IsServerBaiduAds() {
        if (_adsType == ADS_TYPE_BAIDU) {
            return true;
        }
        return false;
    }

    public bool IsServerQQAds() {
        if (_adsType == ADS_TYPE_QQ) {
            return true;
        }
        return false;
    }

    public bool IsServerQQAds2() {
        if (_adsType == ADS_TYPE_QQ_2) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// False before Start has run and when the type is ADS_TYPE_NONE.
    /// </summary>
    public static bool IsServerAds() {
        if (_instance == null) {
            return false;
        }
        return _instance.IsServerBaiduAds() || _instance.IsServerYoumiAds() || _instance.IsServerQQAds() || _instance.IsServerQQAds2();
    }

    // Use this for initialization
    void Start () {
       
        // Must be set before CheckServerAdsType, because the banner checks fail while _instance is
        // null.
        _instance = this; 
        adDisabled = PlayerPrefs.GetInt(RECORD_NAME, DEFAULT_DISABLE_AD_FLAG);

        _interstitialTimeGap = PlayerPrefs.GetInt(INTERSTITIAL_TIME_GAP_RECORD, DEFAULT_INTERSTITIAL_TIME_GAP);
        _interstitialLevelStart = PlayerPrefs.GetInt(INTERSTITIAL_LEVEL_START_RECORD, DEFAULT_INTERSTITIAL_LEVEL_START);

        // The coroutine runs only up to its first yield on the web request, so activity below is
        // assigned before InitAdsBanner or InterstitialADInit can call it.
        CheckServerAdsType(); //this will init all ADS

        Debug.Log ("BaiduADS  AdBannerManager  Start enter  adDisabled=" + adDisabled);
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        this.activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        Debug.Log ("BaiduADS  AdBannerManager  Start  next 1 ");

        Debug.Log ("Start enter *****  leave");
    }

    public void InitAdsBanner() {
        
        // Guards against showing the banner twice; ResetPos and ResetGameEnginePos run once per
        // shown banner.
        if (bannerInitFlag) {
            return;
        } 

        if (WillDisplayAD ()) {

            Debug.Log ("BaiduADS  AdBannerManager  call showBanner");
            if (IsServerQQAds2 ()) {
                this.activity.Call ("ShowQQBanner2");
                MainView.GetInstance ().ResetPos ();
                MyUIRoot.GetInstance ().ResetGameEnginePos ();
                bannerInitFlag = true;
            } else if (IsServerQQAds ()) {
                this.activity.Call ("ShowQQBanner");
                MainView.GetInstance ().ResetPos ();
                MyUIRoot.GetInstance ().ResetGameEnginePos ();
                bannerInitFlag = true;
            } else if (IsServerBaiduAds ()) {
                this.activity.Call ("ShowBaiduBanner");
                MainView.GetInstance ().ResetPos ();
                MyUIRoot.GetInstance ().ResetGameEnginePos ();
                bannerInitFlag = true;
            } else if (IsServerYoumiAds ()) {
                this.activity.Call ("showBanner");
                MainView.GetInstance ().ResetPos ();
                MyUIRoot.GetInstance ().ResetGameEnginePos ();
                bannerInitFlag = true;
            }
        }
    }

 
    /// <summary>
    /// Checks run cheapest first: stored disable flag, provider type, stage progress, then screen
    /// room.
    /// </summary>
    public static bool WillDisplayAD() {
        int adDisabled = PlayerPrefs.GetInt(RECORD_NAME, DEFAULT_DISABLE_AD_FLAG);
        if (adDisabled == 1) {
            return false;
        }

        if (!IsServerAds()) {
            return false;
        }

        int interstitialLevelStart = PlayerPrefs.GetInt(INTERSTITIAL_LEVEL_START_RECORD, DEFAULT_INTERSTITIAL_LEVEL_START);
        if (StageManager.HighestStage < interstitialLevelStart) {
            return false;
        }

        // Scales the screen to a width of 640 and requires half of the height beyond 960 to be at
        // least DEFINE_BANNER_HEIGHT. A 1080x1920 screen gives 1920*640/1080 = 1137.8,
        // (1137.8-960)/2 = 88.9, so true; 768x1024 gives 853.3, negative, so false.
        if (((Screen.height * 640.0f / Screen.width) - 960.0f) / 2 >= DEFINE_BANNER_HEIGHT) {
            return true;
        }else {
            return false;
        }
    }

    public static AdBannerManager GetInstance() {
        return _instance;
    }


    /// <summary>
    /// Unlike WillDisplayAD this ignores stage and screen size; having no provider counts as
    /// disabled.
    /// </summary>
    public static bool IsAdDisabled() {
        if (!IsServerAds()) {
            return true;
        }
        int tempValue = 0;
        tempValue = PlayerPrefs.GetInt(RECORD_NAME, DEFAULT_DISABLE_AD_FLAG);
        if (tempValue == 1) {
            return true;
        }
        return false;
    }

    public void DisableAd() {
        adDisabled = 1;
        // Saved first so the static checks, which read PlayerPrefs, see the change at once.
        PlayerPrefs.SetInt(RECORD_NAME, adDisabled);
        PlayerPrefs.Save ();

        if (IsServerQQAds2()) {
            this.activity.Call("hideQQBanner");
        }else if (IsServerQQAds()) {
            this.activity.Call("hideQQBanner");
        }else if (IsServerBaiduAds()) {
            this.activity.Call("hideBaiduBanner");
        }else if (IsServerYoumiAds()) {
            this.activity.Call("hideBanner");
        }
    }

    /// <summary>
    /// Shows the banner directly, without the stage or screen checks in WillDisplayAD and without
    /// touching bannerInitFlag.
    /// </summary>
    public void EnableAd() {
        adDisabled = 0;
        PlayerPrefs.SetInt(RECORD_NAME, adDisabled);
        PlayerPrefs.Save ();

        if (IsServerQQAds2()) {
            this.activity.Call("ShowQQBanner2");
        }else if (IsServerQQAds()) {
            this.activity.Call("ShowQQBanner");
        }else if (IsServerBaiduAds()) {
            this.activity.Call("ShowBaiduBanner");
        }else if (IsServerYoumiAds()) {
            this.activity.Call("showBanner");
        }
    }

    //--------------------interstitial AD-------------
    //--------------------interstitial AD-------------
    // load all
    private void InterstitialADInit() {
        // Only the two QQ types are preloaded; the other types load nothing here.
        Debug.Log ("@@@@@@@@@@@@@@@@@@@@@@@@@@@@  InterstitialAD  enter");

        if (IsServerQQAds2()) {
            this.activity.Call("loadQQInterstitial2");
        }else if (IsServerQQAds()) {
            this.activity.Call("loadQQInterstitial");
        }

    }

    public bool IsInterstitialShowing() {
        return _interstitialShowingFlag;
    }

    /// <summary>
    /// Uses the fields, which hold the same values as the stored records once the server values are
    /// saved.
    /// </summary>
    public bool IsTimeControlAllowed() {
        if (StageManager.HighestStage < _interstitialLevelStart) {
            return false;
        }
        // With the default gap of 10, a call 7 seconds after the last show returns false.
        if (System.DateTime.Now.Subtract(lastInterstitialTime).TotalSeconds < _interstitialTimeGap) {
            return false;
        }
        return true;
    }

    public void UpdateTimeControl() {
        lastInterstitialTime = System.DateTime.Now;
    }

    public void ShowInterstitialAD() {
        Debug.Log ("MyAdLogMMMMMMMMMMM  ShowInterstitialAD  enter  interstitialNextType=" + interstitialNextType);

        // Time and level are checked before the disable flag.
        if (!IsTimeControlAllowed()) {
            return;
        }
    
        if (IsAdDisabled()) {
            return; //means no ad
        }

        Debug.Log ("MyAdLogMMMMMMMMMMM  baidu cache = " + baiduInterstitialLoaded);
        Debug.Log ("MyAdLogMMMMMMMMMMM  qq ads cache = " + qqInterstitialLoaded);

        int tempType = interstitialNextType;
        int displayedType = 0;
        // Tries up to three slots starting at interstitialNextType. From INTERSTITIAL_TYPE_YOUMI
        // it checks 2, then 3, then 1; only slot 3 can show anything.
        for (int i = 0; i < (INTERSTITIAL_TYPE_MAX - 1); ++i) {
            if (tempType == INTERSTITIAL_TYPE_QQ) {
                if ((IsServerQQAds()) && (qqInterstitialLoaded)) {
                    Debug.Log ("MyAdLog  ShowInterstitialAD  enter  Displayed QQ ads ==== ");
                    // Ends the loop after one show, so at most one interstitial appears per call.
                    i = 100;
                    interstitialNextType = INTERSTITIAL_TYPE_BAIDU;
                    this.activity.Call("showQQInterstitial");
                    qqInterstitialLoaded = false;
                    displayedType = INTERSTITIAL_TYPE_QQ;
                    UpdateTimeControl();
                }else if ((IsServerQQAds2()) && (qqInterstitialLoaded)) {
                    Debug.Log ("MyAdLog  ShowInterstitialAD  enter  Displayed QQ 2.0 ads ==== ");
                    i = 100;
                    interstitialNextType = INTERSTITIAL_TYPE_BAIDU;
                    this.activity.Call("showQQInterstitial2");
                    qqInterstitialLoaded = false;
                    displayedType = INTERSTITIAL_TYPE_QQ;
                    UpdateTimeControl();
                }
            }

            // Wraps past INTERSTITIAL_TYPE_MAX back to 1, e.g. 3 becomes 1.
            tempType += 1;
            if (tempType >= INTERSTITIAL_TYPE_MAX) {
                tempType = INTERSTITIAL_TYPE_BAIDU;
            }
        }

        switch (displayedType) {
        // Nothing was shown, so a QQ interstitial load is requested when none is cached.
        case 0:
            Debug.Log ("MyAdLog  _+_+_+_+_+_+_+_+  start cache all ADS");

            if (!qqInterstitialLoaded) {
                if (IsServerQQAds2()) {
                    this.activity.Call("loadQQInterstitial2");
                }else if (IsServerQQAds()) {
                    this.activity.Call("loadQQInterstitial");
                }
            }
            break;
        case INTERSTITIAL_TYPE_BAIDU:
            break;
        case INTERSTITIAL_TYPE_YOUMI:
            break;
        // The shown ad cleared qqInterstitialLoaded, so a replacement load is requested straight
        // away.
        case INTERSTITIAL_TYPE_QQ:
            if (!qqInterstitialLoaded) {
                if (IsServerQQAds2()) {
                    this.activity.Call("loadQQInterstitial2");
                }else if (IsServerQQAds()) {
                    this.activity.Call("loadQQInterstitial");
                }
            }
            break;
        default:
            break;
        }
    }

    /// <summary>
    /// Sets a flag that no show path reads.
    /// </summary>
    public void NotifyBaiduInterstitialLoaded(string s) {
        Debug.Log("NotifyBaiduInterstitialLoaded  s=" + s);
        baiduInterstitialLoaded = true;
    }

    /// <summary>
    /// The only place that makes a QQ interstitial available to ShowInterstitialAD.
    /// </summary>
    public void NotifyQQInterstitialLoaded(string s) {
        Debug.Log("NotifyQQInterstitialLoaded  s=" + s);
        qqInterstitialLoaded = true;
    }

    public void NotifyQQInterstitialFailed(string s) {
        Debug.Log("NotifyQQInterstitialFailed  s=" + s);
        // Each failure starts one more delayed reload; the retries have no count limit.
        StartCoroutine("RetryLoadAdsInterstitialDo");
    }

    IEnumerator RetryLoadAdsInterstitialDo() {
        yield return new WaitForSeconds(6.0f);
        if (IsServerQQAds2()) {
            this.activity.Call("loadQQInterstitial2");
        } else if (IsServerQQAds()) {
            this.activity.Call("loadQQInterstitial");
        }
    }

    /// <summary>
    /// Retries the banner after a delay, rechecking WillDisplayAD first.
    /// </summary>
    public void NotifyQQBannerFailed(string s) {
        Debug.Log("NotifyQQBannerFailed  s=" + s);
        StartCoroutine("RetryLoadAdsBannerDo"); 
    }

    public void NotifySplashViewShowed() {
        this.activity.Call("GetProductDetails");
    }


    IEnumerator RetryLoadAdsBannerDo() {
        // Rechecks WillDisplayAD after the wait, because the disable flag may have been set
        // meanwhile.
        yield return new WaitForSeconds(7.0f);
        if (WillDisplayAD ()) {

            Debug.Log ("BaiduADS  AdBannerManager  call showBanner");
            // Only the two QQ types are retried, and bannerInitFlag is left unchanged.
            if (IsServerQQAds2()) {
                this.activity.Call("ShowQQBanner2");
                MainView.GetInstance().ResetPos();
                MyUIRoot.GetInstance().ResetGameEnginePos();
            }else if (IsServerQQAds()) {
                this.activity.Call("ShowQQBanner");
                MainView.GetInstance().ResetPos();
                MyUIRoot.GetInstance().ResetGameEnginePos();
            }
        }
    }
}
