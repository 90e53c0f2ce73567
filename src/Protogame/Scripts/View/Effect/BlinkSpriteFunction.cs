/*
 * Blinks a UISprite by flipping its alpha between 1 and 0 each time interval seconds of frame time
 * pass.
 */
using UnityEngine;

namespace GameKit
{
    [RequireComponent(typeof(UISprite))]
	public class BlinkSpriteFunction : MonoBehaviour {
        public UISprite sprite;
        public float interval = 0.4f;
        private float tmpInterval;
        private bool isShow = true;
		void Awake(){
            if (sprite == null) sprite = GetComponent<UISprite>();
            // The sprite counts as shown only at an alpha of exactly 1, so a partly transparent
            // sprite starts hidden.
            isShow = sprite.color.a == 1;
		}
		public void Toggle(){
			isShow = !isShow;
            var color = sprite.color;
            color.a = isShow ? 1 : 0;
            sprite.color = color;
		}
		// Update is called once per frame
		void Update () {
            tmpInterval += Time.deltaTime;
            if (tmpInterval >= interval)
            {
                Toggle();
                tmpInterval = 0;
            }
		}
	}
}
