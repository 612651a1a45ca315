/*
 * Destroys any object tagged Trap or BgWall that enters this object's trigger collider, and leaves
 * every other object alone.
 */
using System;
using UnityEngine;

[Serializable]
public class Eraser : MonoBehaviour
{

	public void Start ()
	{
	
	}
	
	
	public void Update ()
	{
	
	}


    public virtual void OnTriggerEnter(Collider enterCollider)
    {
        
        if (enterCollider.gameObject.tag == "Trap" || enterCollider.gameObject.tag == "BgWall")
        {
            Destroy(enterCollider.gameObject);
        }
    }

}
