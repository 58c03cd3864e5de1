// Stand-in for the game's Piece, for its Requirement.
using UnityEngine;

public class Piece : MonoBehaviour
{
	public class Requirement
	{
		public ItemDrop m_resItem;
		public int m_amount;
		public int m_amountPerLevel;
		public bool m_recover;
	}
}
