using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameKit
{
    // Moves of controls with iTween, and the places just off the screen.
    public static class TweenUtil
    {
        // The UI's size in its units: a control put this far from the centre is off the screen.
        public static Vector2 OffScreenPosition()
        {
            int height = AppMain.Instance.UIRoot.activeHeight;
            Vector2 screenSize = NGUITools.screenSize;
            return new Vector2(height * screenSize.x / screenSize.y, height);
        }

        public static void MoveToOffScreenPortraitLeft(GameObject go)
        {
            Vector3 p = go.transform.localPosition;
            go.transform.localPosition = new Vector3(-OffScreenPosition().x, p.y, p.z);
        }

        public static void MoveToOffScreenPortraitRight(GameObject go)
        {
            Vector3 p = go.transform.localPosition;
            go.transform.localPosition = new Vector3(OffScreenPosition().x, p.y, p.z);
        }

        // Moves go to the local position "to" over time seconds, then calls completion.
        public static void MoveTo(GameObject go, Vector3 to, float time, iTween.EaseType easeType, Action completion)
        {
            ComponentUtil.GetComponent<MoveCompletion>(go).completion = completion;
            iTween.MoveTo(go, iTween.Hash("position", to, "time", time, "easetype", easeType, "islocal", true, "oncomplete", "OnMoveComplete"));
        }

        // Moves them all; completion is called once, when the last one arrives.
        public static void MoveTo(List<GameObject> gos, Vector3 to, float time, iTween.EaseType easeType, Action completion)
        {
            if (gos.Count == 0)
            {
                completion();
                return;
            }
            for (int i = 0; i < gos.Count; i++)
            {
                MoveTo(gos[i], to, time, easeType, i == gos.Count - 1 ? completion : null);
            }
        }

        class MoveCompletion : MonoBehaviour
        {
            public Action completion;

            void OnMoveComplete()
            {
                Action done = completion;
                completion = null;
                if (done != null)
                {
                    done();
                }
            }
        }
    }
}
