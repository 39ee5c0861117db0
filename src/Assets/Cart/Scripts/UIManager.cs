using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour {

    
    public UIBatchEntry[] UIBatchEntries;
        

    // Use this for initialization
    void Start () {
        
    }
    
    // Update is called once per frame
    void Update () {

        UpdateAllBatches();
    }
    
    /// <summary>
    /// This is called every frame. Each entry compares its flags with the previous frame's values,
    /// so the triggers fire only on a change.
    /// </summary>
    public void UpdateAllBatches () {

        foreach (var entry in UIBatchEntries)
        {
            entry.UpdateShowingAndHiding();
        };
    }
}
