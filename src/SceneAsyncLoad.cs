/*
 * Loads the scene at sceneIndex in the background on Start and mirrors its progress on the slider
 * every frame until loading is done.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class SceneAsyncLoad : MonoBehaviour
{
	public int sceneIndex;
	public Slider SliderProgress;
    // Start is called before the first frame update
    void Start()
    {
		StartCoroutine("LoadAsync");
    }
    IEnumerator LoadAsync()
	{
		AsyncOperation operation = SceneManager.LoadSceneAsync(sceneIndex);

		while (!operation.isDone)
		{
			// Unity reports progress up to 0.9 before scene activation, so 0.45 shows as 0.5.
			float progress = Mathf.Clamp01(operation.progress / 0.9f);
			SliderProgress.value = progress;
			yield return null;
		}

	}
}
