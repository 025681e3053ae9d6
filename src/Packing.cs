using System;
using System.Globalization;
using System.Text;

/// <summary>
/// Array (de)serialiser shared with the server. Formats:
/// int, long and float arrays: the values joined by ';' ("3;-1;20"), floats in invariant culture;
/// bool arrays: one character per value, '1' or '0' ("1001");
/// string arrays: the strings joined by ';', each with '%', ',', ';' and '|' written as %25, %2C,
/// %3B and %7C, so any string (designs hold commas) round-trips.
/// No packed text holds a ',' (callers split larger messages on it) or a '|'. An empty or null
/// text unpacks to an empty array (so an array of one empty string comes back empty).
/// </summary>
public class Packing
{
	const char SEP = ';';

	public static string packInt(int[] a)
	{
		if (a == null)
			return string.Empty;
		string[] s = new string[a.Length];
		for (int i = 0; i < a.Length; i++)
			s[i] = a[i].ToString(CultureInfo.InvariantCulture);
		return string.Join(SEP.ToString(), s);
	}

	public static int[] unPackInt(string s)
	{
		string[] sp = split(s);
		int[] a = new int[sp.Length];
		for (int i = 0; i < sp.Length; i++)
			a[i] = int.Parse(sp[i], CultureInfo.InvariantCulture);
		return a;
	}

	public static string packLong(long[] a)
	{
		if (a == null)
			return string.Empty;
		string[] s = new string[a.Length];
		for (int i = 0; i < a.Length; i++)
			s[i] = a[i].ToString(CultureInfo.InvariantCulture);
		return string.Join(SEP.ToString(), s);
	}

	public static long[] unPackLong(string s)
	{
		string[] sp = split(s);
		long[] a = new long[sp.Length];
		for (int i = 0; i < sp.Length; i++)
			a[i] = long.Parse(sp[i], CultureInfo.InvariantCulture);
		return a;
	}

	public static string packFloat(float[] a)
	{
		if (a == null)
			return string.Empty;
		string[] s = new string[a.Length];
		for (int i = 0; i < a.Length; i++)
			s[i] = a[i].ToString("R", CultureInfo.InvariantCulture);
		return string.Join(SEP.ToString(), s);
	}

	public static float[] unPackFloat(string s)
	{
		string[] sp = split(s);
		float[] a = new float[sp.Length];
		for (int i = 0; i < sp.Length; i++)
			a[i] = float.Parse(sp[i], NumberStyles.Float, CultureInfo.InvariantCulture);
		return a;
	}

	public static string packBool(bool[] a)
	{
		if (a == null)
			return string.Empty;
		char[] c = new char[a.Length];
		for (int i = 0; i < a.Length; i++)
			c[i] = a[i] ? '1' : '0';
		return new string(c);
	}

	public static bool[] unPackBool(string s)
	{
		if (s == null)
			return new bool[0];
		bool[] a = new bool[s.Length];
		for (int i = 0; i < s.Length; i++)
			a[i] = s[i] == '1';
		return a;
	}

	public static string packString(string[] a)
	{
		if (a == null)
			return string.Empty;
		string[] s = new string[a.Length];
		for (int i = 0; i < a.Length; i++)
			s[i] = escape(a[i]);
		return string.Join(SEP.ToString(), s);
	}

	public static string[] unPackString(string s)
	{
		string[] sp = split(s);
		for (int i = 0; i < sp.Length; i++)
			sp[i] = unescape(sp[i]);
		return sp;
	}

	static string[] split(string s)
	{
		if (s == null || s.Length == 0)
			return new string[0];
		return s.Split(SEP);
	}

	static string escape(string s)
	{
		if (s == null)
			return string.Empty;
		StringBuilder b = new StringBuilder(s.Length);
		foreach (char c in s)
		{
			if (c == '%' || c == ',' || c == ';' || c == '|')
				b.Append('%').Append(((int)c).ToString("X2"));
			else
				b.Append(c);
		}
		return b.ToString();
	}

	static string unescape(string s)
	{
		if (s.IndexOf('%') < 0)
			return s;
		StringBuilder b = new StringBuilder(s.Length);
		for (int i = 0; i < s.Length; i++)
		{
			if (s[i] == '%' && i + 2 < s.Length)
			{
				b.Append((char)Convert.ToInt32(s.Substring(i + 1, 2), 16));
				i += 2;
			}
			else
				b.Append(s[i]);
		}
		return b.ToString();
	}
}
