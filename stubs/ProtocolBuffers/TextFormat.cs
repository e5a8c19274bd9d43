// Stand-in for the protobuf-csharp-port lite runtime: protobuf text format, read by field name through the generated MergeFrom and written from WriteTo.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Google.ProtocolBuffers
{
	public static class TextFormat
	{
		// Merges `name: value` and `name { ... }` entries into the builder; a repeated field is given by repeating it.
		public static void Merge(string text, IBuilderLite builder)
		{
			List<TextInput.Token> tokens = TextInput.Tokenize(text);
			try
			{
				builder.WeakMergeFrom(new TextInput(tokens, 0, tokens.Count), ExtensionRegistry.Empty);
			}
			catch (FormatException e)
			{
				throw new InvalidProtocolBufferException("Text format: " + e.Message);
			}
			catch (OverflowException e)
			{
				throw new InvalidProtocolBufferException("Text format: " + e.Message);
			}
		}
	}

	// Reports each field as tag 0 plus its name, and converts the value token when the generated code asks for its type.
	internal sealed class TextInput : InputBase
	{
		// Kind: 'w' a word (name, number, identifier), 's' a quoted string, or the punctuation character itself.
		internal sealed class Token
		{
			public char Kind;
			public string Text;
			public byte[] Bytes;
		}

		private readonly List<Token> tokens;
		private readonly int end;
		private int pos;

		public TextInput(List<Token> tokens, int start, int end)
		{
			this.tokens = tokens;
			this.pos = start;
			this.end = end;
		}

		internal static List<Token> Tokenize(string text)
		{
			List<Token> list = new List<Token>();
			int i = 0;
			while (i < text.Length)
			{
				char c = text[i];
				if (char.IsWhiteSpace(c) || c == ',' || c == ';' || c == '\uFEFF')
				{
					i++;
				}
				else if (c == '#')
				{
					while (i < text.Length && text[i] != '\n')
						i++;
				}
				else if (c == '"' || c == '\'')
				{
					byte[] bytes = ReadQuoted(text, ref i);
					Token last = list.Count > 0 ? list[list.Count - 1] : null;
					if (last != null && last.Kind == 's')
					{
						// Adjacent strings join into one.
						byte[] joined = new byte[last.Bytes.Length + bytes.Length];
						last.Bytes.CopyTo(joined, 0);
						bytes.CopyTo(joined, last.Bytes.Length);
						last.Bytes = joined;
					}
					else
					{
						list.Add(new Token { Kind = 's', Bytes = bytes });
					}
				}
				else if (c == ':' || c == '{' || c == '}' || c == '<' || c == '>')
				{
					list.Add(new Token { Kind = c, Text = c.ToString() });
					i++;
				}
				else
				{
					int start = i;
					while (i < text.Length && !char.IsWhiteSpace(text[i]) && ":{}<>,;#\"'".IndexOf(text[i]) < 0)
						i++;
					list.Add(new Token { Kind = 'w', Text = text.Substring(start, i - start) });
				}
			}
			return list;
		}

		// The bytes of a quoted string: text as UTF-8, escapes \n \r \t, octal \NNN and \xHH as raw bytes, any other escaped character as itself.
		private static byte[] ReadQuoted(string text, ref int i)
		{
			char quote = text[i++];
			MemoryStream bytes = new MemoryStream();
			StringBuilder run = new StringBuilder();
			while (true)
			{
				if (i >= text.Length || text[i] == '\n')
					throw new InvalidProtocolBufferException("Text format: string not closed");
				char c = text[i++];
				if (c == quote)
					break;
				if (c != '\\')
				{
					run.Append(c);
					continue;
				}
				if (i >= text.Length)
					throw new InvalidProtocolBufferException("Text format: string not closed");
				char e = text[i++];
				int code = -1;
				if (e >= '0' && e <= '7')
				{
					code = e - '0';
					for (int n = 0; n < 2 && i < text.Length && text[i] >= '0' && text[i] <= '7'; n++)
						code = code * 8 + (text[i++] - '0');
				}
				else if (e == 'x')
				{
					int start = i;
					while (i < text.Length && i - start < 2 && Uri.IsHexDigit(text[i]))
						i++;
					code = Convert.ToInt32(text.Substring(start, i - start), 16);
				}
				if (code < 0)
				{
					// Only \n, \r and \t are translated here; \a, \b, \f and \v give the letter
					// itself, where protobuf text format unescapes them to control characters.
					run.Append(e == 'n' ? '\n' : e == 'r' ? '\r' : e == 't' ? '\t' : e);
					continue;
				}
				byte[] plain = Encoding.UTF8.GetBytes(run.ToString());
				bytes.Write(plain, 0, plain.Length);
				run.Clear();
				bytes.WriteByte((byte) code);
			}
			byte[] rest = Encoding.UTF8.GetBytes(run.ToString());
			bytes.Write(rest, 0, rest.Length);
			return bytes.ToArray();
		}

		private Token Value(char kind)
		{
			if (pos >= end)
				throw new InvalidProtocolBufferException("Text format: value missing at the end");
			Token t = tokens[pos];
			if (t.Kind != kind)
				throw new InvalidProtocolBufferException("Text format: " + (kind == 's' ? "string" : "value") + " expected, found '" + (t.Text ?? "\"...\"") + "'");
			pos++;
			return t;
		}

		private string Word()
		{
			return Value('w').Text;
		}

		public override bool ReadTag(out uint fieldTag, out string fieldName)
		{
			fieldTag = 0;
			fieldName = null;
			if (pos >= end)
				return false;
			if (tokens[pos].Kind != 'w')
				throw new InvalidProtocolBufferException("Text format: field name expected, found '" + (tokens[pos].Text ?? "\"...\"") + "'");
			fieldName = tokens[pos++].Text;
			// The colon is optional after every name here, while protobuf text format allows
			// leaving it out only before a message value, so `count 3` passes this stub but not
			// the real parser.
			if (pos < end && tokens[pos].Kind == ':')
				pos++;
			return true;
		}

		/// <summary>
		/// double.Parse takes Infinity and NaN but not protobuf's inf, nan or a trailing f as in
		/// 1.5f, so such values throw a FormatException, which Merge reports as invalid.
		/// </summary>
		public override bool ReadDouble(ref double value) { value = double.Parse(Word(), NumberStyles.Float, CultureInfo.InvariantCulture); return true; }
		public override bool ReadFloat(ref float value) { value = float.Parse(Word(), NumberStyles.Float, CultureInfo.InvariantCulture); return true; }
		/// <summary>
		/// Only decimal integers parse here; protobuf text format also takes hexadecimal such as
		/// 0x1F, and reads a leading 0 as octal, where this stub reads 010 as 10.
		/// </summary>
		public override bool ReadInt32(ref int value) { value = int.Parse(Word(), NumberStyles.Integer, CultureInfo.InvariantCulture); return true; }
		public override bool ReadInt64(ref long value) { value = long.Parse(Word(), NumberStyles.Integer, CultureInfo.InvariantCulture); return true; }
		public override bool ReadString(ref string value) { value = Encoding.UTF8.GetString(Value('s').Bytes); return true; }
		public override bool ReadBytes(ref ByteString value) { value = ByteString.CopyFrom(Value('s').Bytes); return true; }

		public override bool ReadBool(ref bool value)
		{
			string word = Word();
			// Only these lowercase words and 1 or 0 are accepted; protobuf's parser also takes
			// True and False.
			if (word == "true" || word == "t" || word == "1")
				value = true;
			else if (word == "false" || word == "f" || word == "0")
				value = false;
			else
				throw new InvalidProtocolBufferException("Text format: bool expected, found '" + word + "'");
			return true;
		}

		// By name, or by number.
		public override bool ReadEnum<T>(ref T value, out object unknown)
		{
			string word = Word();
			int number;
			if (int.TryParse(word, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
				return ToEnum(number, ref value, out unknown);
			return ToEnum(word, ref value, out unknown);
		}

		// The tokens inside the braces are merged into the builder as a stream of their own.
		public override void ReadMessage(IBuilderLite builder, ExtensionRegistry extensionRegistry)
		{
			int close = BlockEnd();
			TextInput inner = new TextInput(tokens, pos + 1, close);
			pos = close + 1;
			builder.WeakMergeFrom(inner, extensionRegistry);
		}

		// The index of the brace that closes the block starting at pos.
		private int BlockEnd()
		{
			if (pos >= end || (tokens[pos].Kind != '{' && tokens[pos].Kind != '<'))
				throw new InvalidProtocolBufferException("Text format: '{' expected after a message field name");
			int depth = 0;
			for (int i = pos; i < end; i++)
			{
				char k = tokens[i].Kind;
				// Any opener matches any closer here, so `{ ... >` is accepted, while protobuf
				// text format requires `<` to close with `>` and `{` with `}`.
				if (k == '{' || k == '<')
					depth++;
				else if ((k == '}' || k == '>') && --depth == 0)
					return i;
			}
			throw new InvalidProtocolBufferException("Text format: '}' missing");
		}

		public override bool SkipField()
		{
			if (pos < end && (tokens[pos].Kind == '{' || tokens[pos].Kind == '<'))
				pos = BlockEnd() + 1;
			else if (pos < end && tokens[pos].Kind == 's')
				pos++;
			else
				Word();
			return true;
		}

		public override bool IsAtEnd
		{
			get { return pos >= end; }
		}

		protected override bool NextIs(uint fieldTag, string fieldName)
		{
			if (pos >= end || tokens[pos].Kind != 'w' || tokens[pos].Text != fieldName)
				return false;
			pos++;
			if (pos < end && tokens[pos].Kind == ':')
				pos++;
			return true;
		}
	}

	// Writes `name: value` lines and `name {` ... `}` blocks that TextInput reads back.
	internal sealed class TextOutput : OutputBase
	{
		private readonly StringBuilder text = new StringBuilder();
		private int indent;

		private void Line(string name, string value)
		{
			text.Append(' ', indent).Append(name).Append(": ").Append(value).Append('\n');
		}

		public override void WriteDouble(int fieldNumber, string fieldName, double value) { Line(fieldName, value.ToString("R", CultureInfo.InvariantCulture)); }
		public override void WriteFloat(int fieldNumber, string fieldName, float value) { Line(fieldName, value.ToString("R", CultureInfo.InvariantCulture)); }
		public override void WriteInt32(int fieldNumber, string fieldName, int value) { Line(fieldName, value.ToString(CultureInfo.InvariantCulture)); }
		public override void WriteInt64(int fieldNumber, string fieldName, long value) { Line(fieldName, value.ToString(CultureInfo.InvariantCulture)); }
		public override void WriteBool(int fieldNumber, string fieldName, bool value) { Line(fieldName, value ? "true" : "false"); }
		public override void WriteEnum(int fieldNumber, string fieldName, int value, object rawValue) { Line(fieldName, rawValue.ToString()); }
		public override void WriteString(int fieldNumber, string fieldName, string value) { Line(fieldName, Quote(value, false)); }

		public override void WriteBytes(int fieldNumber, string fieldName, ByteString value)
		{
			Line(fieldName, Quote(Encoding.Latin1.GetString(value.ToByteArray()), true));
		}

		public override void WriteMessage(int fieldNumber, string fieldName, IMessageLite value)
		{
			text.Append(' ', indent).Append(fieldName).Append(" {\n");
			indent += 2;
			value.WriteTo(this);
			indent -= 2;
			text.Append(' ', indent).Append("}\n");
		}

		// Strings keep their characters; bytes (one char each) above ASCII are written as octal escapes.
		private static string Quote(string value, bool bytes)
		{
			StringBuilder s = new StringBuilder("\"");
			foreach (char c in value)
			{
				if (c == '"' || c == '\\')
					s.Append('\\').Append(c);
				else if (c == '\n')
					s.Append("\\n");
				else if (c == '\r')
					s.Append("\\r");
				else if (c == '\t')
					s.Append("\\t");
				else if (c < 0x20 || c == 0x7f || (bytes && c > 0x7f))
					s.Append('\\').Append(Convert.ToString(c, 8).PadLeft(3, '0'));
				else
					s.Append(c);
			}
			return s.Append('"').ToString();
		}

		public override string ToString()
		{
			return text.ToString();
		}
	}
}
