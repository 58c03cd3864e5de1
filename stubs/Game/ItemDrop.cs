// Stand-in for the game's ItemDrop.
using UnityEngine;

public class ItemDrop : MonoBehaviour
{
}
