// Stand-in for the game's Humanoid.
using UnityEngine;

public class Humanoid : MonoBehaviour
{
	public ZNetView m_nview;
}
