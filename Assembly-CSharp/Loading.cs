/*
 * Waits one second and then loads the scene named in WhereIsGoing, or a scene passed to LoadLevel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



[Serializable]
public class Loading : MonoBehaviour
{
    public string WhereIsGoing;

    public Loading()
    {
        // Main is the default, but a value serialized in the inspector replaces it.
        this.WhereIsGoing = "Main";
    }
    public IEnumerator Start()
    {
        
        yield return new WaitForSeconds( 1 );
		
		
        // An empty or null target skips the load, so the object stays in the current scene.
        if(!string.IsNullOrEmpty(this.WhereIsGoing)){
            UnityEngine.SceneManagement.SceneManager.LoadScene(this.WhereIsGoing);
        }
    }

	public void Update ()
	{

	}

    // TargetScene Load
    public IEnumerator LoadLevel(String Where)
    {
        // This only runs when started as a coroutine, and it loads the scene after a one second
        // wait.
        this.WhereIsGoing = Where;
        yield return new WaitForSeconds( 1 );
        UnityEngine.SceneManagement.SceneManager.LoadScene(this.WhereIsGoing);


    }

    
}
