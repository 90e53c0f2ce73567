/*
 * Passes SoundName, which defaults to se_button, to AudioManager.PlaySE on each OnClick.
 */
using UnityEngine;

// 点击时播放音效
public class PlayAudio : MonoBehaviour
{
    [SerializeField]
    private string SoundName = "se_button";

    private void OnClick()
    {
        AudioManager.PlaySE(SoundName);
    }
}
