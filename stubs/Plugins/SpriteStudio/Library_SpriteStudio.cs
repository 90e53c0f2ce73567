// SpriteStudio stand-in: the player's shared types: the animation tables, the user data keys and the callbacks.
using System;
using UnityEngine;

namespace Library_SpriteStudio
{
    // Called when a play ends (with the object played), or with null when the caller reports an interruption.
    public delegate bool FunctionCallBackPlayEnd(GameObject objectControl);

    public delegate void FunctionCallBackUserData(GameObject objectControl, string partsName, AnimationData animationDataParts, int animationNo, int frameNoDecode, int frameNoKeyData, KeyFrame.ValueUser.Data data, bool flagWayBack);

    // One animation: its frames (both ends played), its speed and its named frames.
    [Serializable]
    public class AnimationInformationPlay
    {
        public string Name;
        public int FrameStart;
        public int FrameEnd;
        public int FramePerSecond = 60;
        public Label[] Labels;

        [Serializable]
        public class Label
        {
            public string Name;
            public int Frame;
        }

        // The frame of a label; -1 when there is no such label.
        public int LabelGetFrame(string name)
        {
            if (Labels != null)
            {
                foreach (Label label in Labels)
                {
                    if (label.Name == name)
                    {
                        return label.Frame;
                    }
                }
            }
            return -1;
        }
    }

    // The keyed data of one part: here its user data keys.
    [Serializable]
    public class AnimationData
    {
        public string Name;
        public KeyFrame.ValueUser[] UserData;
    }

    public static class KeyFrame
    {
        // A user data key: the text at one frame of one animation.
        [Serializable]
        public class ValueUser
        {
            public int AnimationNo;
            public int Frame;
            public Data Value;

            [Serializable]
            public class Data
            {
                public string Text;
            }
        }
    }
}
