// Live2D stand-in: the Cubism runtime's model, read from the model file's text form (canvas size, parameters, drawables' points); nothing is drawn.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

namespace live2d
{
    public class Live2DModelUnity
    {
        class Param
        {
            public float min;
            public float max;
            public float value;
        }

        float canvasWidth;
        float canvasHeight;
        readonly Dictionary<string, Param> parameters = new Dictionary<string, Param>();
        readonly List<string> drawIDs = new List<string>();
        readonly List<float[]> drawPoints = new List<float[]>();
        readonly Dictionary<int, Texture2D> textures = new Dictionary<int, Texture2D>();

        // One entry a line, words separated by spaces, '#' starts a comment:
        // "canvas <width> <height>", "param <id> <min> <max> <default>", "draw <id> <x> <y> <x> <y> ..." (canvas pixels, y down).
        public static Live2DModelUnity loadModel(byte[] buf)
        {
            Live2DModelUnity model = new Live2DModelUnity();
            foreach (string line in Encoding.UTF8.GetString(buf).Split('\n'))
            {
                string[] words = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0 || words[0].StartsWith("#"))
                {
                    continue;
                }
                switch (words[0])
                {
                    case "canvas":
                        model.canvasWidth = Number(words[1]);
                        model.canvasHeight = Number(words[2]);
                        break;
                    case "param":
                        model.parameters[words[1]] = new Param { min = Number(words[2]), max = Number(words[3]), value = Number(words[4]) };
                        break;
                    case "draw":
                        float[] points = new float[words.Length - 2];
                        for (int i = 0; i < points.Length; i++)
                        {
                            points[i] = Number(words[i + 2]);
                        }
                        model.drawIDs.Add(words[1]);
                        model.drawPoints.Add(points);
                        break;
                }
            }
            return model;
        }

        internal static float Number(string s)
        {
            return float.Parse(s, CultureInfo.InvariantCulture);
        }

        public void setTexture(int no, Texture2D texture)
        {
            textures[no] = texture;
        }

        public float getCanvasWidth()
        {
            return canvasWidth;
        }

        public float getCanvasHeight()
        {
            return canvasHeight;
        }

        // A parameter the model lacks is ignored; a value is kept within the parameter's range.
        public void setParamFloat(string id, float value)
        {
            Param p;
            if (parameters.TryGetValue(id, out p))
            {
                p.value = Mathf.Clamp(value, p.min, p.max);
            }
        }

        public float getParamFloat(string id)
        {
            Param p;
            return parameters.TryGetValue(id, out p) ? p.value : 0f;
        }

        public int getDrawDataIndex(string id)
        {
            return drawIDs.IndexOf(id);
        }

        // The drawable's points as x, y pairs on the canvas.
        public float[] getTransformedPoints(int index)
        {
            // Points stay as loaded whatever the parameters; Cubism's change with the parameters
            // after update().
            return drawPoints[index];
        }
    }
}
