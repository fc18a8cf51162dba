/*
 * Stores an integer ID on a game object; the ID stays -1 until SetID assigns one.
 */
using UnityEngine;

[System.Serializable]
public class ObjectID : MonoBehaviour 
{
	public int ID = -1;

	public void SetID (int id)
	{
		ID = id;
	}

	public int GetID()
	{
		return ID;
	}
}
