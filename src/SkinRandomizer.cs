/*
 * Gives a creature one material from a list and stores the chosen index in its networked ZDO, so
 * the choice is restored instead of rerolled.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkinRandomizer : MonoBehaviour
{

	[SerializeField]
	internal Humanoid hum;
	[SerializeField]
	internal List<Material> Materials = new List<Material>();
	[SerializeField]
	internal string ColorFieldName;
	[SerializeField]
	internal string ColorSet;


	internal bool SelectionMade = false;
	private int randomSelect;
	private Material ActiveMat;
	private void OnEnable()
	{
		if (SelectionMade)
			return;
		
		// With no saved choice, the index is drawn from 0 to Materials.Count minus one (0 to 3 for
		// four materials) and written back under ColorFieldName.
		if (hum.m_nview.GetZDO().GetBool(ColorSet)) 
		{
			int savedval = hum.m_nview.GetZDO().GetInt(ColorFieldName);
			ActiveMat = Materials[savedval];
			gameObject.GetComponent<Renderer>().material.CopyPropertiesFromMaterial(ActiveMat);
			SelectionMade = true;
		} else 
		{

			randomSelect = Random.Range(0, Materials.Count);	
			ActiveMat = Materials[randomSelect];
			gameObject.GetComponent<Renderer>().material.CopyPropertiesFromMaterial(ActiveMat);
			hum.m_nview.GetZDO().Set(ColorSet, true);
			hum.m_nview.GetZDO().Set(ColorFieldName, randomSelect);
		}
	}

}
