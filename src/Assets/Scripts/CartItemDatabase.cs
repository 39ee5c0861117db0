/*
 * Inspector-wired component that groups the cart item category assets (boots, wheels, carts,
 * rockets, wings, fuel, ramp, plus a default) next to a link to the older Database component and a
 * string-to-int category dictionary.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CartItemDatabase : MonoBehaviour
{
    public IDictionary<string, int> categoriesDictionary;
    public Database oldDatabase;
    public bool InitializeDatabase;
    [Header("Categories")]
    public CartItemCategorySctiptableObject bootsCategory;
    public CartItemCategorySctiptableObject wheelsCategory;
    public CartItemCategorySctiptableObject cartsCategory;
    public CartItemCategorySctiptableObject rocketsCategory;
    public CartItemCategorySctiptableObject wingsCategory;
    public CartItemCategorySctiptableObject fuelCategory;
    public CartItemCategorySctiptableObject rampCategory;
    public CartItemCategorySctiptableObject defaultCategory;
    // Start is called before the first frame update
    void Start()
    {
            
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// ContextMenu lists this as Reload in the component's inspector menu, so it can be run from
    /// the editor.
    /// </summary>
    [ContextMenu("Reload")]
    public void GetDataFromOldDatabase()
    {

    }
}
