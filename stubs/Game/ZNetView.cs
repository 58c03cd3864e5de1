// Stand-in for the game's ZNetView, which ties a networked object to its ZDO.
using UnityEngine;

public class ZNetView : MonoBehaviour
{
	/// <summary>The saved ZDO of a creature loaded again, for the next ZNetView to wake; else it gets a new one.</summary>
	public static ZDO m_loadedZDO;
	private ZDO m_zdo;

	private void Awake()
	{
		m_zdo = m_loadedZDO ?? new ZDO();
		m_loadedZDO = null;
	}

	public ZDO GetZDO() => m_zdo;
}
