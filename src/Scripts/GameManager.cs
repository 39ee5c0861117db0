/*
 * Holds the scene's shared component references behind a static instance set in Awake, and
 * forwards pause changes to PhysicsPauseSystem.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
    public static GameManager instance;
    public bool paused;
    bool deltaPause;
    public CartBehav cartBehav;
    public Save save;
    public StuntManager stuntManager;
    public Shop shop;
    public SwappingGroundCentral swappingGroundCentral;
    public EventMenuManager eventMenuManager;
    public LocalizationText localizationText;
    public ButtonRotationManager buttonRotationManager;
    public BarParentScript barParentScript;
    public UIManager uiManager;

    void Awake()
    {
        instance = this;
        ManagePause();
    }
    void Update()
    {
        ManagePause();
    }
    public void ManagePause()
    {
        if (paused && !deltaPause)
        {
            Pausing();
        }
        if (!paused && deltaPause)
        {
            Unpausing();
        }
        // Keeping the last seen value means Pausing or Unpausing runs only on the frame when
        // paused changes, not every frame.
        deltaPause = paused;
    }
    public void Pausing()
    {
        PhysicsPauseSystem.instance.Pausing();
    }
    public void Unpausing()
    {
        PhysicsPauseSystem.instance.Unpausing();
    }
}
