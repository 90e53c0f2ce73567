/*
 * Makes a UILabel blink by swapping its text between a saved copy and empty on each tick of a
 * CallBackPerInterval that it adds in Awake. Awake saves the text and blanks the label. Blinking
 * starts only when StartAnimating sets the interval and turns the timer on. StopAnimating pauses
 * it in whatever state was last shown.
 */
using UnityEngine;
using GameKit;

namespace GameKit
{
    [RequireComponent(typeof(UILabel))]
	public class BlinkLabelFunction : MonoBehaviour {

        private CallBackPerInterval callbackPerInterval;
        public UILabel label;
        public string text;
		void Awake(){
            if (label == null){
                label = GetComponent<UILabel>();
            }
            text = label.text;
            label.text = string.Empty;
            callbackPerInterval = this.gameObject.AddComponent<CallBackPerInterval> ();
            callbackPerInterval.Callback = doPerInterval;
        }
		// Use this for initialization
		void Start () {
			
		}

		// Update is called once per frame
		void Update () {
		}
		public void doPerInterval(){
			if (string.IsNullOrEmpty (label.text)) {
                label.text = text;
			}else{
                label.text = string.Empty;
			}
		}

        public void StartAnimating(float interval)
        {
            callbackPerInterval.Interval = interval;
            callbackPerInterval.Doing = true;
        }

        public void StopAnimating()
        {
            callbackPerInterval.Doing = false;
        }
	}
}
