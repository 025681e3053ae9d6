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
		return join(a, v => v.ToString(CultureInfo.InvariantCulture));
	}

	public static int[] unPackInt(string s)
	{
		return parse(s, v => int.Parse(v, CultureInfo.InvariantCulture));
	}

	public static string packLong(long[] a)
	{
		return join(a, v => v.ToString(CultureInfo.InvariantCulture));
	}

	public static long[] unPackLong(string s)
	{
		return parse(s, v => long.Parse(v, CultureInfo.InvariantCulture));
	}

	public static string packFloat(float[] a)
	{
		return join(a, v => v.ToString("R", CultureInfo.InvariantCulture));
	}

	public static float[] unPackFloat(string s)
	{
		return parse(s, v => float.Parse(v, NumberStyles.Float, CultureInfo.InvariantCulture));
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
		return join(a, escape);
	}

	public static string[] unPackString(string s)
	{
		return parse(s, unescape);
	}

	static string join<T>(T[] a, Func<T, string> text)
	{
		if (a == null)
			return string.Empty;
		string[] s = new string[a.Length];
		for (int i = 0; i < a.Length; i++)
			s[i] = text(a[i]);
		return string.Join(SEP.ToString(), s);
	}

	static T[] parse<T>(string s, Func<string, T> value)
	{
		string[] sp = split(s);
		T[] a = new T[sp.Length];
		for (int i = 0; i < sp.Length; i++)
			a[i] = value(sp[i]);
		return a;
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
