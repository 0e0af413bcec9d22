/*
 * Shows the garage choice: only the chosen bike object, and the rider wearing the chosen helmet,
 * jacket and pant textures.
 */
using UnityEngine;

public class BikeUpgrade_Menu : MonoBehaviour
{
	// 1-based choices
	public int current_bikeMenu = 1;
	public int current_jacketMenu = 1;
	public int current_helmetMenu = 1;
	public int current_pantMenu = 1;

	public GameObject[] bikes;
	public RBike_Upgrade rider;
	public Texture[] helmets;
	public Texture[] jackets;
	public Texture[] pants;

	public void UpdateBike()
	{
		// Only the chosen garage bike stays visible.
		for (int i = 0; i < bikes.Length; i++)
		{
			// A choice of 3 shows bikes[2]. A bike choice outside 1..bikes.Length hides every
			// bike, while an out-of-range texture choice throws.
			bikes[i].SetActive(i == current_bikeMenu - 1);
		}
		rider.SetHelmetTexture(helmets[current_helmetMenu - 1]);
		rider.SetCharJacketTexture(jackets[current_jacketMenu - 1]);
		rider.SetCharPantTexture(pants[current_pantMenu - 1]);
	}
}
