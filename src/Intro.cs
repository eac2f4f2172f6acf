/*
 * Restores the global singleton from the save slot if it exists, otherwise saves its current state
 * there, then starts the coroutine that loads Home.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class Intro : MonoBehaviour {


	private string SaveSlot ;

	// Use this for initialization
	void Start () {
		 SaveSlot = MyGlobals.SaveSlot;	 

		 if( ES2.Exists (SaveSlot)){
		  	Debug.Log("La Sauvegarde existe ");

		  	 ES2.Load <GlobalsSingelton>(SaveSlot, GlobalsSingelton.Instance);			 	 
		}
		else
		{

		  	 Debug.Log("La Sauvegarde N'existe pas ! ");
			 ES2.Save(GlobalsSingelton.Instance,SaveSlot);			 	 

		}





		// Started by name, so this string must match the coroutine method name.
		StartCoroutine("loadscene");
	}
	
	IEnumerator loadscene()
	{
		 
		yield return new WaitForSeconds(3f);

		Application.targetFrameRate = 40 ;
		Debug.Log("Fin intro");
		SceneManager.LoadScene("Home");
	}
}
