/*
 * An empty MonoBehaviour: adding it to an object gives no behaviour.
 */
using UnityEngine;

public class CoinManager : MonoBehaviour
{
}
