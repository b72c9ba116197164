/*
 * Loads the selected track scene asynchronously on press down, hiding the go and back buttons and
 * showing a loading bar that the coroutine updates once per frame until loading ends.
 */
using UnityEngine;
using System.Collections;

public class LevelLoader : MonoBehaviour
{

    public UISlider loadBar;
    public GameObject goButton;
    public GameObject backButton;
    public GameObject loadingBarObj;
    private float prog;

    void OnPress(bool isPressed)
    {
        if(isPressed)
        {
            StartCoroutine(LoadLevelWithProgress(GameStats.selectedTrack));
            goButton.SetActive(false);
            backButton.SetActive(false);
            loadingBarObj.SetActive(true);
        }
    }
    
    IEnumerator LoadLevelWithProgress(int levelToLoad)
    {
        AsyncOperation async = Application.LoadLevelAsync(levelToLoad);
        
        while (!async.isDone)
        {
            prog = async.progress * 100;
            Debug.Log(prog);
            // Progress is scaled to percent and back, so the slider receives a value from 0 to 1.
            loadBar.sliderValue = prog / 100;
            yield return 0;
        }
    }
}
