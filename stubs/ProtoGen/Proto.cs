// Stand-in for the protobuf-csharp-port code generator (protoc + ProtoGen): the proto2 model, tokenizer, parser and name resolver.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace ProtoGen
{
	class ProtoException : Exception
	{
		public ProtoException(string path, int line, string message) : base(path + "(" + line + "): error PG0001: " + message) { }
	}

	class ProtoFile
	{
		public string Path, Package = "", Namespace, Umbrella;
		public bool Nest;
		public List<TypeDef> Types = new List<TypeDef>();
		public string CsNamespace { get { return Namespace ?? Package; } }
		public string UmbrellaCs { get { return "global::" + (CsNamespace == "" ? "" : CsNamespace + ".") + Umbrella; } }
	}

	class TypeDef
	{
		public string Name, FullName, CsName;
		public int Line;
		public bool IsEnum;
		public TypeDef Parent;
		public ProtoFile File;
		public List<FieldDef> Fields = new List<FieldDef>();
		public List<TypeDef> Nested = new List<TypeDef>();
		public List<KeyValuePair<string, string>> Values = new List<KeyValuePair<string, string>>();
	}

	class FieldDef
	{
		public string Label, TypeName, Name, Default, Prop, Camel, CsType, Read, DefaultLit;
		public int Number, Line, Wire, Fixed;
		public TypeDef Type;
		public bool Repeated { get { return Label == "repeated"; } }
		public bool IsMessage { get { return Read == "Message"; } }
		public bool IsEnum { get { return Read == "Enum"; } }
		public bool NullCheck { get { return Read == "String" || Read == "Bytes" || Read == "Message"; } }
		public uint Tag { get { return (uint) (Number << 3 | Wire); } }
	}

	class Parser
	{
		struct Tok { public string Text; public int Line; }

		List<Tok> toks = new List<Tok>();
		int pos;
		ProtoFile file;

		public static ProtoFile ParseFile(string path)
		{
			var p = new Parser();
			p.file = new ProtoFile { Path = path };
			p.Tokenize(File.ReadAllText(path));
			p.ParseTop();
			if (p.file.Umbrella == null)
				p.file.Umbrella = Names.Pascal(System.IO.Path.GetFileNameWithoutExtension(path));
			return p.file;
		}

		// String literals become one token: a leading '"' and the unescaped text.
		void Tokenize(string s)
		{
			int i = 0, line = 1;
			while (i < s.Length)
			{
				char c = s[i];
				if (c == '\n') { line++; i++; }
				else if (char.IsWhiteSpace(c)) i++;
				else if (c == '/' && i + 1 < s.Length && s[i + 1] == '/')
				{
					while (i < s.Length && s[i] != '\n') i++;
				}
				else if (c == '/' && i + 1 < s.Length && s[i + 1] == '*')
				{
					int end = s.IndexOf("*/", i + 2, StringComparison.Ordinal);
					end = end < 0 ? s.Length : end + 2;
					for (; i < end; i++) if (s[i] == '\n') line++;
				}
				else if (c == '"' || c == '\'')
				{
					var sb = new StringBuilder("\"");
					for (i++; i < s.Length && s[i] != c; i++)
					{
						char x = s[i];
						if (x == '\\' && i + 1 < s.Length)
						{
							x = s[++i];
							// Only \n, \t, \r and \0 are mapped here, and any other escaped
							// character stands for itself. For example, "\x41" becomes "x41",
							// whereas protoc decodes octal and \x escapes.
							x = x == 'n' ? '\n' : x == 't' ? '\t' : x == 'r' ? '\r' : x == '0' ? '\0' : x;
						}
						sb.Append(x);
					}
					if (i >= s.Length) throw new ProtoException(file.Path, line, "unterminated string");
					i++;
					toks.Add(new Tok { Text = sb.ToString(), Line = line });
				}
				else if (IsWord(c) || ((c == '-' || c == '+') && i + 1 < s.Length && IsWord(s[i + 1])))
				{
					int start = i++;
					while (i < s.Length && (IsWord(s[i]) || ((s[i] == '-' || s[i] == '+') && (s[i - 1] == 'e' || s[i - 1] == 'E') && !IsIdentStart(s[start]))))
						i++;
					toks.Add(new Tok { Text = s.Substring(start, i - start), Line = line });
				}
				else
				{
					toks.Add(new Tok { Text = c.ToString(), Line = line });
					i++;
				}
			}
		}

		static bool IsWord(char c) { return char.IsLetterOrDigit(c) || c == '_' || c == '.'; }
		static bool IsIdentStart(char c) { return char.IsLetter(c) || c == '_'; }

		int Line { get { return pos < toks.Count ? toks[pos].Line : (toks.Count > 0 ? toks[toks.Count - 1].Line : 1); } }
		string Peek { get { return pos < toks.Count ? toks[pos].Text : null; } }
		ProtoException Error(string message) { return new ProtoException(file.Path, Line, message); }

		string Next()
		{
			if (pos >= toks.Count) throw Error("unexpected end of file");
			return toks[pos++].Text;
		}

		void Expect(string s)
		{
			string x = Next();
			if (x != s) { pos--; throw Error("expected '" + s + "' but found '" + x + "'"); }
		}

		string Ident()
		{
			string x = Next();
			if (!IsIdentStart(x[0]) && x[0] != '.') { pos--; throw Error("expected a name but found '" + x + "'"); }
			return x;
		}

		int Number()
		{
			string x = Next();
			try
			{
				return x.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? Convert.ToInt32(x.Substring(2), 16) : int.Parse(x);
			}
			catch (FormatException) { pos--; throw Error("expected a number but found '" + x + "'"); }
		}

		// Skips a statement up to its ';' or a whole { } block.
		void SkipStatement()
		{
			int depth = 0;
			while (true)
			{
				string x = Next();
				if (x == "{") depth++;
				else if (x == "}") { if (--depth <= 0) return; }
				else if (x == ";" && depth == 0) return;
			}
		}

		void ParseTop()
		{
			while (pos < toks.Count)
			{
				string k = Next();
				switch (k)
				{
					case ";": break;
					// Import, top-level extend and service statements are skipped here. Protoc
					// instead reads each imported file and checks extensions and services rather
					// than dropping them.
					case "syntax": case "import": case "extend": case "service": SkipStatement(); break;
					case "package": file.Package = Ident(); Expect(";"); break;
					case "option": ParseFileOption(); break;
					case "message": file.Types.Add(ParseMessage(null)); break;
					case "enum": file.Types.Add(ParseEnum(null)); break;
					default: pos--; throw Error("unexpected '" + k + "'");
				}
			}
		}

		// Accepts csharp_namespace = "..." as well as (google.protobuf.csharp_file_options).namespace = "...".
		void ParseFileOption()
		{
			var name = new StringBuilder();
			while (Peek != "=") name.Append(Next());
			Next();
			string n = name.ToString(), value = Next();
			Expect(";");
			n = n.Substring(n.LastIndexOf(')') + 1).TrimStart('.');
			string text = value.StartsWith("\"") ? value.Substring(1) : value;
			if (n == "csharp_namespace" || n == "namespace") file.Namespace = text;
			else if (n == "csharp_umbrella_classname" || n == "umbrella_classname") file.Umbrella = text;
			else if (n == "csharp_nest_classes" || n == "nest_classes") file.Nest = text == "true";
		}

		TypeDef ParseMessage(TypeDef parent)
		{
			var m = new TypeDef { Line = Line, Name = Ident(), Parent = parent, File = file };
			Expect("{");
			string k;
			while ((k = Next()) != "}")
			{
				switch (k)
				{
					case ";": continue;
					case "message": m.Nested.Add(ParseMessage(m)); continue;
					case "enum": m.Nested.Add(ParseEnum(m)); continue;
					case "option": case "extensions": case "reserved": case "extend": SkipStatement(); continue;
					case "required": case "optional": case "repeated": break;
					// A oneof lands here and throws, although protoc accepts oneof in proto2
					// files.
					default: pos--; throw Error("unsupported '" + k + "' in message " + m.Name);
				}
				var f = new FieldDef { Label = k, Line = Line, TypeName = Ident(), Name = Ident() };
				// Groups throw in this stub, unlike protoc, which accepts them in proto2.
				if (f.TypeName == "group") throw Error("groups are not supported");
				Expect("=");
				// No check is made for a duplicate field number or one outside the allowed range,
				// whereas protoc rejects both.
				f.Number = Number();
				if (Peek == "[")
				{
					Next();
					string sep;
					do
					{
						string option = Ident();
						Expect("=");
						string value = Next();
						// Only default is kept, and other field options such as packed are
						// dropped. Protoc applies packed to a repeated scalar field.
						if (option == "default") f.Default = value;
						sep = Next();
					}
					while (sep == ",");
					if (sep != "]") { pos--; throw Error("expected ']'"); }
				}
				Expect(";");
				m.Fields.Add(f);
			}
			return m;
		}

		TypeDef ParseEnum(TypeDef parent)
		{
			var e = new TypeDef { Line = Line, Name = Ident(), Parent = parent, File = file, IsEnum = true };
			Expect("{");
			string k;
			while ((k = Next()) != "}")
			{
				if (k == ";") continue;
				if (k == "option" || k == "reserved") { SkipStatement(); continue; }
				Expect("=");
				string value = Next();
				if (Peek == "[") while (Next() != "]") { }
				Expect(";");
				e.Values.Add(new KeyValuePair<string, string>(k, value));
			}
			return e;
		}
	}

	static class Names
	{
		// fooBar -> FooBar, foo_bar -> FooBar (the first letter and each letter after '_' upper-cased).
		public static string Pascal(string s)
		{
			var sb = new StringBuilder();
			bool upper = true;
			foreach (char c in s)
			{
				if (c == '_') { upper = true; continue; }
				sb.Append(upper ? char.ToUpperInvariant(c) : c);
				upper = false;
			}
			return sb.ToString();
		}

		public static string Camel(string s)
		{
			string p = Pascal(s);
			return p.Length == 0 ? p : char.ToLowerInvariant(p[0]) + p.Substring(1);
		}
	}

	static class Resolver
	{
		static Dictionary<string, TypeDef> all = new Dictionary<string, TypeDef>();

		public static void Resolve(List<ProtoFile> files)
		{
			foreach (var f in files)
				foreach (var t in f.Types) Register(t, f.Package);
			foreach (var t in all.Values.ToList())
				foreach (var f in t.Fields) ResolveField(t, f);
		}

		static void Register(TypeDef t, string scope)
		{
			t.FullName = scope == "" ? t.Name : scope + "." + t.Name;
			if (all.ContainsKey(t.FullName)) throw new ProtoException(t.File.Path, t.Line, t.FullName + " is already defined");
			all[t.FullName] = t;
			string ns = t.File.CsNamespace;
			t.CsName = t.Parent != null ? t.Parent.CsName + ".Types." + t.Name
				: "global::" + (ns == "" ? "" : ns + ".") + (t.File.Nest ? t.File.Umbrella + "." : "") + t.Name;
			foreach (var n in t.Nested) Register(n, t.FullName);
		}

		// Proto scoping: innermost scope outwards; a unique simple-name match anywhere as a last resort.
		static TypeDef Lookup(string name, TypeDef from)
		{
			TypeDef t;
			if (name.StartsWith(".")) return all.TryGetValue(name.Substring(1), out t) ? t : null;
			for (string scope = from.FullName; ; )
			{
				if (all.TryGetValue(scope == "" ? name : scope + "." + name, out t)) return t;
				if (scope == "") break;
				int dot = scope.LastIndexOf('.');
				scope = dot < 0 ? "" : scope.Substring(0, dot);
			}
			// Protoc has no such fallback: a name not found through the enclosing scopes is an
			// error there.
			var found = all.Values.Where(x => x.FullName.EndsWith("." + name, StringComparison.Ordinal)).ToList();
			return found.Count == 1 ? found[0] : null;
		}

		static void ResolveField(TypeDef m, FieldDef f)
		{
			f.Prop = Names.Pascal(f.Name);
			f.Camel = Names.Camel(f.Name);
			if (!f.Repeated && f.Prop == m.Name) f.Prop += "_";
			switch (f.TypeName)
			{
				// The types uint32, uint64, sint32, sint64, fixed32, fixed64, sfixed32 and
				// sfixed64 are not listed, so they fall through to Lookup and throw as unknown.
				// Protoc maps every one of them.
				case "double": Set(f, "double", "Double", 1, "0D", 8); break;
				case "float": Set(f, "float", "Float", 5, "0F", 4); break;
				case "int32": Set(f, "int", "Int32", 0, "0", 0); break;
				case "int64": Set(f, "long", "Int64", 0, "0L", 0); break;
				case "bool": Set(f, "bool", "Bool", 0, "false", 1); break;
				case "string": Set(f, "string", "String", 2, "\"\"", 0); break;
				case "bytes": Set(f, "pb::ByteString", "Bytes", 2, "pb::ByteString.Empty", 0); break;
				default:
					f.Type = Lookup(f.TypeName, m);
					if (f.Type == null)
						throw new ProtoException(m.File.Path, f.Line, "unknown or unsupported type '" + f.TypeName + "' of " + m.Name + "." + f.Name);
					if (f.Type.IsEnum)
					{
						if (f.Type.Values.Count == 0) throw new ProtoException(m.File.Path, f.Line, "enum " + f.Type.Name + " has no values");
						Set(f, f.Type.CsName, "Enum", 0, f.Type.CsName + "." + f.Type.Values[0].Key, 0);
					}
					else Set(f, f.Type.CsName, "Message", 2, null, 0);
					break;
			}
			if (f.Default != null) f.DefaultLit = Literal(m, f);
		}

		static void Set(FieldDef f, string cs, string read, int wire, string def, int fixedSize)
		{
			f.CsType = cs;
			f.Read = read;
			f.Wire = wire;
			f.DefaultLit = def;
			f.Fixed = fixedSize;
		}

		static string Literal(TypeDef m, FieldDef f)
		{
			string v = f.Default;
			switch (f.Read)
			{
				case "String": return Quote(v.Substring(1));
				case "Bytes": return "pb::ByteString.CopyFromUtf8(" + Quote(v.Substring(1)) + ")";
				case "Bool": return v;
				case "Int32": return v;
				case "Int64": return v + "L";
				case "Double":
				case "Float":
					string type = f.CsType;
					if (v == "inf") return type + ".PositiveInfinity";
					if (v == "-inf") return type + ".NegativeInfinity";
					if (v == "nan") return type + ".NaN";
					return v + (f.Read == "Double" ? "D" : "F");
				case "Enum":
					if (!f.Type.Values.Any(x => x.Key == v))
						throw new ProtoException(m.File.Path, f.Line, "'" + v + "' is not a value of " + f.Type.Name);
					return f.CsType + "." + v;
			}
			throw new ProtoException(m.File.Path, f.Line, "no default allowed for " + f.Name);
		}

		public static string Quote(string s)
		{
			var sb = new StringBuilder("\"");
			foreach (char c in s)
			{
				if (c == '"' || c == '\\') sb.Append('\\').Append(c);
				else if (c < ' ') sb.Append("\\u").Append(((int) c).ToString("x4"));
				else sb.Append(c);
			}
			return sb.Append('"').ToString();
		}

		// A message "has required fields" if it or any message it holds (at any depth) has one.
		public static bool HasRequired(TypeDef t, HashSet<TypeDef> seen)
		{
			if (!seen.Add(t)) return false;
			foreach (var f in t.Fields)
			{
				if (f.Label == "required") return true;
				if (f.IsMessage && HasRequired(f.Type, seen)) return true;
			}
			return false;
		}
	}
}
