// The host that plays Unity's part: the scenes the game loads by name, with the objects, components and
// inspector values its scripts expect. Prefabs are blank placeholder objects kept under an inactive
// "Prefabs" holder (assets are not part of a running scene); art is blank materials.
using System;
using System.Collections.Generic;
using BitBenderGames;
using cn.sharesdk.unity3d;
using DG.Tweening;
using DynamicFogAndMist;
using FairyGUI;
using GoMap;
using Opencoding.Console;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Scenes
{
    /// <summary>The root objects the scenes created (the host looks for panels and tappable objects under them).</summary>
    public static readonly List<GameObject> Roots = new List<GameObject>();

    /// <summary>StartPage.IsDevVersion of the build.</summary>
    public static bool DevVersion = true;

    public static void Register()
    {
        SceneManager.RegisterScene("KoalaGoApp", BuildStart);
        SceneManager.RegisterScene("MapScene", BuildMap);
        SceneManager.RegisterScene("GameHUD", BuildHud);
        SceneManager.RegisterScene("ARScene", BuildAR);
    }

    static GameObject Obj(string name, GameObject parent = null, params Type[] types)
    {
        var go = new GameObject(name, types);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        else Roots.Add(go);
        return go;
    }

    static T Add<T>(GameObject go, Action<T> set = null) where T : Component
    {
        var c = go.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    static Material Mat(string name) => new Material(Shader.Find("Standard")) { name = name };

    static GameObject Prefabs(GameObject parent)
    {
        var holder = Obj("Prefabs", parent);
        holder.SetActive(false);
        return holder;
    }

    /// <summary>A role figure: its Animator's "write" state ends after 2 s and then runs WriteFinish.</summary>
    static GameObject Role(string name, GameObject parent, bool active = true)
    {
        var go = Obj(name, parent);
        var animator = Add<Animator>(go);
        animator.AddBehaviour("write", new WriteFinish());
        animator.SetStateLength("write", 2f);
        go.SetActive(active);
        return go;
    }

    /// <summary>The start scene: StartPage and what it is handed in the inspector.</summary>
    static void BuildStart()
    {
        // Not tagged MainCamera: the map scene, loaded over this one, brings the main camera its scripts look up.
        var camera = Obj("Main Camera");
        Add<Camera>(camera);
        Add<DoNotDestroy>(Obj("EventSystem"));

        // The role figure shown while a new player picks a gender; StartPage switches it on there.
        var roleRoot = Obj("RoleRoot");
        Add<GenderShow>(roleRoot, g => { g.Male = Role("Male", roleRoot); g.Female = Role("Female", roleRoot, false); });
        roleRoot.SetActive(false);

        var console = Add<DebugConsole>(Obj("DebugConsole"));
        var native = Add<NativeUiHelper>(Obj("NativeInputHelper"));
        var share = Obj("SharePage");
        var ssdk = Add<ShareSDK>(share);
        var sharePage = Add<SharePage>(share, s => s.ssdk = ssdk);

        Add<StartPage>(Obj("StartPage"), s =>
        {
            s.IsDevVersion = DevVersion;
            s.needDebugLog = DevVersion;
            s.useTestServer = false;
            s.EditorUser = new WeChatUser();
            s.RoleRoot = roleRoot;
            s.DebugConsole = console;
            s.NativeInputHelper = native;
            s.sdk = sharePage;
            s.desiredAccuracy = 50;
            s.updateDistance = 0.1f;
            s.StepPerSecondForRunning = 5;
            s.StepPerSecondForWalking = 1.667f;
        });

        // The loading panel over the start; it goes at its "StartFinish" hook.
        var loading = Obj("Loading");
        var panel = Add<UIPanel>(loading, p => { p.packageName = "KoalaGoAppGUI"; p.componentName = "DefaultPage"; });
        var stageCamera = Add<StageCamera>(Obj("Stage Camera"));
        Add<LoadingController>(loading, l => { l.UiPanel = panel; l.StageCamera = stageCamera; });
    }

    /// <summary>The map: GO Map with its location manager and the points' prefabs, the avatar and the camera rig.</summary>
    static void BuildMap()
    {
        var map = Obj("Map");
        var locationManager = Add<LocationManager>(map, l => { l.desiredAccuracy = 50; l.updateDistance = 0.1f; });
        var goMap = Add<GOMap>(map, g => g.locationManager = locationManager);
        Add<HideController>(map);
        Add<RotatingSign>(Obj("Sign", map));
        var prefabs = Prefabs(map);

        // A point: its data and floors, and the tip panel one level below an anchor (the anchor is raised
        // with the floors).
        var place = Obj("Place", prefabs);
        Add<PlaceTipData>(place);
        Add<RoleTouchFloor>(place);
        Add<UIPanel>(Obj("Tip", Obj("TipAnchor", place)), p => { p.packageName = "KoalaGoAppGUI"; p.componentName = "MapTipButton"; });

        // A floor: a collider to tap, the face that shows the owner's avatar (no material yet) and its body.
        GameObject Floor(string name)
        {
            var floor = Obj(name, prefabs);
            Add<BoxCollider>(floor);
            Add<MeshRenderer>(Obj("Face", floor));
            Add<MeshRenderer>(Obj("Body", floor), r => r.sharedMaterial = Mat(name));
            return floor;
        }
        var redpack = Floor("RedpackFloor");
        redpack.tag = "boot";   // what the avatar's range reacts to
        var model = Obj("Model", redpack);
        Add<MeshRenderer>(model, r => r.sharedMaterial = Mat("RedBag"));
        Add<RedBagModelTrigger>(model);
        Add<DOTweenAnimation>(model, a => { a.autoPlay = false; a.endValueV3 = new Vector3(0, 2, 0); });
        var store = Floor("StoreFloor");
        var msg = Floor("MsgFloor");

        var canvas = Add<Canvas>(Obj("Canvas"));
        Add<GOKoalaGo>(map, k =>
        {
            k.goMap = goMap;
            k.prefab = place;
            k.RedpackPrefab = redpack;
            k.StorePrefab = store;
            k.MsgPrefab = msg;
            k.SourceMat = Mat("AvatarSource");
            k.redMat = Mat("Red");
            k.blackMat = Mat("Black");
            k.uiCanvas = canvas;
        });

        // The player's avatar: follows the location; its figure shows the player's gender.
        var avatar = Obj("Avatar");
        var figure = Obj("Figure", avatar);
        Add<GenderShow>(figure, g =>
        {
            g.Male = Role("Male", figure);
            g.Female = Role("Female", figure, false);
            g.WritePrefab = Obj("WriteProp", prefabs);
        });
        Add<BoxCollider>(figure);
        // The avatar's reach (a trigger): a red packet floor coming inside it replays its model's animation.
        var range = Obj("Range", figure);
        Add<BoxCollider>(range, b => { b.isTrigger = true; b.size = new Vector3(200, 200, 200); });
        Add<RangeTrigger>(range);
        Add<MeasureObjectSize>(figure);
        Add<QuickTapTest>(figure);
        Add<MoveAvatar>(avatar, m => { m.locationManager = locationManager; m.avatarFigure = figure; });
        Add<HideController>(avatar);

        // UI points that follow the avatar on screen.
        Add<TipTracePoint>(Obj("TracePoint", canvas.gameObject, typeof(RectTransform)), t => t.target = figure.transform);
        Add<TipTracePointX>(Obj("TracePointX", canvas.gameObject, typeof(RectTransform)), t => t.target = figure.transform);

        // The camera rig over the avatar (it moves with the player): a drag of the map moves the rig (and with it the simulated GPS); the camera orbits it.
        var rig = Obj("MapCameraRig", avatar);
        var touch = Add<TouchInputController>(rig);
        var bounds = Add<BoxCollider>(map, b => b.size = new Vector3(20000, 1, 20000));
        Add<DragEventControll>(rig, d => { d.m_Touch = touch; d.m_LocationMag = locationManager; d.m_BoxCollider = bounds; });
        Add<HideController>(rig);
        var camera = Obj("Main Camera", rig);
        camera.tag = "MainCamera";
        Add<Camera>(camera);
        Add<DynamicFog>(camera);
        Add<TwoXOrbitGesture>(camera, o => o.target = rig.transform);

        Add<TimeController>(Obj("TimeController"));
    }

    /// <summary>The HUD scene: MapPage (the map HUD and the AR entry) with its AR prefab, and the role models.</summary>
    static void BuildHud()
    {
        var page = Obj("MapPage");
        var prefabs = Prefabs(page);
        var ar = Obj("ARBehaviour", prefabs);
        Add<MapPage>(page, p => p.ARPrefab = ar);
        Add<RoleModelRef>(Obj("RoleModels"), r => r.Roles = new[] { Role("MaleRole", prefabs), Role("FemaleRole", prefabs) });
    }

    /// <summary>The AR view: its camera, the koala, the eggs and the danmaku.</summary>
    static void BuildAR()
    {
        var camera = Add<Camera>(Obj("ARCamera"));
        var koala = Obj("Koala");
        koala.tag = "boot";
        Add<Animator>(koala);
        Add<BoxCollider>(koala);
        Add<ModelTouch>(koala, m => m.KoalaCamera = camera);

        // Eggs: the picked one plays "Move"; when it leaves that state (after 1 s) BrokenEgg cracks it.
        var eggs = Obj("Eggs");
        GameObject Egg(string name)
        {
            var egg = Obj(name, eggs);
            var animator = Add<Animator>(egg);
            animator.AddBehaviour("Move", new BrokenEgg());
            animator.SetStateLength("Move", 1f);
            Add<SkinnedMeshRenderer>(Obj("Shell", egg), r => r.sharedMaterial = Mat("Egg"));
            return egg;
        }
        GameObject mid = Egg("EggMid"), left = Egg("EggLeft"), right = Egg("EggRight");
        var fx = Obj("OpenFx", eggs);
        fx.SetActive(false);
        Add<JiDanClickController>(eggs, j =>
        {
            j.AnimatorMid = mid.GetComponent<Animator>();
            j.AnimatorLeft = left.GetComponent<Animator>();
            j.AnimatorRight = right.GetComponent<Animator>();
            j.OpenFx = fx;
            j.Objs = new List<GameObject> { mid, left, right };
            j.MaterialBroken = Mat("EggBroken");
        });

        Add<Danmaku>(Obj("Danmaku"));
        Add<ScreenShot>(Obj("ScreenShot"));
    }
}
