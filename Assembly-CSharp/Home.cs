/*
 * Quits the application when the Escape key, or the Android back button, is pressed.
 */
using System;
using UnityEngine;

[Serializable]
public class Home : MonoBehaviour
{
    public void Start()
    {

	
	
    
    }

	public void Update ()
	{
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
	}
}
