// Stand-in for the game's MonsterAI.
using System.Collections.Generic;
using UnityEngine;

public class MonsterAI : MonoBehaviour
{
	public List<ItemDrop> m_consumeItems = new List<ItemDrop>();
	public float m_consumeRange;
}
