// Stand-in for the game's CraftingStation.
using UnityEngine;

public class CraftingStation : MonoBehaviour
{
}
