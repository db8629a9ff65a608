/*
 * Converts text into one byte per display position through a fixed character-to-byte table: the
 * text is cut or space-padded to the digit count, each character is looked up, and a following '.'
 * adds 1 to the preceding byte.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization.Json;
using System.ServiceModel;

public class TextEncoder
{
	private Dictionary<Char, Byte>
		segmentMap;

	public TextEncoder()
	{
		segmentMap = new Dictionary <Char, Byte> ()
		{ { '0', 252 }, { '1', 96 }, { '2', 218 }, { '3', 242 }, { '4', 102 }, { '5', 182 }, { '6', 190 }, { '7', 224 }, { '8', 254 },
		  { '9', 246 }, { 'A', 238 }, { ' ', 0 },   { '.', 1 },   { '-', 2 },   { 'C', 156 }, { 'D', 122 }, { 'E', 158 }, { 'N', 236 },
		  { 'S', 182 }, { 'T', 30 },  { 'W', 124 }, { 'H', 110 }, { 'L', 28 },  { 'r', 10 },  { 'P', 206 }, { 'o', 58 } };
	}

	public byte[] Encode (string text, byte digits, StringAlignment alignment)
	{
		// Length of byte array defines number of digits

		var len = digits;

		if (text == null)
		{
			text = "";
		}

		if (text.Length > len)
		{
			text = text.Substring(0, len);
		}
		else
		{
			if (alignment == StringAlignment.Near)
			{
				text = text.PadRight(len, ' ');
			}
			else
			{
				text = text.PadLeft(len, ' ');
			}
		}

		var ret = new Byte[len];

		for (var i = 0; i < len; i++)
		{
			try
			{
				// Unmapped characters, including most lowercase letters, throw
				// KeyNotFoundException and get the fallback 200; '.' still fills its own position,
				// so "1.5" in three digits gives three bytes.
				ret[i] = segmentMap[text[i]];

				if ((i < ( len - 1 )) && (text[i + 1] == '.'))
				{
					ret[i] += 1;
				}
			} catch
			{
				ret[i] = 200;
			}
		}

		return ret;
	}
}
