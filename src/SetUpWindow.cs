/*
 * Settings window that pauses play while open. Init finds the sliders, labels and buttons under
 * Parent by configured paths, Bind hooks their events, and Refresh copies the saved LocalFormat
 * into the sliders. Opening turns game input off and sets timeScale to 0; closing restores both.
 * Each slider change writes one field back to local storage by reading the whole format, changing
 * it and saving it again.
 */
using DAL;
using UnityEngine;
using UnityEngine.UI;

public class SetUpWindow : WindowComponent
{
	private GameContext game;

    private Slider mVolumeOfSoundSlider;
    private Text mVolumeOfSoundValue;

    private Slider mSoundEffectsSlider;
    private Text mSoundEffectsValue;

    private Slider mVibrationSlider;

    private Button mContinueGameButton;
    private Button mBackToTheMenuButton;

    private ReadDataConfigDAL readDataConfigDAL;
    private SaveDataConfigDAL saveDataConfigDAL;

    /// <summary>
    /// Truncates the slider value, e.g. 2.6 gives 2.
    /// </summary>
    public int Vibration
    {
        get
        {
            return (int)mVibrationSlider.value;
        }
    }

    public SetUpWindow()
	{
		game = Contexts.sharedInstance.game;

        readDataConfigDAL = new ReadDataConfigDAL();
        saveDataConfigDAL = new SaveDataConfigDAL();
    }

	public override void Init()
	{
		mVolumeOfSoundSlider = Parent.transform.Find(SetUpWindowConfig.VOLUME_OF_SOUND).GetComponent<Slider>();
		mVolumeOfSoundValue = Parent.transform.Find(SetUpWindowConfig.VOLUME_OF_VALUE).GetComponent<Text>();

        mSoundEffectsSlider = Parent.transform.Find(SetUpWindowConfig.SOUND_EFFECTS_SLIDER).GetComponent<Slider>();
		mSoundEffectsValue = Parent.transform.Find(SetUpWindowConfig.SOUND_EFFECTS_VALUE).GetComponent<Text>();

        mVibrationSlider = Parent.transform.Find(SetUpWindowConfig.VIBRATION_SLIDER).GetComponent<Slider>();

        mContinueGameButton = Parent.transform.Find(SetUpWindowConfig.CONTINUE_GAME_BUTTON).GetComponent<Button>();
        mBackToTheMenuButton = Parent.transform.Find(SetUpWindowConfig.BACK_TO_THE_MENU_BUTTON).GetComponent<Button>();
    }

    public override void Bind()
	{
        mContinueGameButton.onClick.AddListener(CloseWindow);
        mBackToTheMenuButton.onClick.AddListener(ReturnToHomePage);

        mVolumeOfSoundSlider.onValueChanged.AddListener(SetVolumeOfSound);
        mSoundEffectsSlider.onValueChanged.AddListener(SetSoundEffects);
        mVibrationSlider.onValueChanged.AddListener(SetVibration);
    }

	public override void Refresh()
	{
        ReadSetUp();
    }

    public override void OnPreOpenWindow()
    {
        game.isInput = false;
        Time.timeScale = 0;
    }

    public override void OnPostCloseWindow()
    {
        game.isInput = true;
        Time.timeScale = 1;
    }

    /// <summary>
    /// 读取本地存储的设置
    /// </summary>
    private void ReadSetUp()
    {
        LocalFormat format = readDataConfigDAL.GetLocalData();

        // Unity fires onValueChanged when a slider's value changes, so if Bind has run this also
        // updates the labels, applies the volumes and re-saves the values.
        mVolumeOfSoundSlider.value = format.MusicVolume;
        mSoundEffectsSlider.value = format.SoundVolume;

        mVibrationSlider.value = format.Vibration;
    }

    /// <summary>
    /// 设置音量大小
    /// </summary>
    /// <param name="value"></param>
    private void SetVolumeOfSound(float value)
    {
        mVolumeOfSoundValue.text = value.ToString();

        // The slider value is divided by ten, so a slider at 7 sets the music volume to 0.7.
        SoundController.Instance.MusicSource.volume = value / 10;

        // The format is read fresh each time so fields changed elsewhere, such as the sound
        // volume, are kept when it is saved.
        LocalFormat format = readDataConfigDAL.GetLocalData();
        format.MusicVolume = value;

        saveDataConfigDAL.SetLocalData(format);
    }

    /// <summary>
    /// 设置音效
    /// </summary>
    /// <param name="value"></param>
    private void SetSoundEffects(float value)
    {
        mSoundEffectsValue.text = value.ToString();

        // Same scaling as music: 4 on the slider gives an effects volume of 0.4.
        SoundController.Instance.EfxSource.volume = value / 10;

        LocalFormat format = readDataConfigDAL.GetLocalData();
        format.SoundVolume = value;

        saveDataConfigDAL.SetLocalData(format);
    }

    /// <summary>
    /// 设置震动
    /// </summary>
    private void SetVibration(float value)
    {
        LocalFormat format = readDataConfigDAL.GetLocalData();
        // Stored as an integer, truncating the same way as the Vibration property.
        format.Vibration = (int)value;

        saveDataConfigDAL.SetLocalData(format);
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    private void CloseWindow()
    {
        MenuManager.Instance.Close("SetUpWindow");
    }

    /// <summary>
    /// 回到主界面
    /// </summary>
    private void ReturnToHomePage()
    {
        this.CleanupEntity();

        // The window is not closed on the way out, so its pause ends here.
        Time.timeScale = 1;
        AssetManager.Instance.LoadScene("MainScene");
    }

    /// <summary>
    /// 清除场景内的Entity
    /// </summary>
    private void CleanupEntity()
    {
        GameManager gameManager = GameManager.Instance;

        // Disabling the manager stops its per-frame callbacks, and deactivating the reactive
        // systems stops their collectors, before the entities are destroyed, so the mass removal
        // is not collected as new work.
        gameManager.enabled = false;
        gameManager.systems.DeactivateReactiveSystems();

        game.ClearComponentPools();
        game.DestroyAllEntities();
        game.Reset();
    }
}
