/*
 * Holds two Image references, tick and thisImg, assigned in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;

public class dailyBonusObj_BM : MonoBehaviour
{
	public Image tick;
	public Image thisImg;
}
