using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;
using System;
using Newtonsoft.Json;

/// <summary>
/// Serializable so Unity can store it, with its saves and config, in GlobalSave's inspector field.
/// </summary>
[Serializable]
public class SaveFolder
{
    public int selectedSlot;

    public SaveStruct[] saves;

    public Config config;
}









public class GlobalSave : MonoBehaviour
{
    public SaveFolder s;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
