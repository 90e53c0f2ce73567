// Live2D stand-in: the runtime's player of one motion at a time on a model, on the game's clock.
using UnityEngine;

namespace live2d
{
    public class MotionQueueManager
    {
        Live2DMotion motion;
        float startTime;

        public void startMotion(Live2DMotion motion)
        {
            this.motion = motion;
            startTime = Time.time;
        }

        public bool isFinished()
        {
            return motion == null || (Time.time - startTime) * 1000f >= motion.getDurationMSec();
        }

        // Sets the motion's parameters for the time it has played; a finished motion leaves its last frame.
        public void updateParam(Live2DModelUnity model)
        {
            if (motion == null)
            {
                return;
            }
            bool finished = isFinished();
            motion.updateParam(model, Time.time - startTime);
            if (finished)
            {
                motion = null;
            }
        }

        public void stopAllMotions()
        {
            motion = null;
        }
    }
}
