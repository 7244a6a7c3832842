/*
 * Main menu button handlers that load the GamePlay scene, open this app's Google Play page or a
 * social page, or quit.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour
{
	
	public void OnView ()
	{
		Application.LoadLevel ("GamePlay");
	}
	
	public void OnRateUs ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=" + Application.identifier);
	}
	
	public void OnLikeUs ()
	{
		Application.OpenURL ("https://studio.example/social");
	}
	
	public void OnExit ()
	{
		Debug.Log ("Quiting");
		Application.Quit ();
	}

}
