using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class boostTime : MonoBehaviour {

    public Slider slider;

    void OnEnable()
    {

        // Starts once each time the boost display is shown, so the slider drains over the boost.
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
