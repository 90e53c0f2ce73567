/*
 * Plays a sound on the configured layer each time the required UISlider moves at least threshold
 * away from its value at the last sound, so a drag gives ticks rather than a sound every frame.
 * Prepared gates this.
 */
using System; 
using UnityEngine; 

[RequireComponent(typeof(UISlider))]
public class SliderSoundFunction : MonoBehaviour
{
    [SerializeField]
    private string SoundName= "se_slider"; 
    [SerializeField] 
    private AudioLayerType layerType= AudioLayerType.SE; 

    [SerializeField]
    private float threshold= 0.05f; 
    private float sliderValue; 

    UISlider _slider; 
    UISlider slider{
        get{ return _slider ?? (_slider= this.gameObject.GetComponent<UISlider>()); }
    }

    bool _prepared = false;
    public bool Prepared
    {
        // Either assignment resets the reference value, so changes made while unprepared make no
        // sound when the component is re-enabled.
        set{ 
            sliderValue = slider.value;
            _prepared = value;
        }
        get{ return _prepared; }
    }

    private void Start(){
        sliderValue= slider.value; 
        Prepared = true; 
    }

    private void Update()
    {
        if(!Prepared){ return;}
        float v = Math.Abs(slider.value- sliderValue); 
        // With threshold 0.05, a move from 0.30 to 0.36 plays once, and 0.36 becomes the new
        // reference.
        if(threshold <= v)
        {
            AudioManager.Play(layerType, SoundName); 
            sliderValue= slider.value; 
        }
    }
}
