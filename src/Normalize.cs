/*
 * Converts text to an int, accepting decimal, "0x"/"0X" hex and "16#" hex (e.g. "16#1F" gives 31);
 * unparsable or overflowing text yields 0.
 */
using System;

namespace AEConfiguration
{
	class Normalize
	{
		public static int GetValueNormalizedInt(string stValue)
		{
			int value = 0;
			if (stValue.StartsWith("16#"))
				stValue = stValue.Replace("16#","0x");
			try
			{
				if (stValue.StartsWith("0x") || stValue.StartsWith("0X"))
					value = int.Parse(stValue.Substring(2),System.Globalization.NumberStyles.HexNumber);
				else
					value = int.Parse(stValue);
			}
			catch
			{
				value=0;
			}
			return value;
		}
	}
}
