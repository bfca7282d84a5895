using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene as the engine would load it: the objects that the scripts look up by name, with the inspector
/// values that they read. The real levels are engine scenes and art; two demo levels fill the level slots in turn.
/// </summary>
public static class Scene
{
    public static void Build()
    {
        Engine.ClearScene();
        Application.scenes = new List<string> { "Main" };
        Application.loadedLevel = 0;

        var master = new GameObject("_masterController");
        master.AddComponent<AudioSource>();
        var ms = master.AddComponent<MasterScript>();
        ms.topMenu = true;
        ms.totalLevels = 12;
        ms.footstepsound = Clip("footstep"); ms.landsound = Clip("land"); ms.teddysound = Clip("teddy");
        ms.teddydeliversound = Clip("teddydeliver"); ms.keysound = Clip("key"); ms.diesound = Clip("die");
        ms.chargesound = Clip("charge"); ms.arrowsound = Clip("arrow");
        ms.fadeImage = Ui<Image>("Fade", master);
        ms.topMenuObj = Panel("TopMenu", true);
        ms.levelSelectObj = Panel("LevelSelect", false);
        ms.aboutObj = Panel("About", false);
        ms.optionsObj = Panel("Options", false);
        ms.clearDataObj = Panel("ClearData", false);
        ms.reviewControlsObj = Panel("ReviewControls", false);
        ms.helpObj = Panel("Help", false);
        ms.helpControls = Panel("HelpControls", false);
        ms.progressText = Ui<Text>("Progress", ms.levelSelectObj);
        ms.helpText = Ui<Text>("HelpText", ms.helpObj);
        GameObject o = ms.optionsObj;
        ms.red_R = Ui<Slider>("red_R", o); ms.red_G = Ui<Slider>("red_G", o); ms.red_B = Ui<Slider>("red_B", o);
        ms.green_R = Ui<Slider>("green_R", o); ms.green_G = Ui<Slider>("green_G", o); ms.green_B = Ui<Slider>("green_B", o);
        ms.redImage = Ui<Image>("redImage", o); ms.greenImage = Ui<Image>("greenImage", o);
        ms.volumeSlider = Ui<Slider>("volumeSlider", o); ms.mouseSlider = Ui<Slider>("mouseSlider", o); ms.gamepadSlider = Ui<Slider>("gamepadSlider", o);
        ms.toggleX = Ui<Toggle>("toggleX", o); ms.toggleY = Ui<Toggle>("toggleY", o);
        ms.toggleQ1 = Ui<Toggle>("toggleQ1", o); ms.toggleQ2 = Ui<Toggle>("toggleQ2", o); ms.toggleQ3 = Ui<Toggle>("toggleQ3", o);
        ms.toggleQ4 = Ui<Toggle>("toggleQ4", o); ms.toggleQ5 = Ui<Toggle>("toggleQ5", o);

        var menuItem = Thing("MenuItem", null, Vector3.zero, new Vector3(2, 2, 2), 11);
        var item = menuItem.AddComponent<MenuItemScript>();
        item.boxMat = new Material { name = "box" };
        item.boxMatDone = new Material { name = "boxDone" };
        foreach (string n in new[] { "TextA", "TextB", "TextC", "TextBB", "TextCC", "TextBBB", "TextCCC" })
            Thing(n, menuItem, Vector3.zero).AddComponent<TextMesh>();
        Thing("TeddyMesh", menuItem, Vector3.zero);
        ms.menuPrefab = Engine.Prefab(menuItem);

        var cam = new GameObject("Main Camera");
        cam.AddComponent<Camera>();
        cam.AddComponent<AudioSource>();
        cam.AddComponent<CamScript>().levelCenter = new Vector3(0, 0.5f, 0);

        var particles = new GameObject("KeyParticles");
        particles.AddComponent<ParticleEmitter>();
        particles.AddComponent<ParticleScript>();
        Engine.Prefab(particles);
        GameObject one = Engine.Prefab(Level("Level1", true, particles)), two = Engine.Prefab(Level("Level2", false, particles));
        var lm = new GameObject("LevelManager").AddComponent<LevelManagerScript>();
        lm.level1 = lm.level3 = lm.level5 = lm.level7 = lm.level9 = lm.level11 = lm.level13 = lm.level15 = one;
        lm.level2 = lm.level4 = lm.level6 = lm.level8 = lm.level10 = lm.level12 = lm.level14 = two;

        // The 3D play button, on the carousel's axis above the boxes, so that it is in view whichever box faces the
        // camera and no box covers it on screen.
        var play = Thing("PlayButton", null, new Vector3(0, 10, 0), new Vector3(3, 3, 3), 12);
        play.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
        play.AddComponent<PlayButtonScript>();
        Thing("PlayText", play, new Vector3(0, 10, -1));
        Thing("PlayArrow", play, new Vector3(0, 10, -1));
    }

    /// <summary>
    /// A cube-like level whose four side faces, 12 wide, are walked all round at y 0.5 over edges 9 high: the front
    /// face (z -6) holds the start, a pit with a kill floor to its left and the key; the right face (x 6) the charger,
    /// a ledge of the top face (y 5) that a jump reaches, with a kill floor where a fall from it goes, and the
    /// forcefield; the back face (z 6) the exit and the teddy; the left face (x -6) the fryer.
    /// </summary>
    static GameObject Level(string name, bool locked, GameObject particles)
    {
        var level = new GameObject(name);
        Thing("Ground", level, new Vector3(0, -3.5f, 1), new Vector3(14, 6, 12), 8);
        Thing("Ground", level, new Vector3(1.75f, -3.5f, -6), new Vector3(10.5f, 6, 2), 8);
        Thing("Ground", level, new Vector3(-6, -3.5f, -6), new Vector3(2, 6, 2), 8);
        Thing("KillFloor", level, new Vector3(-4.25f, -3, -6), new Vector3(3, 1, 2), 9);
        Thing("KillFloor", level, new Vector3(7.5f, 5, 0), new Vector3(1, 2, 14), 9);
        Edge(level, "A", new Vector3(-6, 0.5f, -6), 9); Edge(level, "B", new Vector3(6, 0.5f, -6), 9);
        Edge(level, "C", new Vector3(6, 0.5f, 6), 9); Edge(level, "D", new Vector3(-6, 0.5f, 6), 9);
        Edge(level, "F", new Vector3(6, 5, -1), 4);
        Thing("CamTarget", level, new Vector3(0, 1, 0)).AddComponent<CamTargetScript>();
        Thing("CamTarget", level, new Vector3(0, 3, 0)).AddComponent<CamTargetScript>();

        var player = Thing("Player", level, new Vector3(-1.5f, 0.45f, -6));
        var ps = player.AddComponent<PlayerScript>();
        ps.planarPos = -6;
        ps.blackTex = new Texture2D(1, 1);
        var holder = Thing("PlayerModelHolder", player, player.transform.position);
        holder.GetComponent<Renderer>().enabled = false;
        var model = Thing("PlayerModel", holder, player.transform.position);
        model.AddComponent<Animation>();
        Thing("Cube.001", model, player.transform.position);
        Thing("PlayerKey", model, player.transform.position);
        Thing("Teddy", model, player.transform.position);

        Thing("Key", level, new Vector3(1.5f, 0.5f, -6)).AddComponent<KeyScript>().particlePrefab = particles;

        var exit = Thing("Exit", level, new Vector3(1, 0.5f, 6));
        exit.AddComponent<Animation>();
        var es = exit.AddComponent<ExitScript>();
        es.locked = locked;
        es.exitAxis = new Vector3(0, 0, 1);
        Thing("DoorLock", exit, exit.transform.position);
        Thing("DoorLockPlane", exit, exit.transform.position);
        Thing("DoorTeddy", exit, exit.transform.position);
        Thing("TeddyPickup", level, new Vector3(-2, 0.5f, 6)).AddComponent<TeddyScript>();

        var chargers = Thing("ChargerGroup", level, new Vector3(6, 0.5f, -3));
        Thing("Charger", chargers, chargers.transform.position).AddComponent<ChargerScript>().theCharge = "GREEN";
        Thing("Cylinder", chargers, chargers.transform.position);
        new GameObject("Particle System").AddComponent<ParticleAnimator>().transform.parent = chargers.transform;

        Thing("Forcefield", level, new Vector3(6, 1.5f, 1), new Vector3(2, 4, 0.3f), 8).AddComponent<ForcefieldScript>().fieldCharge = "GREEN";
        var fryer = Thing("Fryer", level, new Vector3(-6, 0.5f, 0), new Vector3(2, 2, 0.6f), 9);
        fryer.AddComponent<FryerScript>().charge = "GREEN";
        Thing("FryerGrill", fryer, fryer.transform.position);
        Thing("FryerGrill", fryer, fryer.transform.position + new Vector3(0, 0.5f, 0));
        Thing("Tumbler", level, new Vector3(0, 8, 0)).AddComponent<TrailturnScript>();
        return level;
    }

    static void Edge(GameObject level, string type, Vector3 middle, float size)
    {
        var edge = Thing("Edge" + type, level, middle).AddComponent<EdgeScript>();
        edge.edgeType = type;
        edge.edgeSize = size;
    }

    /// <summary>An object with a renderer, under parent, with a box collider on layer when a size is given.</summary>
    static GameObject Thing(string name, GameObject parent, Vector3 position, Vector3? size = null, int layer = 0)
    {
        var g = new GameObject(name);
        g.transform.parent = parent?.transform;
        g.transform.position = position;
        g.AddComponent<Renderer>();
        g.layer = layer;
        if (size != null) g.AddComponent<BoxCollider>().size = size.Value;
        return g;
    }

    static GameObject Panel(string name, bool shown)
    {
        var g = new GameObject(name);
        g.SetActive(shown);
        return g;
    }

    static T Ui<T>(string name, GameObject parent) where T : Component, new()
    {
        var g = new GameObject(name);
        g.transform.parent = parent.transform;
        return g.AddComponent<T>();
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };
}
