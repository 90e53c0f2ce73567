using live2d;

// A part of a Live2D model that answers taps: the drawable it covers ("D_REF." and the type's name in capitals) and what a tap on it means.
public class L2DHitArea
{
	public enum HitAreaType
	{
		None,
		Head,
		Body,
	}

	public HitAreaType Type;
	public string DrawID;

	public L2DHitArea(HitAreaType type)
	{
		Type = type;
		DrawID = "D_REF." + type.ToString().ToUpper();
	}

	//--------------------------------------------------------------------------------
	// Whether the canvas point lies within the bounds of the drawable's points.
	public bool HitTest(Live2DModelUnity model, float x, float y)
	{
		int index = model.getDrawDataIndex(DrawID);
		if (index < 0) {
			return false;
		}
		float[] points = model.getTransformedPoints(index);
		float left = float.MaxValue, right = float.MinValue, top = float.MaxValue, bottom = float.MinValue;
		for (int i = 0; i + 1 < points.Length; i += 2) {
			left = System.Math.Min(left, points[i]);
			right = System.Math.Max(right, points[i]);
			top = System.Math.Min(top, points[i + 1]);
			bottom = System.Math.Max(bottom, points[i + 1]);
		}
		return left <= x && x <= right && top <= y && y <= bottom;
	}
}
