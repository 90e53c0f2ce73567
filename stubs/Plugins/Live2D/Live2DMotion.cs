// Live2D stand-in: a motion read from its .mtn text ("$fps=<n>", "<param id>=<value>,<value>,..." one frame a value).
using System;
using System.Collections.Generic;
using System.Text;

namespace live2d
{
    public class Live2DMotion
    {
        float fps = 30f;
        int frames;
        readonly Dictionary<string, float[]> curves = new Dictionary<string, float[]>();

        public static Live2DMotion loadMotion(byte[] buf)
        {
            Live2DMotion motion = new Live2DMotion();
            foreach (string line in Encoding.UTF8.GetString(buf).Split('\n'))
            {
                string s = line.Trim();
                int eq = s.IndexOf('=');
                if (s.Length == 0 || s[0] == '#' || eq < 0)
                {
                    continue;
                }
                string key = s.Substring(0, eq).Trim();
                string[] values = s.Substring(eq + 1).Split(',');
                // Only $fps is read here: other $ keys, such as $fadein and $fadeout, are skipped,
                // so no fades apply.
                if (key == "$fps")
                {
                    motion.fps = Live2DModelUnity.Number(values[0]);
                }
                else if (key[0] != '$')
                {
                    float[] curve = Array.ConvertAll(values, Live2DModelUnity.Number);
                    motion.curves[key] = curve;
                    motion.frames = Math.Max(motion.frames, curve.Length);
                }
            }
            return motion;
        }

        public int getDurationMSec()
        {
            return (int)(frames / fps * 1000f);
        }

        // Every curve's value at the time, between its two nearest frames; a curve holds its last value.
        internal void updateParam(Live2DModelUnity model, float seconds)
        {
            float frame = seconds * fps;
            foreach (KeyValuePair<string, float[]> curve in curves)
            {
                float[] v = curve.Value;
                int i = Math.Min((int)frame, v.Length - 1);
                int next = Math.Min(i + 1, v.Length - 1);
                model.setParamFloat(curve.Key, v[i] + (v[next] - v[i]) * Math.Min(frame - i, 1f));
            }
        }
    }
}
