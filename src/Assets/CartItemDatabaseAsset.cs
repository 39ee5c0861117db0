/*
 * Holds a designer-edited array of CartElement definitions as a project asset.
 */
using UnityEngine;

[CreateAssetMenu(fileName="Cart Item Database")]
public class CartItemDatabaseAsset : ScriptableObject {


	public CartElement[] cartElementArray;
}
