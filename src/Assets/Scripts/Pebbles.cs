/*
 * Keeps a house's pebble count as a string, mirrors it on this object's text mesh, and carries a
 * burned flag that nothing resets.
 */
using UnityEngine;
using System.Collections;

public class Pebbles : MonoBehaviour {

	string pebbles = "0";
	bool burned = false;

	//the count shows on this object's text
	public void setPebbles(string count)
	{
		pebbles = count;
		GetComponent<tk2dTextMesh> ().text = count;
		GetComponent<tk2dTextMesh> ().Commit ();
	}

	public string getPebbles()
	{
		return pebbles;
	}

	public void setBurned()
	{
		burned = true;
	}

	public bool getBurned()
	{
		return burned;
	}
}//class
