/*
 * A component holding three inspector-set flags: PC, BLUE and LEGENDARY.
 */
using UnityEngine;

public class MetaConfig : MonoBehaviour
{
    public bool PC;
    public bool BLUE;
    public bool LEGENDARY;
}
