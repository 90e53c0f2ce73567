/// <summary>
/// Maps each value of the ease-type enumeration to the easing of the same-named curve family and
/// direction, such as BackOutIn to Back.EaseOutIn, so a caller can pick a curve from a stored enum
/// value; it keeps no state and needs no call order.
/// </summary>
internal class UTweenEraseHelper
{
	/// <summary>
	/// Finds the easing for type with one case per handled enum value; the result depends only on
	/// the argument, so the same type always reads the same member.
	/// </summary>
	public static Easings GetErasings(UTweenEaseType type)
	{
		switch (type)
		{
		// The linear family gives only EaseNone, while each other family below has In, InOut, Out
		// and OutIn cases in that order.
		case UTweenEaseType.LinearNone:
			return Linear.EaseNone;
		case UTweenEaseType.BackIn:
			return Back.EaseIn;
		case UTweenEaseType.BackInOut:
			return Back.EaseInOut;
		case UTweenEaseType.BackOut:
			return Back.EaseOut;
		case UTweenEaseType.BackOutIn:
			return Back.EaseOutIn;
		case UTweenEaseType.BounceIn:
			return Bounce.EaseIn;
		case UTweenEaseType.BounceInOut:
			return Bounce.EaseInOut;
		case UTweenEaseType.BounceOut:
			return Bounce.EaseOut;
		case UTweenEaseType.BounceOutIn:
			return Bounce.EaseOutIn;
		case UTweenEaseType.CircularIn:
			return Circular.EaseIn;
		case UTweenEaseType.CircularInOut:
			return Circular.EaseInOut;
		case UTweenEaseType.CircularOut:
			return Circular.EaseOut;
		case UTweenEaseType.CircularOutIn:
			return Circular.EaseOutIn;
		case UTweenEaseType.CubicIn:
			return Cubic.EaseIn;
		case UTweenEaseType.CubicInOut:
			return Cubic.EaseInOut;
		case UTweenEaseType.CubicOut:
			return Cubic.EaseOut;
		case UTweenEaseType.CubicOutIn:
			return Cubic.EaseOutIn;
		case UTweenEaseType.ElasticIn:
			return Elastic.EaseIn;
		case UTweenEaseType.ElasticInOut:
			return Elastic.EaseInOut;
		case UTweenEaseType.ElasticOut:
			return Elastic.EaseOut;
		case UTweenEaseType.ElasticOutIn:
			return Elastic.EaseOutIn;
		case UTweenEaseType.ExponentialIn:
			return Exponential.EaseIn;
		case UTweenEaseType.ExponentialInOut:
			return Exponential.EaseInOut;
		case UTweenEaseType.ExponentialOut:
			return Exponential.EaseOut;
		case UTweenEaseType.ExponentialOutIn:
			return Exponential.EaseOutIn;
		case UTweenEaseType.QuadraticIn:
			return Quadratic.EaseIn;
		case UTweenEaseType.QuadraticInOut:
			return Quadratic.EaseInOut;
		case UTweenEaseType.QuadraticOut:
			return Quadratic.EaseOut;
		case UTweenEaseType.QuadraticOutIn:
			return Quadratic.EaseOutIn;
		case UTweenEaseType.QuarticIn:
			return Quartic.EaseIn;
		case UTweenEaseType.QuarticInOut:
			return Quartic.EaseInOut;
		case UTweenEaseType.QuarticOut:
			return Quartic.EaseOut;
		case UTweenEaseType.QuarticOutIn:
			return Quartic.EaseOutIn;
		case UTweenEaseType.QuinticIn:
			return Quintic.EaseIn;
		case UTweenEaseType.QuinticInOut:
			return Quintic.EaseInOut;
		case UTweenEaseType.QuinticOut:
			return Quintic.EaseOut;
		case UTweenEaseType.QuinticOutIn:
			return Quintic.EaseOutIn;
		case UTweenEaseType.SineIn:
			return Sine.EaseIn;
		case UTweenEaseType.SineInOut:
			return Sine.EaseInOut;
		case UTweenEaseType.SineOut:
			return Sine.EaseOut;
		case UTweenEaseType.SineOutIn:
			return Sine.EaseOutIn;
		// Any value without a case, such as an integer cast to the enum that matches no handled
		// member, returns null rather than a fallback curve.
		default:
			return null;
		}
	}
}
