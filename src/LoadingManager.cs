/*
 * Loads the scene named in UICONTROLLER.currentScene, or "PlanetsView" when that is null, in the
 * background. Meanwhile it shows a countdown of LoadingWait seconds and a bar that steps through
 * fixed fill amounts. Update lets the loaded scene take over once LoadingWait has passed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class LoadingManager : MonoBehaviour { 

	string levelName; 

	AsyncOperation async;

	float elapsedTime; 
	float loadTimeStamp; 
	float timeLeft; 

	public Text myCounterText; 
	public GameObject myVRText; 

	// Loading bar image 
	public Image Bar;

	//Delay bar should take to load (in sceonds)
	public float LoadingWait;
	 

	bool startCounter; 


	void Start () { 

		if(UICONTROLLER.currentScene == null)
            UICONTROLLER.currentScene = "PlanetsView";

        levelName = UICONTROLLER.currentScene;
		
		startCounter = false;
		elapsedTime = 0; 

		StartLoading(); 
		StartCoroutine(waiting());
	} 
	void Update () { 

		if(startCounter){
			elapsedTime += Time.deltaTime;

			timeLeft = loadTimeStamp - elapsedTime;

			myCounterText.text = timeLeft.ToString("F0"); 
		}

		if(elapsedTime >= loadTimeStamp){ 

			Bar.fillAmount = 0.95f; 
			ActivateScene(); 

		} 
	} 

	public void StartLoading(){ 
		StartCoroutine("load"); 
		TimerCountdown(); 

	} 
	void TimerCountdown() { 

		loadTimeStamp = LoadingWait; 
		startCounter = true; 
	} 

	IEnumerator load(){ 
		async = SceneManager.LoadSceneAsync(levelName); 
		// Holding activation stops the new scene from replacing this one as soon as it has loaded;
		// ActivateScene releases it.
		async.allowSceneActivation = false; 

		yield return async; 
	}

	public void ActivateScene(){ 
		// If the wait ends before loading is done, the switch happens when loading completes.
		async.allowSceneActivation = true; 
	}

	IEnumerator waiting(){ 

		Bar.fillAmount = 0.2f; 
		yield return new WaitForSeconds(0.5f);
		Bar.fillAmount = 0.6f; 
		yield return new WaitForSeconds(1);
		Bar.fillAmount = 0.8f; 
	}

}
