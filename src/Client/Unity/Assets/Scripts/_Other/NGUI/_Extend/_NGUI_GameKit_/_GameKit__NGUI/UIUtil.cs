/*
 * Helpers that set a label's text or an object's active state, and return false without doing
 * anything when the target is null.
 */
using UnityEngine;

namespace GameKit
{
    /// <summary>
    /// Lua 侧不直接暴露方法扩展高级方法
    /// </summary>
    public static class UIUtil
    {
        public static bool TrySetText(UILabel label, string text)
        {
            if (label == null)
            {
                return false;
            }

            label.text = text;
            return true;
        }

        /// <summary>
        /// The number is formatted with plain int.ToString before the label is set.
        /// </summary>
        public static bool TrySetText(UILabel label, int number)
        {
            return TrySetText(label, number.ToString());
        }

        public static bool TrySetActive(GameObject gameObject, bool isActive)
        {
            if (gameObject == null)
            {
                return false;
            }

            gameObject.SetActive(isActive);
            return true;
        }

        /// <summary>
        /// Sets the whole GameObject of the component active or inactive, not just the component.
        /// </summary>
        public static bool TrySetActive(MonoBehaviour behaviour, bool isActive)
        {
            if (behaviour == null)
            {
                return false;
            }

            return TrySetActive(behaviour.gameObject, isActive);
        }
    }
}
