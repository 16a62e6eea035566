/*
 * Shows a loading image and loads the named scene in the background, copying load progress into a
 * slider once per frame until the load finishes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class ClickToLoadAsyc : MonoBehaviour {
    public Slider loadingBar;
    public GameObject LoadingImage;

    private AsyncOperation async;

    public void ClickAsync(string Level){
        LoadingImage.SetActive(true);
        StartCoroutine(LoadLevelwithBar(Level));
    } 

    IEnumerator LoadLevelwithBar(string Level){
        // The operation is kept so the loop can poll it.
        async = SceneManager.LoadSceneAsync(Level);

        while(!async.isDone){
            loadingBar.value = async.progress;
            yield return null;
            }
        }
}
