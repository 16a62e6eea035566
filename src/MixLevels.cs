using UnityEngine;
using UnityEngine.Audio;

public class MixLevels : MonoBehaviour {
    //as the mixer name suggests its the master mixer
    public AudioMixer masterMixer;

   /// <summary>
   /// Slider callbacks store the level and apply it to the mixer at once.
   /// </summary>
   public void SetSfxLvl(float sfxLvl){
        PlayerPrefs.SetFloat("sfxvol",sfxLvl);
        masterMixer.SetFloat("sfxVol", sfxLvl);
        }

    public void SetMusicLvl (float musicLvl){
        PlayerPrefs.SetFloat("Musicvol",musicLvl);
        masterMixer.SetFloat("MusicVol",musicLvl);
        }
}
