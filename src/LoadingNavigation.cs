/*
 * On wake this loads saved game data, then loads the scene named by the game manager's loadScene
 * asynchronously, showing the loading sprite while that load runs.
 */
using UnityEngine;
using System.Collections;

public class LoadingNavigation : MonoBehaviour {

	string loadScene;
	public GameObject loadingSprite;
	
	void Awake(){
		GameManager.Instance.LoadData();
	}
	
	// Use this for initialization
	void Start () {
		loadScene = GameManager.Instance.loadScene;
		StartCoroutine(LoadLevelWithProgress());
		
	}
	

	IEnumerator LoadLevelWithProgress(){
			
        AsyncOperation async = Application.LoadLevelAsync(loadScene);
	
        while (!async.isDone)
        {
			NGUITools.SetActive(loadingSprite, true);
            yield return async;
        }
	}
	
	
	
}
