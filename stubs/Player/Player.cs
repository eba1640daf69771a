// Stand-in for the Unity player: builds each scene's objects (what a .unity file would hold) when the scene
// loads, runs frames of 1/60 s and passes on the user's input, one command a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The game's host: Start loads MainScene, Execute carries out one command.
/// </summary>
public class Player
{
    public const float FRAME = 1f / 60f;

    private static Player sCurrent;
    private readonly string mSave;
    private readonly int? mSeed;
    private readonly List<ReferenceCollectorData> mConfigs = new List<ReferenceCollectorData>();
    private Vector3 mMouse = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);

    public Player(string save, int? seed)
    {
        mSave = Path.GetFullPath(save);
        mSeed = seed;
    }

    /// <summary>
    /// Starts a new world: the save folder, the config assets, then MainScene.
    /// </summary>
    public void Start()
    {
        if (sCurrent == null)
        {
            SceneManager.sceneLoaded += (scene, mode) => sCurrent.Build(scene.name);
        }
        sCurrent = this;
        Host.Reset();
        Contexts.sharedInstance = new Contexts();
        Directory.CreateDirectory(mSave);
        Application.persistentDataPath = mSave;
        Application.dataPath = FindAssets();
        CreateConfigs();
        SceneManager.LoadScene("MainScene");
        Host.RunFrame(0);
    }

    /// <summary>
    /// Carries out one command and gives what it prints; a wrong command gives one line that names it
    /// and what was wrong.
    /// </summary>
    public string Execute(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return "";
        }
        try
        {
            return Run(words);
        }
        catch (Exception e)
        {
            return words[0] + ": " + (e is IndexOutOfRangeException ? "missing argument" : e.Message);
        }
    }

    private string Run(string[] words)
    {
        switch (words[0])
        {
            case "frames":
                Frames(int.Parse(words[1]));
                return "";
            case "click":
                return Click(words[1]);
            case "slide":
                At(words[1]).GetComponent<Slider>().value = Number(words[2]);
                return "";
            case "scroll":
                At(words[1]).GetComponent<ScrollRect>().horizontalNormalizedPosition = Number(words[2]);
                return "";
            case "touch":
            case "drag":
                mMouse = new Vector3(Number(words[1]), Number(words[2]), 0);
                Host.SetMouse(true, mMouse);
                return "";
            case "release":
                Host.SetMouse(false, mMouse);
                return "";
            case "hit":
                Hit(Live(words[1]), Live(words[2]), Number(words[3]));
                return "";
            case "enter":
                // In Unity the physics engine raises OnTriggerEnter2D when the colliders overlap.
                // Here it is sent by command to both objects, each given the other's Collider2D,
                // whatever their positions.
                Live(words[1]).SendMessage("OnTriggerEnter2D", Live(words[2]).GetComponent<Collider2D>());
                Live(words[2]).SendMessage("OnTriggerEnter2D", Live(words[1]).GetComponent<Collider2D>());
                return "";
            case "place":
                Live(words[1]).transform.position = new Vector3(Number(words[2]), Number(words[3]), 0);
                return "";
            case "show":
                return Show(words.Length > 1 ? words[1] : null);
            default:
                return "unknown command: " + words[0];
        }
    }

    public void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            // Each frame advances by exactly FRAME (1/60 s), unlike the Unity player, whose frame
            // time varies from frame to frame.
            Host.RunFrame(FRAME);
        }
    }

    /// <summary>
    /// The object at a path of names from a scene root, e.g. Canvas/GT_Prefab_UI_MainWindow/SelectionButton;
    /// null when there is none.
    /// </summary>
    public GameObject Find(string path)
    {
        string[] names = path.Split('/', 2);
        GameObject root = Host.Roots().FirstOrDefault(go => go.name == names[0]);
        if (root == null || names.Length == 1)
        {
            return root;
        }
        Transform found = root.transform.Find(names[1]);
        return found == null ? null : found.gameObject;
    }

    public GameObject ById(string id)
    {
        return UnityEngine.Object.FindById(int.Parse(id)) as GameObject;
    }

    private GameObject Live(string id)
    {
        return ById(id) ?? throw new ArgumentException("no object #" + id);
    }

    private GameObject At(string path)
    {
        return Find(path) ?? throw new ArgumentException("no object at " + path);
    }

    private static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    private string Click(string path)
    {
        Host.SetMouse(true, mMouse);
        Host.RunFrame(FRAME);
        Host.SetMouse(false, mMouse);
        GameObject target = Find(path);
        Button button = target == null ? null : target.GetComponent<Button>();
        if (button == null || !target.activeInHierarchy || !button.interactable)
        {
            return "not clickable: " + path;
        }
        // In Unity, onClick fires through the EventSystem only when the pointer presses and
        // releases over the button. Here it is invoked directly when the object exists, is active
        // in the hierarchy and is interactable, wherever mMouse lies.
        button.onClick.Invoke();
        return "";
    }

    private static void Hit(GameObject a, GameObject b, float normalY)
    {
        // In Unity the physics engine raises OnCollisionEnter2D on contact. Here it is sent by
        // command to both objects, each with one contact point whose normal is mirrored. For
        // example, normalY 1 gives a the normal (0, 1) and b the normal (0, -1).
        a.SendMessage("OnCollisionEnter2D", new Collision2D(b, b.GetComponent<Collider2D>(), new[] { new ContactPoint2D(new Vector2(0, normalY)) }));
        b.SendMessage("OnCollisionEnter2D", new Collision2D(a, a.GetComponent<Collider2D>(), new[] { new ContactPoint2D(new Vector2(0, -normalY)) }));
    }

    private string Show(string path)
    {
        StringBuilder text = new StringBuilder();
        IEnumerable<GameObject> roots = path == null ? Host.Roots() : new[] { Find(path) };
        foreach (GameObject root in roots.Where(go => go != null))
        {
            Show(root.transform, 0, text);
        }
        return text.ToString().TrimEnd();
    }

    private static void Show(Transform node, int depth, StringBuilder text)
    {
        GameObject go = node.gameObject;
        Vector3 p = node.position;
        text.Append(new string(' ', depth * 2)).Append(go.name).Append(" #").Append(go.GetInstanceID())
            .Append(go.activeSelf ? " active" : " inactive")
            .Append(string.Format(CultureInfo.InvariantCulture, " ({0:0.##}, {1:0.##})", p.x, p.y));
        Text label = go.GetComponent<Text>();
        Image image = go.GetComponent<Image>();
        Button button = go.GetComponent<Button>();
        Slider slider = go.GetComponent<Slider>();
        if (label != null)
        {
            text.Append(" text=\"").Append(label.text).Append('"');
        }
        if (image != null)
        {
            text.Append(" sprite=").Append(image.sprite == null ? "none" : image.sprite.name)
                .Append(string.Format(CultureInfo.InvariantCulture, " alpha={0:0.##}", image.color.a));
        }
        if (button != null)
        {
            text.Append(button.interactable ? " button" : " button(disabled)");
        }
        if (slider != null)
        {
            text.Append(" slider=").Append(slider.value.ToString(CultureInfo.InvariantCulture));
        }
        foreach (AudioSource source in go.mComponents.OfType<AudioSource>())
        {
            text.Append(" audio=").Append(source.clip == null ? "none" : source.clip.name)
                .Append(string.Format(CultureInfo.InvariantCulture, " volume={0:0.##}", source.volume))
                .Append(source.isPlaying ? " playing" : " stopped");
        }
        text.AppendLine();
        foreach (Transform child in node)
        {
            Show(child, depth + 1, text);
        }
    }

    private static string FindAssets()
    {
        for (DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
        {
            if (Directory.Exists(Path.Combine(dir.FullName, "Assets", "AddressableResources")))
            {
                return Path.Combine(dir.FullName, "Assets");
            }
        }
        throw new DirectoryNotFoundException("Assets/AddressableResources");
    }

    /// <summary>
    /// The config assets under the keys the DALs read, each named by its Numbering; null serializable
    /// fields are filled as Unity's deserializer does.
    /// </summary>
    private void CreateConfigs()
    {
        mConfigs.Clear();
        Add<BrickDataConfig>("BrickData");
        Add<PlacementDataConfig>("PlacementData");
        Add<DroneDataConfig>("DroneData");
        Add<RoleDataConfig>("RoleData");
        Add<TalentDataConfig>("TalentData");
        Add<LocalDataConfig>("LocalData");
        Add<LocalRoleDataConfig>("LocalRoleData");
    }

    private void Add<T>(string key) where T : DataConfig
    {
        T config = ScriptableObject.CreateInstance<T>();
        config.name = key;
        config.Numbering = key;
        foreach (FieldInfo field in typeof(T).GetFields().Where(f => f.GetValue(config) == null && f.FieldType != typeof(string)))
        {
            field.SetValue(config, Activator.CreateInstance(field.FieldType));
        }
        mConfigs.Add(new ReferenceCollectorData { key = key, gameObject = config });
    }

    /// <summary>
    /// Builds a scene's objects in the order a .unity file would hold them.
    /// </summary>
    private void Build(string scene)
    {
        GameObject camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        Camera view = camera.AddComponent<Camera>();
        view.orthographic = true;
        // Frames the play area that the game's bounds check keeps (x -1.2 to 6.2 between the walls,
        // y -18 to 1).
        view.orthographicSize = 9.6f;
        camera.transform.position = new Vector3(2.5f, -8.5f, -10);

        GameObject canvas = new GameObject("Canvas");
        canvas.AddComponent<RectTransform>().sizeDelta = new Vector2(Screen.width, Screen.height);
        canvas.AddComponent<MenuManager>();

        GameObject sound = new GameObject("SoundController");
        SoundController controller = sound.AddComponent<SoundController>();
        controller.EfxSource = sound.AddComponent<AudioSource>();
        controller.MusicSource = sound.AddComponent<AudioSource>();

        GameObject references = new GameObject("ReferenceCollector");
        references.SetActive(false);
        ReferenceCollector collector = references.AddComponent<ReferenceCollector>();
        collector.data = new List<ReferenceCollectorData>(mConfigs);
        collector.OnAfterDeserialize();
        references.SetActive(true);

        if (scene == "MainScene")
        {
            new GameObject("AdsInitializer").AddComponent<AdsInitializer>();
            new GameObject("MainManager").AddComponent<MainManager>();
        }
        else if (scene == "GameScene")
        {
            GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
            manager.useSeed = mSeed.HasValue;
            manager.randomSeed = mSeed ?? manager.randomSeed;
        }
    }
}
