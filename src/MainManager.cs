/*
 * Opens the main menu window on Start, builds an Entitas system list holding only the audio
 * system, and each frame executes it and then plays the mouse-click sound through AudioBLL.
 */
using Entitas;
using UnityEngine;

public class MainManager : MonoBehaviour
{
    public Systems systems;
    private BLL.AudioBLL audioBLL;

    private void Start()
    {
        MenuManager.Instance.Open("MainWindow");
        audioBLL = new BLL.AudioBLL();

        var contexts = Contexts.sharedInstance;
        systems = CreateSystems(contexts);
        systems.Initialize();
    }

    private void Update()
    {
        systems.Execute();
        audioBLL.MouseClickAudio();
    }

    private Systems CreateSystems(Contexts contexts)
    {
        var systems = new Systems();
        systems.Add(new AudioSystem(contexts));
        return systems;
    }
}
