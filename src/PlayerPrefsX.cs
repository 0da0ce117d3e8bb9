/*
 * Stores Vector3 values and bool, int, float and string arrays in PlayerPrefs as one string per
 * key. Numbers and bools are joined with '|'; strings use a chosen separator that defaults to
 * newline. The getters split and parse that string. A missing key yields an empty array, or a
 * filled default array for the overloads that take one. Each setter returns false for an empty
 * array or when PlayerPrefs.SetString throws.
 */
using UnityEngine;
using System;
using System.Text;

public static class PlayerPrefsX
{
	//vector3
	public static bool SetVector3(string key, Vector3 vector)
	{
		float[] floatArray = new float[3]{ vector.x, vector.y, vector.z };
		return SetFloatArray(key, floatArray);
	}

	public static Vector3 GetVector3(string key)
	{
		float[] floatArray = GetFloatArray(key);

		// Fewer than three stored values, including a missing key, gives Vector3.zero; extra
		// values are ignored.
		if (floatArray.Length < 3)
		{
			return Vector3.zero;
		}
		else
		{
			return new Vector3(floatArray[0], floatArray[1], floatArray[2]);
		}
	}

	//bool array
	public static bool SetBoolArray(string key, bool[] boolArray)
	{
		// An empty array is never written, so reading such a key later returns the empty array
		// from the missing-key path.
		if (boolArray.Length == 0)
			return false;

		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < boolArray.Length - 1; i++)
			sb.Append(boolArray[i]).Append ("|");
		sb.Append(boolArray[boolArray.Length - 1]);

		try
		{
			PlayerPrefs.SetString (key, sb.ToString());
		}
		catch (Exception)
		{
			return false;
		}

		return true;
	}

	public static bool[] GetBoolArray(string key)
	{
		if (PlayerPrefs.HasKey(key))
		{
			// Stored text like "True|False" splits back into {true, false}; bool.Parse throws on
			// any piece that is not a bool literal.
			string[] boolStringArray = PlayerPrefs.GetString(key).Split("|"[0]);

			bool[] boolArray = new bool[boolStringArray.Length];

			for (int i = 0; i < boolStringArray.Length; i++)
			{
				boolArray[i] = bool.Parse(boolStringArray[i]);
			}
			
			return boolArray;
		}

		return new bool[0];
	}

	/// <summary>
	/// When the key exists, the stored array is returned as is, whatever its length compared with
	/// defaultSize.
	/// </summary>
	public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize)
	{
		if (PlayerPrefs.HasKey(key))
		{
			return GetBoolArray(key);
		}
		else
		{
			bool[] boolArray = new bool[defaultSize];
			
			for (int i = 0; i < defaultSize; i++)
			{
				boolArray[i] = defaultValue;
			}
			
			return boolArray;
		}
	}

	//int array
	public static bool SetIntArray(string key, int[] intArray)
	{
		if (intArray.Length == 0)
			return false;
		
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < intArray.Length - 1; i++)
			sb.Append(intArray[i]).Append ("|");
		sb.Append(intArray[intArray.Length - 1]);
		
		try
		{
			PlayerPrefs.SetString (key, sb.ToString());
		}
		catch (Exception)
		{
			return false;
		}
		
		return true;
	}
	
	public static int[] GetIntArray(string key)
	{
		if (PlayerPrefs.HasKey(key))
		{
			string[] intStringArray = PlayerPrefs.GetString(key).Split("|"[0]);
			
			int[] intArray = new int[intStringArray.Length];
			
			for (int i = 0; i < intStringArray.Length; i++)
			{
				intArray[i] = int.Parse(intStringArray[i]);
			}

			return intArray;
		}
		
		return new int[0];
	}

	public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
	{
		if (PlayerPrefs.HasKey(key))
		{
			return GetIntArray(key);
		}
		else
		{
			int[] intArray = new int[defaultSize];
			
			for (int i = 0; i < defaultSize; i++)
			{
				intArray[i] = defaultValue;
			}
			
			return intArray;
		}
	}

	//float array
	public static bool SetFloatArray(string key, float[] floatArray)
	{
		if (floatArray.Length == 0)
			return false;
		
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < floatArray.Length - 1; i++)
			sb.Append(floatArray[i]).Append ("|");
		sb.Append(floatArray[floatArray.Length - 1]);
		
		try
		{
			PlayerPrefs.SetString (key, sb.ToString());
		}
		catch (Exception)
		{
			return false;
		}
		
		return true;
	}
	
	public static float[] GetFloatArray(string key)
	{
		if (PlayerPrefs.HasKey(key))
		{
			string[] floatStringArray = PlayerPrefs.GetString(key).Split("|"[0]);
			
			float[] floatArray = new float[floatStringArray.Length];
			
			for (int i = 0; i < floatStringArray.Length; i++)
			{
				floatArray[i] = float.Parse(floatStringArray[i]);
			}
			
			return floatArray;
		}
		
		return new float[0];
	}

	public static float[] GetFloatArray(string key, float defaultValue, int defaultSize)
	{
		if (PlayerPrefs.HasKey(key))
		{
			return GetFloatArray(key);
		}
		else
		{
			float[] floatArray = new float[defaultSize];
			
			for (int i = 0; i < defaultSize; i++)
			{
				floatArray[i] = defaultValue;
			}
			
			return floatArray;
		}
	}

	//string array
	public static bool SetStringArray(string key, char separator, string[] stringArray)
	{
		if (stringArray.Length == 0)
			return false;

		try
		{
			// An element that contains the separator character comes back as two elements when
			// split on read.
			PlayerPrefs.SetString (key, string.Join(separator.ToString(), stringArray) );
		}
		catch (Exception)
		{
			return false;
		}
		
		return true;
	}

	public static bool SetStringArray(string key, string[] stringArray)
	{
		return SetStringArray(key, '\n', stringArray);
	}

	public static string[] GetStringArray(string key, char separator)
	{
		if (PlayerPrefs.HasKey(key))
		{
			return PlayerPrefs.GetString(key).Split(separator);
		}
		
		return new string[0];
	}
	
	public static string[] GetStringArray(string key)
	{
		if (PlayerPrefs.HasKey(key))
		{
			return PlayerPrefs.GetString(key).Split('\n');
		}
		
		return new string[0];
	}

	/// <summary>
	/// Uses the separator only for a stored value; the default array is filled with defaultValue
	/// repeated defaultSize times.
	/// </summary>
	public static string[] GetStringArray(string key, char separator, string defaultValue, int defaultSize)
	{
		if (PlayerPrefs.HasKey(key))
		{
			return PlayerPrefs.GetString(key).Split(separator);
		}
		else
		{
			string[] stringArray = new string[defaultSize];
			
			for (int i = 0; i < defaultSize; i++)
			{
				stringArray[i] = defaultValue;
			}
			
			return stringArray;
		}
	}

	public static string[] GetStringArray(string key, string defaultValue, int defaultSize)
	{
		return GetStringArray(key, '\n', defaultValue, defaultSize);
	}
}
