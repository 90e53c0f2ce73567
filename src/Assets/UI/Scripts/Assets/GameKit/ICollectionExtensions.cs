/*
 * Reads typed values out of untyped dictionaries and lists. Value looks a key up through
 * IsContains and converts a hit with Cast. Cast narrows long or UInt32 to int, converts to float,
 * or parses DateTime strings before unboxing. List, Dictionary, ToList and ToDictionary apply the
 * same conversion to each element, so a missing key, a null or empty key and a null value all
 * become default(T).
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace GameKit
{
	public static class ICollectionExtensions
	{
		public static T Value<T>(this IDictionary dictionary, string key)
		{
			if(dictionary.IsContains(key))
			{
				return dictionary[key].Cast<T>();
			}
			return default(T);
		}

		public static T Cast<T>(this object value)
		{
			// Example: a boxed long 5 requested as int passes through CastInt and becomes int 5,
			// while a long outside the int range makes Convert.ToInt32 throw OverflowException. A
			// value not converted here must already box exactly T for the final cast.
			if (typeof(T) == typeof(int?))
			{
				value = value.CastInt();
			}
			else if (typeof(T) == typeof(int) || typeof(T).IsEnum)
			{
				value = value.CastInt();
				
			}
			else if (typeof(T) == typeof(float))
			{
				value = value.CastFloat();
				
			}
			else if (typeof(T) == typeof(DateTime))
			{
				value = value.CastDateTime();
				
			}
			if (value == null)
			{
				return default(T);
			}
			return (T)value;
		}

		static private object CastInt(this object value)
		{
			object result = value;
			
			Type type = value == null ? null : value.GetType();
			if (type == typeof(long) || type == typeof(UInt32))
			{
				result = Convert.ToInt32(value);
			}
			return result;
		}
		
		static private object CastFloat(this object value)
		{
			return Convert.ToSingle(value);
		}
		
		static private object CastDateTime(this object value)
		{
			// A non-string, null or unparsable value gives null, which Cast turns into
			// default(DateTime).
			try
			{
				return DateTime.Parse((string)value);
			}
			catch(InvalidCastException)
			{
				return null;
			}
			catch (FormatException)
			{
				return null;
			}
			catch (ArgumentNullException)
			{
				return null;
			}
		}

		public static bool IsContains(this IDictionary dictionary, string key)
		{
			bool isContains = false;
			if(!string.IsNullOrEmpty(key) && 
			   dictionary.Contains(key) && 
			   dictionary[key] != null)
			{
				isContains = true;
			}
			return isContains;
		}

		public static List<T> List<T>(this IDictionary dictionary, string key)
		{
			return dictionary.Value<IList>(key).ToList<T>();
		}

		public static List<T> ToList<T>(this IList list)
		{
			List<T> result = new List<T>();
			if(list != null)
			{
				foreach (var value in list)
				{
					result.Add(value.Cast<T>());
				}
			}
			return result;
		}

		public static Dictionary<string, T> Dictionary<T>(this IDictionary dictionary, string key)
		{
			return dictionary.Value<IDictionary>(key).ToDictionary<T>();
		}

		public static Dictionary<string, T> ToDictionary<T>(this IDictionary dictionary)
		{
			Dictionary<string, T> result = new Dictionary<string, T>();
			if(dictionary != null)
			{
				foreach(string key in dictionary.Keys)
				{
					T value = dictionary.Value<T>(key);
					result.Add(key, value);
				}
			}
			return result;
		}

		/// <summary>
		/// Dictionaryから
		/// indexによって順番のキーを取り出す
		/// </summary>
		/// <param name="index">index.(0 start)</param>
		public static string GetKeyByIndex(this IDictionary dictionary, int index)
		{
			if(dictionary != null)
			{
				foreach(string key in dictionary.Keys)
				{
					// The index counts down once per key in the dictionary's enumeration order:
					// index 2 gives the third key, a negative index gives the first key, and an
					// index past the end gives null.
					if(--index < 0)
					{
						return key;
					}
				}
			}
			return null;
		}
	}
}
