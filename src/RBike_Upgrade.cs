/*
 * Puts the same helmet, jacket or pants texture on the animated rider and on the ragdoll so both
 * versions look alike. Each call reads .material, which gives that renderer its own material
 * instance.
 */
using UnityEngine;


public class RBike_Upgrade : MonoBehaviour {
	
	// helmet
	public SkinnedMeshRenderer anim_helmet;
	public SkinnedMeshRenderer ragdoll_helmet;
	
	// jacket
	
	public SkinnedMeshRenderer anim_jacket;
	public SkinnedMeshRenderer ragdoll_jacket;
	
	// pant
	
	public SkinnedMeshRenderer anim_pant;
	public SkinnedMeshRenderer ragdoll_pant;
	
	
	// ref : Rclothes,SpinAndChange,Backgkrounds ,
	public void SetHelmetTexture(Texture txtr)
	{
		anim_helmet.material.mainTexture = txtr;
		ragdoll_helmet.material.mainTexture = txtr;
		
	}
	public void SetCharJacketTexture(Texture txtr)
	{
		anim_jacket.material.mainTexture = txtr;
		ragdoll_jacket.material.mainTexture = txtr;
	}
	public void SetCharPantTexture(Texture txtr)
	{
		anim_pant.material.mainTexture = txtr;
		ragdoll_pant.material.mainTexture = txtr;
	}
	
}
