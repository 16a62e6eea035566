using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class boostTime : MonoBehaviour {

    public Slider slider;

    void Update()
    {

        // A new coroutine starts every frame, so several of them overlap and each resets the
        // slider to 1.
        StartCoroutine(BoostSliderValue(5));


    }

    IEnumerator BoostSliderValue(float seconds)
    {
        float animationtime = 0f;
        slider.value = 1f;

        while (animationtime < seconds)
        {
            animationtime += Time.deltaTime;
            // For example, with 5 seconds, an elapsed time of 2.5 gives 0.5, so the slider is at
            // 0.5.
            float lerpValue = animationtime / seconds;
            slider.value = Mathf.Lerp(1f, 0f, lerpValue);
            yield return null;
        }
    }
}
