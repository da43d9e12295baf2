/*
 * Component holding a gun's stats (speed, zoom, recoil, range, reload speed, accuracy, damage,
 * clip size) plus lock state, price and a fired-bullet counter; it contains no logic.
 */
using UnityEngine;

public class Gun : MonoBehaviour {


	#region Properties

	[HideInInspector]
	public GunType Type
	{
		get;set;
	}

	public string GunName
	{
		get;set;
	}

	public float Speed
	{
		get;set;
	}

	public float MaxZoom
	{
		get;set;
	}

	public float RecoileStabilty
	{
		get;set;
	}

	public float Range
	{
		get;set;
	}

	public float ReloadSpeed
	{
		get;set;
	}

	public float Accuracy
	{
		get;set;
	}

	public float Damage
	{
		get;set;
	}

	public int ClipSize
	{
		get;set;
	}


	public bool IsLocked
	{
		get;set;
	}

	public int NumberOfBulletsFired
	{
		get;set;
	}

	public int Price
	{
		get;set;
	}

	#endregion

}
