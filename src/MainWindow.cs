/*
 * Main menu window with a start-game image that fades in and out without end, a button that opens
 * the selection window and a button that clears saved local data.
 */
using DAL;
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class MainWindow : WindowComponent
{
    GameContext game;
    private Image mStartGameImage;
    private Button mSelectionButton;
    private Button mClearDataButton;
    /// <summary>
    /// Flipped before each fade, so its starting value of true makes the first fade go to alpha 0.
    /// </summary>
    private bool transparency = true;
    private SaveDataConfigDAL saveDataConfigDAL;

    public MainWindow()
    {
        game = Contexts.sharedInstance.game;
        saveDataConfigDAL = new SaveDataConfigDAL();
    }

    public override void Init()
    {
        mStartGameImage = Parent.transform.Find(MainWindowConfig.START_GAME).GetComponent<Image>();
        mSelectionButton = Parent.transform.Find(MainWindowConfig.SELECTION_BUTTON).GetComponent<Button>();
        mClearDataButton = Parent.transform.Find(MainWindowConfig.CLEAR_DATA_BUTTON).GetComponent<Button>();
    }

    public override void Bind()
    {
        mSelectionButton.onClick.AddListener(OpenSelectionWindow);
        mClearDataButton.onClick.AddListener(OnClearData);
    }

    public override void Refresh()
    {
        // The running fade chain is killed first, so reopening this window keeps a single chain.
        mStartGameImage.DOKill();
        BreathingLight();
    }
    private void OpenSelectionWindow()
    {
        MenuManager.Instance.Open("SelectionWindow");
    }

    private void BreathingLight() {
        
        transparency = !transparency;
        // Convert.ToInt32 turns the flag into 1 or 0, so each 2-second fade alternates between
        // opaque and transparent, and OnComplete starts the next fade.
        mStartGameImage.DOFade(Convert.ToInt32(transparency), 2).OnComplete(BreathingLight);
    }
    private void OnClearData() {
        saveDataConfigDAL.ClearLocalData();
    }
}
