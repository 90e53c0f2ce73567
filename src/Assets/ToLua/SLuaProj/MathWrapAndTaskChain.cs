using UnityEngine;
using SLua;
using System;
using System.Collections.Generic;

[CustomLuaClass]
public class MathWrap
{
	public MathWrap (){}
	
	/// <summary>
	/// Gets a random value in the 0 and 1
	/// </summary>
	/// <returns>a random value in the 0 and 1</returns>
	public static float GetValueF ()
	{
		return UnityEngine.Random.value;
	}
	
	/// <summary>
	/// Motion I the specified min and max.
	/// </summary>
	/// <returns>Random.Range(min,max).</returns>
	/// <param name="min">Minimum.</param>
	/// <param name="max">Max.</param>
	public static int RangeI (int min, int max)
	{
		// The int overload of Unity's Range excludes max, unlike the float overload.
		return UnityEngine.Random.Range (min, max);
	}	
	
	/// <summary>
	/// Random(min,max) the specified min and max.
	/// </summary>
	/// <param name="min">Minimum.</param>
	/// <param name="max">Max.</param>
	public static float RangeF (float min, float max)
	{
		return UnityEngine.Random.Range (min, max);
	}

	/// <summary>
	/// Integers the divide.Do division to the two numbers for interger type
	/// </summary>
	/// <returns>The divide.</returns>
	/// <param name="dividend">Dividend.被除数</param>
	/// <param name="dividor">Dividor.除数</param>
	public static long IntegerDivide (double dividend, double dividor)
	{
		// Each operand is rounded to the nearest whole number before a truncating long division,
		// so 7.6 / 2.4 gives 8 / 2 = 4. A divisor that rounds to 0 throws DivideByZeroException.
		return (long)Math.Round (dividend) / (long)Math.Round (dividor);
	}

	/// <summary>
	/// Integers the remainder.余数
	/// </summary>
	/// <returns>The remainder.余数</returns>
	/// <param name="dividend">Dividend.被除数</param>
	/// <param name="dividor">Dividor.除数</param>
	public static long IntegerRemainder (double dividend, double dividor)
	{
		// The sign of the result follows the dividend, so -7 and 3 give -1.
		return (long)Math.Round (dividend) % (long)Math.Round (dividor);
	}
	
	/// <summary>
	/// Rounds to integer.
	/// </summary>
	/// <returns>The to integer.</returns>
	/// <param name="val">Value.</param>
	public static long RoundToInteger (double val)
	{
		// Math.Round rounds midpoints to the even number, so 2.5 gives 2 and 3.5 gives 4.
		return (long)Math.Round (val);
	}

	/// <summary>
	/// Md5 the specified text.
	/// </summary>
	/// <param name="text">Text.</param>
	/// <returns>md5 hex encoding string</returns>
	public static string Md5 (string text)
	{
		var md5 = System.Security.Cryptography.MD5.Create ();
		var data = System.Text.Encoding.UTF8.GetBytes (text);
		data = md5.ComputeHash (data);
		return HexEncode (data);
	}

	/// <summary>
	/// Hexes the encode.
	/// </summary>
	/// <returns>The encode.</returns>
	/// <param name="buf">Buff of bytes.</param>
	private static string HexEncode (byte[] buf)
	{
		var sb = new System.Text.StringBuilder (buf.Length * 2);
		for (var i = 0; i < buf.Length; i++) {
			sb.AppendFormat ("{0:x2}", buf [i]);
		}
		return sb.ToString ();
	}
}
[CustomLuaClass]
public class TaskChain
{
	public Dictionary<Action,float> tasks;

	public TaskChain ()
	{
	}

	/// <summary>
	/// Use this factory, because the public constructor leaves tasks null and Add would then throw.
	/// </summary>
	public static TaskChain CreateTaskChain ()
	{
		var t = new TaskChain ();
		t.tasks = GameKit.Service<GameKit.TaskChainService>.SharedInstance.TaskQueue ();
		return t;

	}

	public void Add (LuaFunction action, float interval)
	{
		Action a = () => {
			action.call (); 
		};
		// Each call wraps the Lua function in a new delegate, so adding the same function twice
		// gives two distinct entries.
		tasks.Add (a, interval);
	}

	public static void DoTasks (TaskChain tc)
	{
		GameKit.Service<GameKit.TaskChainService>.SharedInstance.DoTaskChain (tc.tasks);
	}
}
