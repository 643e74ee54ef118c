/*
 * Runs the start scene. Start copies step rates into Global and starts a coroutine that loads the
 * hot-fix DLL and PDB from StreamingAssets into an ILRuntime AppDomain, registers
 * GComponentAdapter, then calls StartGame. StartGame binds the FairyGUI components, sets the
 * static Inst, hooks Escape and shows the start page. Login then runs as a chain of network
 * callbacks: LoginByWeChat leads to either registration (LoginByServer) or GetUserInfo, then
 * privileges, then GetUserAllInfo, then StartExitBackground. That last step loads MapScene
 * additively and, on the map's "MapFinish" hook, unloads this scene and loads GameHUD. The static
 * methods reach the scene through Inst, so StartGame must have run first.
 */
using FairyGUI;
using WelroTor.Networking;
using WelroTor.Networking.GoCustomer;
using WelroTor.Networking.GoPay;
using WelroTor.Networking.GoRedpack;
using WelroTor.Networking.GoUser;
using WelroTor.Request;
using WelroTor.Response;
using KoalaGoApp.KoalaGoAppGUI;
using Mono.Cecil;
using Mono.Cecil.Cil;
using Opencoding.Console;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using DG.Tweening;
using Debug = UnityEngine.Debug;
using ILRuntime.Runtime.Enviorment;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;
using Mono.Cecil.Pdb;

public class StartPage : MonoBehaviour
{

    public bool useTestServer;

    //对应的Page脚本
    public UI_StartPage startPage;
    //登陆界面
    public UI_LoginPage loginPage;

    private GObject _backBtn;
    private GComponent _demoContainer;
    //是否是开发版
    public bool IsDevVersion;
    //是否输出日志
    public bool needDebugLog;
    //测试用用户信息
    public WeChatUser EditorUser;
    //战车物体
    public GameObject RoleRoot;
    //UI上的输出窗体
    public DebugConsole DebugConsole;
    //是否改为女性
    public bool selectedFemale;
    //Start页的实例
    public static StartPage Inst;

    /// <summary>
    /// Copied into NativeUiHelper._inst in StartGame.
    /// </summary>
    public NativeUiHelper NativeInputHelper;

    //分享SDK工具类
    public SharePage sdk;

    //定位请求精度
    public float desiredAccuracy = 50;
    //两次定位请求间最小距离间隔
    public float updateDistance = 0.1f;
    //跑步速度平均1.2米每秒，按每步0.6米计算。每秒5步

    public float StepPerSecondForRunning = 5;

    //步行速度平均0.5米每秒，按每步0.3米计算。每秒1.667步
    public float StepPerSecondForWalking = 1.667f;
    /// <summary>
    /// Not read by the shown code.
    /// </summary>
    public int clickCount = 0;
    /// <summary>
    /// 每隔0.5秒重复执行给定方法
    /// </summary>
    public void DisplayLocation(System.Action action)
    {
        StartCoroutine(displayLocation(action));
    }

    /// <summary>
    /// The first call comes after 0.5 s, then one call every 0.5 s until the coroutine is stopped
    /// or the object goes away. An exception thrown by action ends the loop.
    /// </summary>
    public IEnumerator displayLocation(System.Action action)
    {
        yield return new WaitForSeconds(0.5F);
        while (true)
        {
            action();
            yield return new WaitForSeconds(0.5F);
        }
    }
    IEnumerator LoadHotFixAssembly()
    {
        //首先实例化ILRuntime的AppDomain，AppDomain是一个应用程序域，每个AppDomain都是一个独立的沙盒
        AppDomain appdomain = new AppDomain();
        Global.appdomain = appdomain;
        //正常项目中应该是自行从其他地方下载dll，或者打包在AssetBundle中读取，平常开发以及为了演示方便直接从StreammingAssets中读取，
        //正式发布的时候需要大家自行从其他地方读取dll
        WWW www = new WWW(FilePathInStreamingAssets("HotFix_Project.dll"));
        // Polls once per frame until the request finishes.
        while (!www.isDone)
            yield return null;
        // A download error is only logged; loading goes on with whatever bytes came back.
        if (!string.IsNullOrEmpty(www.error))
            UnityEngine.Debug.LogError(www.error);
        // The bytes are taken before Dispose, which releases the request.
        byte[] dll = www.bytes;
        www.Dispose();
        www = new WWW(FilePathInStreamingAssets("HotFix_Project.pdb"));
        while (!www.isDone)
            yield return null;
        if (!string.IsNullOrEmpty(www.error))
            UnityEngine.Debug.LogError(www.error);
        byte[] pdb = www.bytes;
        www.Dispose();
        //使用的时候需要搭配热更DLL，像上面的Demo没有使用InMemoryAssembly的时候在单步的时候需要Pdb加载的话需要从文件中去读取，文件和InMemoryAssembly要一致.
        using (MemoryStream fs = new MemoryStream(dll))
        {
            using (MemoryStream p = new MemoryStream(pdb))
            {
                // The PDB is passed with a PdbReaderProvider so the interpreter has debug symbols
                // for the loaded assembly.
                appdomain.LoadAssembly(fs, p, new PdbReaderProvider());
            }
        }

        //初始化CrossBinding（绑定了GComponent，非自动生成，自己写的绑定器）
        appdomain.RegisterCrossBindingAdaptor(new GComponentAdapter());

        StartGame();
        yield break;
    }
    static string FilePathInStreamingAssets(string fileName)
    {
        var filePath = string.Format("{0}/{1}", Application.streamingAssetsPath, fileName);
        // WWW takes a URL: Android's path comes with its jar:file:// scheme, the other platforms'
        // are plain paths.
        if (!filePath.Contains("://"))
            filePath = "file://" + filePath;
        return filePath;
    }

    void InitializeILRuntime()
    {
    }


    /// <summary>
    /// The first Instantiate is wrapped in try because it is expected to fail before
    /// InheritanceAdapter is registered. The second Instantiate and the static NewObject call are
    /// not guarded.
    /// </summary>
    void OnHotFixLoaded()
    {
        ILRuntime.Runtime.Enviorment.AppDomain appdomain = Global.appdomain;//得到AppDomain

        UnityEngine.Debug.Log("首先我们来创建热更里的类实例");
        TestClassBase obj = null;
        try
        {
            obj = appdomain.Instantiate<TestClassBase>("HotFix_Project.TestInheritance");
           
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.LogError(ex.ToString());
        }

        UnityEngine.Debug.Log("Oops, 报错了，因为跨域继承必须要注册适配器。 如果是热更DLL里面继承热更里面的类型，不需要任何注册。");

        UnityEngine.Debug.Log("所以现在我们来注册适配器");

        appdomain.RegisterCrossBindingAdaptor(new InheritanceAdapter());

        UnityEngine.Debug.Log("现在再来尝试创建一个实例");

        obj = appdomain.Instantiate<TestClassBase>("HotFix_Project.TestInheritance");

        UnityEngine.Debug.Log("现在来调用成员方法");
        obj.TestAbstract(123);
        obj.TestVirtual("Hello");

        UnityEngine.Debug.Log("现在换个方式创建实例");
        obj = appdomain.Invoke("HotFix_Project.TestInheritance", "NewObject", null) as TestClassBase;
        obj.TestAbstract(456);
        obj.TestVirtual("Foobar");
    }


    // Use this for initialization
    void Start()
    {
        // -1 is Unity's SleepTimeout.NeverSleep, which keeps the screen from dimming.
        Screen.sleepTimeout = -1;
        //为场景设置速率
        Global.StepPerSecForRunning = StepPerSecondForRunning;
        Global.StepPerSecForWalking = StepPerSecondForWalking;
        // StartGame runs only at the end of this coroutine, so Inst stays null until the assembly
        // has loaded.
        StartCoroutine(LoadHotFixAssembly());
    }

    

    void StartGame()
    {

        NativeUiHelper._inst = NativeInputHelper;
        Application.targetFrameRate = 30;
        KoalaGoAppGUIBinder.BindAllBase();
        // Set here, so every static method below depends on StartGame having finished.
        Inst = this;

        Stage.inst.onKeyDown.Add(OnKeyDown);
        Global.desiredAccuracy = desiredAccuracy;
        Global.updateDistance = updateDistance;
        StartPageController.Show();
    }

    public void FindShareSDK()
    {
        sdk = FindObjectOfType<SharePage>();
    }
    /// <summary>
    /// 微信登陆按钮被点击时
    /// </summary>
    public static void LoginByWeChat()
    {
        // In debug mode the avatar download and the server login are skipped, and GetUserInfo then
        // routes straight to registration.
        if (Global.IsDebugMode)
        {
            GetUserInfo();
            return;
        }
        ImageDownHelper.LoadImage(StartPage.Inst.startPage.m_RegPage.m_Avatar.GetChild("icon").asLoader, Global.user.headimgurl);
        var request = new LoginByWechatRequest()
        {
            avatar = Global.user.headimgurl,
            gender = Global.user.sex == 2 ? 2 : 1,
            nickname = Global.user.nickname,
            openId = Global.user.openid,
            unionId = Global.user.unionid,
        };
        new WelroTor.Networking.GoUser.LoginByWechat().Send(request, (response) =>
        {
            if (response.data.status == 1)
            {
                // The token is stored on ModuleBase so the requests that follow are sent with it.
                WelroTor.Networking.ModuleBase.token = response.data.token;
                Global.weChatData = response.data;
                // first == 1 marks an account that must go through role creation, so registration
                // is shown instead of loading the profile.
                if (response.data.first == 1)
                {

                    //需要重新创建角色
                    Global.IsNewUser = true;
                    LoginByServer();
                }
                else
                {
                    GetUserInfo();
                }
            }
            else
            {
                Global.ShowTip(response.data.msg);
                // Shows the server message and sets the YunXing controller back to index 1.
                StartPage.Inst.startPage.m_YunXing.selectedIndex = 1;
            }

        });
    }


    public static void GetUserInfo()
    {
 

        if (Global.IsDebugMode)
        {
            Global.IsNewUser = true;
            LoginByServer();
            return;
        }
        var request = new WelroTor.Request.GetUserInfoRequest();
        new WelroTor.Networking.GoUser.GetUserInfo().Send(request, (response) =>
        {
            Global.currentUserInfo = response.data;
            // The server gender maps 1 to Male and everything else to Female. This is the reverse
            // default of SharePage, where only 2 means Female.
            Global.Gender = Global.currentUserInfo.gender == 1 ? Gender.Male : Gender.Female;
            Debug.Log(string.Format("头像地址: {0}",Global.currentUserInfo.avatar));
            var privilegesRequest = new GetPrivilegesRequest();
            // The nested callbacks fix the order: profile first, then privileges, then account
            // data in GetUserAllInfo.
            new GetPrivileges().Send(privilegesRequest, (vipResponse) =>
           {
               Global.MyVipData = vipResponse.data;
               GetUserAllInfo();
           });

        });


    }


    public static void GetUserAllInfo()
    {
        var accountRequest = new GetAccountInfoRequest();
        // Both callbacks passed to Send hide RoleRoot and start the exit animation. The second one
        // does so without storing the account or fetched totals.
        new GetAccountInfo().Send(accountRequest, response =>
        {
            Global.myAccount = response.data;
                //获取历史领取总额
                var fetchedRequest = new GetFetchedRequest();
                new GetFetched().Send(fetchedRequest, (fetchedResponse) =>
                {
                    Debug.Log(string.Format("历史领取：{0}",fetchedResponse.data));
                    Global.HistoryRedpackTotal = fetchedResponse.data;
                    // Unlike LoginByServer, this does not check RoleRoot for null.
                    StartPage.Inst.RoleRoot.SetActive(false);
                    //开始退场动画
                    StartExitBackground(StartPage.Inst.startPage);
                });         
                  
        } ,()=> {
            StartPage.Inst.RoleRoot.SetActive(false);
            //开始退场动画
            StartExitBackground(StartPage.Inst.startPage);
        });
    }

    public void LoginButtonClicked()
    {
        // Switches the page to controller index 7 and plays the loading transition with times -1,
        // so it loops.
        startPage.m_YunXing.selectedIndex = 7;
        startPage.m_Loading.m_Loading.Play(-1, 0, () =>
        {
        });
    }

    /// <summary>
    /// Shows registration: page state 2, the wave effect and selectedFemale chosen from
    /// Global.Gender, and the nickname taken from Global.user. It also creates native edit boxes
    /// for the phone and verification code fields, stored on StartPageController.
    /// </summary>
    public static void LoginByServer()
    {
        var startPage = Inst.startPage;
        startPage.m_YunXing.selectedIndex = 2;
        if (Global.Gender == Gender.Male)
        {

            Inst.selectedFemale = false;
            startPage.m_FemaleWaveEffect.visible = false;
            startPage.m_MaleWaveEffect.visible = true;
        }
        else
        {
            Inst.selectedFemale = true;
            startPage.m_FemaleWaveEffect.visible = true;
            startPage.m_MaleWaveEffect.visible = false;
        }
        if (Inst.RoleRoot != null)
        {
            Inst.RoleRoot.SetActive(true);
        }

        //输入昵称
        startPage.m_RegPage.m_NicknameLabel.text = Global.user.nickname;
        StartPageController.phoneEditBox = NativeUiHelper.Create(startPage.m_RegPage.m_ShouJiHaoMa);
        StartPageController.yanzhengmaEditBox = NativeUiHelper.Create(startPage.m_RegPage.m_YanZhengMa);

    }
    /// <summary>
    /// 聚焦原生输入控件，使其直接可以输入
    /// </summary>
    public void FocusNativeEdit(NativeEditBox edit, Color color, List<NativeEditBox> other = null)
    {
        StartCoroutine(focusNativeEdit(edit, color, other));
    }

    /// <summary>
    /// Waits MapPage.NativeEditDelay, recolours the cursor of every box in other, then recolours
    /// and focuses edit. A null edit only recolours the others.
    /// </summary>
    IEnumerator focusNativeEdit(NativeEditBox edit, Color color, List<NativeEditBox> other)
    {
        yield return new WaitForSeconds(MapPage.NativeEditDelay);
        if (other != null)
        {
            foreach (var item in other)
            {
                item.SetCursorDrawableColor(color);
            }
        }
        if (edit != null)
        {
            edit.SetCursorDrawableColor(color);
            edit.SetFocus(true);
        }
      
    }
    /// <summary>
    /// 开始退场动画（动画结束后开始加载地图场景）
    /// </summary>
    public static void StartExitBackground(UI_StartPage startPage)
    {

        // After a 1 s delay the page moves to controller index 4 and MapScene starts loading on
        // top of this scene.
        Inst.DoAction(1, () =>
        {
            startPage.m_YunXing.selectedIndex = 4;
            //退场动画完成，开始加载地图场景

            Global.HideLoading();
            SceneManager.LoadSceneAsync("MapScene",LoadSceneMode.Additive);
            // The start page stays on screen until the map fires "MapFinish". It is then removed
            // from GRoot, KoalaGoApp is unloaded, GameHUD is loaded additively, and both pages are
            // released through Global.RemovePage.
            startPage.m_Map.SetHook("MapFinish",() => 
            {
                GRoot.inst.RemoveChild(startPage);
                Debug.Log("MapFinish");
                SceneManager.UnloadScene("KoalaGoApp");
                SceneManager.LoadSceneAsync("GameHUD", LoadSceneMode.Additive);
                if (startPage != null)
                {
                    Global.RemovePage(startPage);
                }
                if (Inst.loginPage != null)
                {
                    Global.RemovePage(Inst.loginPage);
                }

            });

        });

    }

    /// <summary>
    /// 按时开始运行方法
    /// </summary>
    /// <param name="delay">延迟时间（秒）</param>
    /// <param name="action">运行方法</param>
    public void DoAction(float delay, System.Action action)
    {
        // The coroutine belongs to this MonoBehaviour, so if its GameObject is deactivated or
        // destroyed before the delay ends, action never runs.
        StartCoroutine(DoActionCoroutine(delay, action));
    }

    IEnumerator DoActionCoroutine(float delay, System.Action action)
    {
        yield return new WaitForSeconds(delay);
        action();
    }

    /// <summary>
    /// 按下键盘时候触发
    /// </summary>
    void OnKeyDown(EventContext context)
    {
        Debug.Log("按键：" + context.inputEvent.keyCode.ToString());
        if (context.inputEvent.keyCode == KeyCode.Escape)
        {
            // Global.QuitClear runs before Application.Quit, so its cleanup happens while the app
            // is still running.
            Global.QuitClear();
            Application.Quit();
        }
    }
}
