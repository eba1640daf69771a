/*
 * Drives the in-game HUD. Init looks up the role icon, oxygen bar, depth and gold texts, set-up
 * button and shield icons under Parent, and exposes most of them through read-only properties.
 * Bind wires the set-up button to the set-up window, and every open turns game input on and
 * restores normal time.
 */
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

public class GameWindow : WindowComponent
{
    GameContext game;
    private Image mRoleImage;
    private Slider mOxygenBarSlider;
    private Text mOxygenBarValueText;
    private List<UnityEngine.GameObject> mShieldBar;
    private Text mDepthValueText;
    private Text mGoldValueText;
    private Button mSetUpButton;

    #region 属性
    public Image RoleImage
    {
        get { return mRoleImage; }
    }
    public Slider OxygenBarSlider 
    {
        get { return mOxygenBarSlider; } 
    }
    public Text OxygenBarValueText 
    { 
        get { return mOxygenBarValueText; } 
    }
    public List<UnityEngine.GameObject> ShieldBar 
    { 
        get { return mShieldBar; } 
    }
    public Text DepthValueText 
    { 
        get { return mDepthValueText; } 
    }
    public Text GoldValueText 
    { 
        get { return mGoldValueText; } 
    }

    #endregion

    public GameWindow()
    {
        // The game context is read at construction, before MenuManager assigns Parent and calls
        // Init.
        game = Contexts.sharedInstance.game;
    }

    public override void Init()
    {
        mRoleImage = Parent.transform.Find(GameWindowConfig.ROLE_ICON).GetComponent<Image>();
        mOxygenBarSlider = Parent.transform.Find(GameWindowConfig.OXYGEN_BAR).GetComponent<Slider>();
        mOxygenBarValueText = Parent.transform.Find(GameWindowConfig.OXYGEN_BAR_VALUE).GetComponent<Text>();
        mDepthValueText = Parent.transform.Find(GameWindowConfig.DEPTH_VALUE).GetComponent<Text>();
        mGoldValueText = Parent.transform.Find(GameWindowConfig.GOLD_VALUE).GetComponent<Text>();
        mSetUpButton = Parent.transform.Find(GameWindowConfig.SET_UP_BUTTON).GetComponent<Button>();

        UnityEngine.Transform shieldBar = Parent.transform.Find(GameWindowConfig.SHIELD_BAR);
        // Enumerating a Transform yields its direct children, so the list holds one GameObject per
        // child of the shield bar, in hierarchy order.
        mShieldBar = shieldBar.Cast<UnityEngine.Transform>().Select(shield => shield.gameObject).ToList();
    }

    public override void Bind()
    {
        mSetUpButton.onClick.AddListener(OpenSetUpWindow);
    }

    public override void Refresh()
    {
    }

    public override void OnPreOpenWindow()
    {
        // MenuManager calls this both on first open and when a full window above this one closes,
        // so input and a time scale of 1 come back on every return to the HUD.
        game.isInput = true;
        UnityEngine.Time.timeScale = 1;
    }

    private void OpenSetUpWindow()
    {
        MenuManager.Instance.Open("SetUpWindow");
    }
}
