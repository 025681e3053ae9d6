using System;

namespace MyUrlUtility
{
	/// <summary>
	/// URL-safe base64 as the server writes it: '+' and '/' become '-' and '_', the '=' padding
	/// is dropped, and one last digit (0, 1 or 2) tells how many '=' were dropped.
	/// </summary>
	public static class Base64Encode
	{
		public static byte[] UrlTokenDecode(string input)
		{
			if (input == null || input.Length < 1)
				return new byte[0];
			int pad = input[input.Length - 1] - '0';
			if (pad < 0 || pad > 2)
				throw new FormatException("Bad padding digit in URL token");
			char[] chars = new char[input.Length - 1 + pad];
			for (int i = 0; i < input.Length - 1; i++)
			{
				char c = input[i];
				if (c == '-')
					c = '+';
				else if (c == '_')
					c = '/';
				chars[i] = c;
			}
			for (int i = input.Length - 1; i < chars.Length; i++)
				chars[i] = '=';
			return Convert.FromBase64CharArray(chars, 0, chars.Length);
		}
	}
}
