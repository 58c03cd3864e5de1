// Stand-in for the game's Localize component.
using UnityEngine;

public class Localize : MonoBehaviour
{
	private void Awake()
	{
	}
}
