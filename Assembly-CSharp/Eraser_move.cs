/*
 * Each frame moves this object straight up or down so it sits 15 units below the target's y,
 * keeping its x and z unchanged.
 */
using System;
using UnityEngine;

[Serializable]
public class Eraser_move : MonoBehaviour
{
    public GameObject target;
    private GameObject[] Erasers;

	public void Start ()
	{
		
	}
	

	public void Update ()
	{
        if (target)
        {
            Vector3 moOff = new Vector3(0, target.transform.position.y - (this.transform.position.y + 15), 0);
            this.transform.Translate(moOff, Space.World);
        }
	}
}
