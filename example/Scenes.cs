// The game's scenes, built in code where Unity would load scene files: the objects the scripts
// look up by name, with the fields the inspector would set, and the prefabs. No art.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds each scene's objects in code, naming them as Host.Find and the scripts' GameObject.Find
/// calls expect; Load picks the builder, Hangar for index 0 and Mission for every other index.
/// </summary>
public static class Scenes
{
    // A scene's index is its build index: the hangar is 0, a mission its number.
    static readonly string[] Names = { "hangar", "mission1", null, "mission3", null, "mission5", "mission6" };

    public static void Load(string name)
    {
        int index = System.Array.IndexOf(Names, name);
        // The null check is needed: IndexOf(Names, null) would find the first null slot, index 2,
        // and build a mission that has no scene name.
        if (name == null || index < 0) throw new System.ArgumentException("no scene " + name);
        // The builder maps the index back to a scene: 0 builds the hangar, and any other index n
        // builds Mission(n), so "mission5", at position 5, gives Mission(5). It is set before
        // LoadLevel so that it is in place when the level is loaded.
        Application.levelBuilder = i => { if (i == 0) Hangar(); else Mission(i); };
        Application.LoadLevel(index);
    }

    /// <summary>
    /// The parent is set before localPosition, so x, y and z are relative to the parent when there
    /// is one.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// Returns the object it hid, so creating and hiding fit in one expression, as in messages.Box
    /// = Off(Make("Box", ...)).
    /// </summary>
    static GameObject Off(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// trigger true makes a detection zone, such as a checkpoint or a slot, rather than a solid
    /// box.
    /// </summary>
    static BoxCollider Box(GameObject go, float x, float y, float z, bool trigger = false)
    {
        var box = go.AddComponent<BoxCollider>();
        box.size = new Vector3(x, y, z);
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>
    /// Creates a new object with a UILabel added ahead of the script T and returns T for more
    /// setup.
    /// </summary>
    static T Labelled<T>(string name, GameObject parent = null) where T : Component, new()
    {
        GameObject go = Make(name, parent);
        go.AddComponent<UILabel>();
        return go.AddComponent<T>();
    }

    // One hidden child per weapon word the game saves.
    static GameObject Words(GameObject holder)
    {
        // Each word child starts inactive. Weaponary.ReSet and WeaponDetails.SetVisible later turn
        // on only the child whose name equals the saved or given word.
        foreach (string word in new[] { "AT", "ATbig", "Bomb", "NAR", "AA", "AAbig" }) Off(Make(word, holder));
        return holder;
    }

    /// <summary>
    /// type is the target word, "ground" or "air", the same words TargetType.Type uses.
    /// </summary>
    static void Launcher(GameObject go, GameObject rocket, GameObject model, string type)
    {
        var at = go.AddComponent<AtLaunch>();
        at.RocPref = rocket.transform;
        at.rocLnch = model.transform;
        at.Type = type;
    }

    /// <summary>
    /// The start velocity is speed along the object's current forward. The player gives (0, 0,
    /// 100), while the enemy, turned 180 degrees before this call, gives (0, 0, -100). Both jets
    /// get the player's Controller.
    /// </summary>
    static Engine Jet(GameObject go, Controller controller, float speed)
    {
        var body = go.AddComponent<Rigidbody>();
        body.mass = 3000;
        body.drag = 0.16f;
        body.velocity = go.transform.forward * speed;
        Box(go, 10, 3, 15);
        go.AddComponent<AudioSource>();
        var engine = go.AddComponent<Engine>();
        engine.Controller = controller;
        engine.plane = body;
        engine.engJET = Make("Flame1", go, -1, 0, -8);
        engine.spr1 = engine.engJET.AddComponent<SpriteRenderer>();
        engine.engJET1 = Make("Flame2", go, 1, 0, -8);
        engine.spr2 = engine.engJET1.AddComponent<SpriteRenderer>();
        go.AddComponent<FlightPhys>().ps = Make("Particles", go).AddComponent<ParticleSystem>();
        return engine;
    }

    static void Target(GameObject go, string type, GameObject bang, GameObject wreck)
    {
        var d = go.AddComponent<Destructable>();
        // Set goes through reflection, so Armor is reached even when it is not public.
        Host.Set(d, "Armor", 100f);
        d.BangPref = bang.transform;
        d.DeadPref = wreck.transform;
        // This Type is the word TarSys.Refresh compares when it picks the nearest target.
        go.AddComponent<TargetType>().Type = type;
    }

    /// <summary>
    /// Prefabs come first because later parts hold references to them: the rocket keeps the
    /// explosion, and each target keeps the explosion and the wreck. Then come the world, the HUD,
    /// the player, the cameras and the manager. number chooses mission 1's checkpoints or the
    /// targets and script of the other missions.
    /// </summary>
    static void Mission(int number)
    {
        GameObject model = PlayerLoop.Prefab(Make("RocketModel"));
        GameObject bang = Make("Explosion");
        bang.AddComponent<Light>().intensity = 8;
        bang.AddComponent<LightBang>();
        bang.AddComponent<ExplosionDamage>();
        bang.AddComponent<timer1>().DestTime = 3;
        PlayerLoop.Prefab(bang);
        GameObject wreck = Make("Wreck");
        wreck.AddComponent<Rigidbody>();
        wreck.AddComponent<Light>();
        wreck.AddComponent<VariateLight>();
        wreck.AddComponent<MeshRenderer>();
        wreck.AddComponent<StaemAnimation>();
        wreck.AddComponent<timer1>().DestTime = 10;
        PlayerLoop.Prefab(wreck);
        GameObject rocket = Make("Rocket");
        rocket.AddComponent<Rigidbody>();
        Box(rocket, 0.5f, 0.5f, 2).enabled = false;
        var ar = rocket.AddComponent<AR>();
        ar.bangpref = bang.transform;
        ar.explosionClip = new AudioClip { name = "explosion" };
        PlayerLoop.Prefab(rocket);

        // Centred at y = -10 with a height of 20, the slab's top lies at y = 0, and it spans 200
        // km on x and z.
        GameObject terrain = Make("Terrain", null, 0, -10, 0);
        terrain.layer = 14;
        Box(terrain, 200000, 20, 200000);
        Make("Sound2").AddComponent<AudioSource>();

        var uicam = Make("UICamera").AddComponent<Camera>();
        uicam.orthographic = true;
        var throttle = Make("Throttle").AddComponent<UISlider>();
        throttle.value = 0.5f;
        Labelled<SpCounter>("Speed");
        Make("WeaponLabel").AddComponent<UILabel>();
        GameObject sensor = Make("Sensor");
        sensor.AddComponent<UISprite>();
        var joystick = sensor.AddComponent<SensorJoystick>();
        joystick.uicam = uicam;
        GameObject knob = Make("Knob", sensor);
        knob.AddComponent<UISprite>();
        joystick.joyspr = knob.transform;
        var messages = Make("MessageBox").AddComponent<MessageSys>();
        // The box stays hidden until MessageSys.ShowMessage activates it and writes the key into
        // Text.
        messages.Box = Off(Make("Box", messages.gameObject));
        messages.Text = messages.Box.AddComponent<UILabel>();

        // The aircraft starts 1000 up, facing +z, the direction in which every checkpoint, target
        // and the enemy are placed.
        GameObject ac = Make("AirCraft", null, 0, 1000, 0);
        ac.layer = 17;
        var controller = ac.AddComponent<Controller>();
        controller.uslide = throttle;
        controller.Sensor = sensor;
        controller.maxsens = 40;
        // Set by reflection, only the player's engine gets ThrustVectoring.
        Host.Set(Jet(ac, controller, 100), "ThrustVectoring", true);
        ac.AddComponent<TarSys>();
        var surfaces = ac.AddComponent<SurfaceAnimation>();
        surfaces.Rsur = Make("Rsur", ac, 4, 0, -5).transform;
        surfaces.Lsur = Make("Lsur", ac, -4, 0, -5).transform;
        surfaces.RBsur = Make("RBsur", ac, 2, 0, -7).transform;
        surfaces.LBsur = Make("LBsur", ac, -2, 0, -7).transform;
        surfaces.FLsur = Make("FLsur", ac, -1, 0, 6).transform;
        surfaces.FRsur = Make("FRsur", ac, 1, 0, 6).transform;
        ac.AddComponent<SetCenter>().setter = Make("Center", ac, 0, -0.5f, 0).transform;
        ac.AddComponent<AudioListener>();
        ac.AddComponent<PosDirection>();
        GameObject weapon = Make("Weapon", ac);
        weapon.AddComponent<Weaponary>();
        // Seven pylons at x = (i - 4) * 2, from -6 to 6. Each holds the same six words as Words,
        // so Weaponary.ReSet can show the one saved as "WEP" + i.
        for (int i = 1; i <= 7; i++)
        {
            GameObject pylon = Make("Pylon" + i, weapon, (i - 4) * 2, -2, 0);
            foreach (string word in new[] { "AT", "ATbig", "Bomb" }) Launcher(Make(word, pylon), rocket, model, "ground");
            var nar = Make("NAR", pylon).AddComponent<ARLaunch>();
            nar.RocPref = rocket.transform;
            nar.rocLnch = model.transform;
            foreach (string rack in new[] { "AA", "AAbig" })
            {
                GameObject aa = Make(rack, pylon);
                aa.AddComponent<AALaunch>();
                // An AA rack gets 2 launchers and an AAbig rack 4. Weaponary.Holds counts these
                // children as the missiles left.
                for (int m = 1; m <= (rack == "AA" ? 2 : 4); m++) Launcher(Make(rack + m, aa), rocket, model, "air");
            }
        }

        // The camera starts 10 above and 30 behind the aircraft's start.
        var cam = Make("MainCamera", null, 0, 1010, -30).AddComponent<Camera>();
        cam.gameObject.AddComponent<Camera2>().target = ac.transform;
        var tarTo = Make("TarTo").AddComponent<TarTo>();
        tarTo.cam = cam;
        tarTo.uicam = uicam;
        tarTo.targeter = Make("Marker", tarTo.gameObject);
        tarTo.targeter.AddComponent<UISprite>();
        tarTo.uiTar = Make("Pointer", tarTo.gameObject);
        tarTo.uiTar.AddComponent<UISprite>();
        tarTo.sprite = Make("Sprite", tarTo.gameObject);
        tarTo.dist = Make("Dist", tarTo.gameObject).AddComponent<UILabel>();
        tarTo.namer = Make("Name", tarTo.gameObject).AddComponent<UILabel>();

        GameObject manager = Make("MISSIONManger");
        var mission = manager.AddComponent<MissionManager>();
        mission.fpsmeter = manager.AddComponent<FpsMeter>();
        mission.fpsmeter.MissionNumber = number;
        mission.Stages = new List<GameObject>();
        mission.Win = Make("Win");
        // Win starts hidden, and MissionManager.Update activates it after the last stage is done.
        mission.NowTime = Make("NowTime", mission.Win).AddComponent<UILabel>();
        mission.BestTime = Make("BestTime", mission.Win).AddComponent<UILabel>();
        mission.BestTime.enabled = false;
        mission.Win.AddComponent<SetTimeWin>();
        Off(mission.Win);
        if (number == 1)
        {
            // Four stages, each holding one trigger checkpoint, at z = 2000, 4000, 6000 and 8000
            // and 1000 up. MissionManager moves to the next stage once a stage has no children
            // left.
            for (int i = 1; i <= 4; i++)
            {
                GameObject stage = Make("Stage" + i);
                mission.Stages.Add(stage);
                GameObject checkpoint = Make("Checkpoint" + i, stage, 0, 1000, 2000 * i);
                Box(checkpoint, 200, 200, 20, true);
                checkpoint.AddComponent<AudioSource>();
                checkpoint.AddComponent<MeshRenderer>();
                checkpoint.AddComponent<Helper>();
            }
            var school = manager.AddComponent<Mission1script>();
            school.messys = messages;
            school.misman = mission;
            school.mousrot = Make("MouseCamera", null, 0, 1010, -30).AddComponent<Camera>();
            school.PhysicsSet = Off(Make("PhysicsSet"));
            school.ControlsSet = Off(Make("ControlsSet"));
            // Mission 1 ends here, so it gets no ground targets and no enemy jet.
            return;
        }
        // Three stages: Ground1 and Ground2 each have a stage to themselves, and the enemy jet is
        // the third.
        for (int i = 1; i <= 3; i++) mission.Stages.Add(Make("Stage" + i));
        GameObject ground1 = Make("Ground1", mission.Stages[0], 0, 5, 3000);
        GameObject ground2 = Make("Ground2", mission.Stages[1], 500, 5, 4000);
        foreach (GameObject ground in new[] { ground1, ground2 })
        {
            Box(ground, 20, 10, 20);
            Target(ground, "ground", bang, wreck);
        }
        GameObject enemy = Make("EnemyJet", mission.Stages[2], 0, 1000, 6000);
        // The rotation must come before Jet, which takes its start velocity from this forward.
        enemy.transform.rotation = Quaternion.Euler(0, 180, 0);
        Jet(enemy, controller, 100).Is3d = true;
        var jet = enemy.AddComponent<EnemyJet>();
        jet.fuselage = Make("Fuselage", enemy).transform;
        jet.MG = Off(Make("MG", enemy));
        jet.Fire = Make("Fire", enemy);
        jet.RocPref = rocket.transform;
        jet.RotationSpeed = 1;
        Target(enemy, "air", bang, wreck);
        // Each mission number adds its own script. Mission 3's script is given no MissionManager.
        if (number == 3) manager.AddComponent<Mission3script>();
        if (number == 5) manager.AddComponent<Mission5script>().misman = mission;
        if (number == 6) manager.AddComponent<Mission6script>().misman = mission;
    }

    static void Hangar()
    {
        Make("UICamera").AddComponent<Camera>().orthographic = true;
        GameObject buyWindow = Off(Make("BuyWindow"));
        // Three slots at x = -300, 0 and 300. Slot 2 takes air weapons only, and only slot 3 gets
        // a Buy3 object.
        for (int n = 1; n <= 3; n++)
        {
            GameObject slot = Make("Slot" + n, null, (n - 2) * 300, 0, 0);
            slot.AddComponent<UISprite>();
            slot.AddComponent<UIButton>();
            Box(slot, 100, 100, 10, true);
            var podves = slot.AddComponent<Podves>();
            podves.PodvesNomber = n;
            podves.JustAir = n == 2;
            podves.buyWindow = buyWindow;
            podves.wepons = new List<Transform>();
            podves.WeponHolder = Words(Make("Weapons", slot));
            if (n == 3) podves.buy = Make("Buy3");
        }
        string[] icons = { "AA", "AT", "NAR" };
        for (int i = 0; i < icons.Length; i++)
        {
            // Icons at x = -300, 0 and 300, y = -300. The rigidbody has gravity off, and each
            // trigger box sits on the Hit child, under which lies the weapon word.
            GameObject drag = Make("Drag" + icons[i], null, (i - 1) * 300, -300, 0);
            drag.AddComponent<Rigidbody>().useGravity = false;
            drag.AddComponent<Dragger>();
            GameObject hit = Make("Hit", Make("Icon", drag));
            Box(hit, 50, 50, 10, true);
            Make(icons[i], hit);
        }
        GameObject loadout = Make("WeaponH");
        // Seven pylons of word children, so Weaponary.ReSet reads "WEP1" to "WEP7", one saved word
        // per pylon.
        for (int i = 1; i <= 7; i++) Words(Make("Pylon" + i, loadout));
        loadout.AddComponent<Weaponary>();
        // Here the word children sit directly under the WeaponDetails object, which is what
        // SetVisible scans.
        Words(Make("WeaponDetails")).AddComponent<WeaponDetails>();
        GameObject quality = Make("Quality");
        quality.AddComponent<UIPopupList>();
        quality.AddComponent<QualityChange>();
        Labelled<RangLabel>("Rank");
        Labelled<RatingLabel>("Rating");
        Labelled<RecalcSkill>("Skill").SkillName = "Speed";

        var reward = Make("Reward").AddComponent<RewardVideoBlock>();
        reward.Condition = Off(Make("Condition", reward.gameObject));
        reward.FailVideo = Off(Make("FailVideo", reward.gameObject));
        reward.VideoOK = Off(Make("VideoOK", reward.gameObject));
        reward.WaitForVideo = Off(Make("WaitForVideo", reward.gameObject));
        var mission2 = Make("Mission2").AddComponent<HangarMission>();
        // The entry is named Mission2, so HangarMission saves and reads the key
        // "Mission2Unblocked", and the lock child stays active until then.
        mission2.Lock = Make("Mission2Lock", mission2.gameObject);
        Make("Missions").AddComponent<MissionHolder>().Missions = new List<GameObject> { Make("Mission1"), mission2.gameObject };

        Make("Panel").AddComponent<EnableDisable>();
        // C# evaluates the assignment's left side first, so Menu already exists when
        // GameObject.Find looks it up as MenuItems' parent.
        Make("Menu").AddComponent<SetChildOn>().a = Off(Make("MenuItems", GameObject.Find("Menu")));
        GameObject fade = Make("FadePanel");
        fade.AddComponent<UIPanel>().alpha = 0;
        fade.AddComponent<SetAlphaSlow>();
        Labelled<SetLabelToAll>("Title").font = Make("Font").AddComponent<UIFont>();
        GameObject radio = Make("Radio");
        radio.AddComponent<AudioSource>();
        radio.AddComponent<RadioRandomPos>();
    }
}
