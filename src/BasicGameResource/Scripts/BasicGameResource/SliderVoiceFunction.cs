/*
 * Uses the same tick-on-change scheme through PlaySE with a 0.2 threshold. This class never sets
 * Prepared itself, so it stays silent until other code sets Prepared to true.
 */
using System; 
using UnityEngine; 

[RequireComponent(typeof(UISlider))]
public class SliderVoiceFunction : MonoBehaviour
{
    [SerializeField]
    private string SoundName; 

    [SerializeField]
    private float threshold = 0.2f; 
    private float sliderValue; 

    UISlider _slider; 
    UISlider slider{
        get{ return _slider ?? (_slider= this.gameObject.GetComponent<UISlider>()); }
    }

    bool _prepared = false;
    public bool Prepared
    {
        set{ 
            // Syncing here makes the first comparison start from the slider's current position.
            sliderValue = slider.value;
            _prepared = value;
        }
        get{ return _prepared; }
    }

    private void Update()
    {
        if(!Prepared){ return;}

        float v = Math.Abs(slider.value - sliderValue); 
        if(threshold <= v)
        {
            AudioManager.PlaySE(SoundName, false);
            sliderValue= slider.value;
        }
    }
}
