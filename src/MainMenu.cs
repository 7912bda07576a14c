using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Scene names must match the build settings exactly, or loading fails.
	/// </summary>
	public void LaunchMap1(){
		SceneManager.LoadScene ("map1");
	}
	public void LaunchMap2(){
		SceneManager.LoadScene ("map2");
	}
	public void LaunchCredits(){
		SceneManager.LoadScene ("Credits");
	}
	public void LaunchMainMenu(){
		SceneManager.LoadScene ("MenuInicial");
	}
	public void ExitGame(){
		Application.Quit ();
	}
}
