/*
 * Exposes a readable and writable link to a CapsUnityLuaBehav instance.
 */
using UnityEngine;

public interface ICapsUnityLuaBehavNeighbour
{
	CapsUnityLuaBehav Major{get;set;}
}
