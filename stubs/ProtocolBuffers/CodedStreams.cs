// Stand-in for the protobuf-csharp-port lite runtime: the coded stream interfaces, with the binary wire coding handed on to Google.Protobuf.
using System;
using System.Collections.Generic;
using Gpb = global::Google.Protobuf;

namespace Google.ProtocolBuffers
{
	// A field comes either by tag (binary) or as tag 0 plus its name (text format).
	public interface ICodedInputStream
	{
		bool ReadTag(out uint fieldTag, out string fieldName);
		bool ReadDouble(ref double value);
		bool ReadFloat(ref float value);
		bool ReadInt32(ref int value);
		bool ReadInt64(ref long value);
		bool ReadBool(ref bool value);
		bool ReadString(ref string value);
		bool ReadBytes(ref ByteString value);
		bool ReadEnum<T>(ref T value, out object unknown) where T : struct, IComparable, IFormattable;
		void ReadMessage(IBuilderLite builder, ExtensionRegistry extensionRegistry);
		void ReadMessageArray<T>(uint fieldTag, string fieldName, ICollection<T> list, T messageType, ExtensionRegistry registry) where T : IMessageLite;
		void ReadDoubleArray(uint fieldTag, string fieldName, ICollection<double> list);
		void ReadFloatArray(uint fieldTag, string fieldName, ICollection<float> list);
		void ReadInt32Array(uint fieldTag, string fieldName, ICollection<int> list);
		void ReadInt64Array(uint fieldTag, string fieldName, ICollection<long> list);
		void ReadBoolArray(uint fieldTag, string fieldName, ICollection<bool> list);
		void ReadStringArray(uint fieldTag, string fieldName, ICollection<string> list);
		void ReadBytesArray(uint fieldTag, string fieldName, ICollection<ByteString> list);
		void ReadEnumArray<T>(uint fieldTag, string fieldName, ICollection<T> list, out ICollection<object> unknown) where T : struct, IComparable, IFormattable;
		bool SkipField();
		bool IsAtEnd { get; }
	}

	public interface ICodedOutputStream
	{
		void WriteDouble(int fieldNumber, string fieldName, double value);
		void WriteFloat(int fieldNumber, string fieldName, float value);
		void WriteInt32(int fieldNumber, string fieldName, int value);
		void WriteInt64(int fieldNumber, string fieldName, long value);
		void WriteBool(int fieldNumber, string fieldName, bool value);
		void WriteString(int fieldNumber, string fieldName, string value);
		void WriteBytes(int fieldNumber, string fieldName, ByteString value);
		void WriteEnum(int fieldNumber, string fieldName, int value, object rawValue);
		void WriteMessage(int fieldNumber, string fieldName, IMessageLite value);
		void WriteDoubleArray(int fieldNumber, string fieldName, IEnumerable<double> list);
		void WriteFloatArray(int fieldNumber, string fieldName, IEnumerable<float> list);
		void WriteInt32Array(int fieldNumber, string fieldName, IEnumerable<int> list);
		void WriteInt64Array(int fieldNumber, string fieldName, IEnumerable<long> list);
		void WriteBoolArray(int fieldNumber, string fieldName, IEnumerable<bool> list);
		void WriteStringArray(int fieldNumber, string fieldName, IEnumerable<string> list);
		void WriteBytesArray(int fieldNumber, string fieldName, IEnumerable<ByteString> list);
		void WriteEnumArray<T>(int fieldNumber, string fieldName, IEnumerable<T> list) where T : struct, IComparable, IFormattable;
		void WriteMessageArray<T>(int fieldNumber, string fieldName, IEnumerable<T> list) where T : IMessageLite;
	}

	// Sizes of encoded fields, as the generated SerializedSize adds them up.
	public static class CodedOutputStream
	{
		public static int ComputeTagSize(int fieldNumber) { return Gpb.CodedOutputStream.ComputeTagSize(fieldNumber); }

		public static int ComputeDoubleSizeNoTag(double value) { return Gpb.CodedOutputStream.ComputeDoubleSize(value); }
		public static int ComputeFloatSizeNoTag(float value) { return Gpb.CodedOutputStream.ComputeFloatSize(value); }
		public static int ComputeInt32SizeNoTag(int value) { return Gpb.CodedOutputStream.ComputeInt32Size(value); }
		public static int ComputeInt64SizeNoTag(long value) { return Gpb.CodedOutputStream.ComputeInt64Size(value); }
		public static int ComputeBoolSizeNoTag(bool value) { return Gpb.CodedOutputStream.ComputeBoolSize(value); }
		public static int ComputeStringSizeNoTag(string value) { return Gpb.CodedOutputStream.ComputeStringSize(value); }
		public static int ComputeBytesSizeNoTag(ByteString value) { return Gpb.CodedOutputStream.ComputeBytesSize(value.Bytes); }
		public static int ComputeEnumSizeNoTag(int value) { return Gpb.CodedOutputStream.ComputeEnumSize(value); }
		public static int ComputeMessageSizeNoTag(IMessageLite value)
		{
			int size = value.SerializedSize;
			return Gpb.CodedOutputStream.ComputeLengthSize(size) + size;
		}

		public static int ComputeDoubleSize(int fieldNumber, double value) { return ComputeTagSize(fieldNumber) + ComputeDoubleSizeNoTag(value); }
		public static int ComputeFloatSize(int fieldNumber, float value) { return ComputeTagSize(fieldNumber) + ComputeFloatSizeNoTag(value); }
		public static int ComputeInt32Size(int fieldNumber, int value) { return ComputeTagSize(fieldNumber) + ComputeInt32SizeNoTag(value); }
		public static int ComputeInt64Size(int fieldNumber, long value) { return ComputeTagSize(fieldNumber) + ComputeInt64SizeNoTag(value); }
		public static int ComputeBoolSize(int fieldNumber, bool value) { return ComputeTagSize(fieldNumber) + ComputeBoolSizeNoTag(value); }
		public static int ComputeStringSize(int fieldNumber, string value) { return ComputeTagSize(fieldNumber) + ComputeStringSizeNoTag(value); }
		public static int ComputeBytesSize(int fieldNumber, ByteString value) { return ComputeTagSize(fieldNumber) + ComputeBytesSizeNoTag(value); }
		public static int ComputeEnumSize(int fieldNumber, int value) { return ComputeTagSize(fieldNumber) + ComputeEnumSizeNoTag(value); }
		public static int ComputeMessageSize(int fieldNumber, IMessageLite value) { return ComputeTagSize(fieldNumber) + ComputeMessageSizeNoTag(value); }
	}

	// The array readers of both input kinds: one entry, then more while the next field is the same one.
	internal abstract class InputBase : ICodedInputStream
	{
		protected delegate bool Reader<T>(ref T value);

		public abstract bool ReadTag(out uint fieldTag, out string fieldName);
		public abstract bool ReadDouble(ref double value);
		public abstract bool ReadFloat(ref float value);
		public abstract bool ReadInt32(ref int value);
		public abstract bool ReadInt64(ref long value);
		public abstract bool ReadBool(ref bool value);
		public abstract bool ReadString(ref string value);
		public abstract bool ReadBytes(ref ByteString value);
		public abstract bool ReadEnum<T>(ref T value, out object unknown) where T : struct, IComparable, IFormattable;
		public abstract void ReadMessage(IBuilderLite builder, ExtensionRegistry extensionRegistry);
		public abstract bool SkipField();
		public abstract bool IsAtEnd { get; }

		// Takes the next field's tag (or name) when it is the same field again.
		protected abstract bool NextIs(uint fieldTag, string fieldName);

		/// <summary>
		/// Reads one value per tag whatever wire type the tag carries, and ReadEnumArray below does
		/// the same; the real port's array readers instead read a whole packed run of values when
		/// the tag is length-delimited.
		/// </summary>
		protected void ReadArray<T>(uint fieldTag, string fieldName, ICollection<T> list, Reader<T> read)
		{
			do
			{
				T value = default(T);
				if (read(ref value))
					list.Add(value);
			} while (NextIs(fieldTag, fieldName));
		}

		public void ReadMessageArray<T>(uint fieldTag, string fieldName, ICollection<T> list, T messageType, ExtensionRegistry registry) where T : IMessageLite
		{
			do
			{
				IBuilderLite builder = messageType.WeakCreateBuilderForType();
				ReadMessage(builder, registry);
				list.Add((T) builder.WeakBuildPartial());
			} while (NextIs(fieldTag, fieldName));
		}

		public void ReadEnumArray<T>(uint fieldTag, string fieldName, ICollection<T> list, out ICollection<object> unknown) where T : struct, IComparable, IFormattable
		{
			unknown = null;
			do
			{
				T value = default(T);
				object other;
				if (ReadEnum(ref value, out other))
					list.Add(value);
				else
					(unknown = unknown ?? new List<object>()).Add(other);
			} while (NextIs(fieldTag, fieldName));
		}

		public void ReadDoubleArray(uint fieldTag, string fieldName, ICollection<double> list) { ReadArray(fieldTag, fieldName, list, ReadDouble); }
		public void ReadFloatArray(uint fieldTag, string fieldName, ICollection<float> list) { ReadArray(fieldTag, fieldName, list, ReadFloat); }
		public void ReadInt32Array(uint fieldTag, string fieldName, ICollection<int> list) { ReadArray(fieldTag, fieldName, list, ReadInt32); }
		public void ReadInt64Array(uint fieldTag, string fieldName, ICollection<long> list) { ReadArray(fieldTag, fieldName, list, ReadInt64); }
		public void ReadBoolArray(uint fieldTag, string fieldName, ICollection<bool> list) { ReadArray(fieldTag, fieldName, list, ReadBool); }
		public void ReadStringArray(uint fieldTag, string fieldName, ICollection<string> list) { ReadArray(fieldTag, fieldName, list, ReadString); }
		public void ReadBytesArray(uint fieldTag, string fieldName, ICollection<ByteString> list) { ReadArray(fieldTag, fieldName, list, ReadBytes); }

		// Known enum numbers (or names) give the value; others are handed back as unknown.
		protected static bool ToEnum<T>(object number, ref T value, out object unknown)
		{
			if (Enum.IsDefined(typeof(T), number))
			{
				value = (T) (number is string ? Enum.Parse(typeof(T), (string) number) : Enum.ToObject(typeof(T), number));
				unknown = null;
				return true;
			}
			unknown = number;
			return false;
		}
	}

	// The array writers of both output kinds: one field per entry.
	internal abstract class OutputBase : ICodedOutputStream
	{
		public abstract void WriteDouble(int fieldNumber, string fieldName, double value);
		public abstract void WriteFloat(int fieldNumber, string fieldName, float value);
		public abstract void WriteInt32(int fieldNumber, string fieldName, int value);
		public abstract void WriteInt64(int fieldNumber, string fieldName, long value);
		public abstract void WriteBool(int fieldNumber, string fieldName, bool value);
		public abstract void WriteString(int fieldNumber, string fieldName, string value);
		public abstract void WriteBytes(int fieldNumber, string fieldName, ByteString value);
		public abstract void WriteEnum(int fieldNumber, string fieldName, int value, object rawValue);
		public abstract void WriteMessage(int fieldNumber, string fieldName, IMessageLite value);

		public void WriteDoubleArray(int fieldNumber, string fieldName, IEnumerable<double> list) { foreach (double v in list) WriteDouble(fieldNumber, fieldName, v); }
		public void WriteFloatArray(int fieldNumber, string fieldName, IEnumerable<float> list) { foreach (float v in list) WriteFloat(fieldNumber, fieldName, v); }
		public void WriteInt32Array(int fieldNumber, string fieldName, IEnumerable<int> list) { foreach (int v in list) WriteInt32(fieldNumber, fieldName, v); }
		public void WriteInt64Array(int fieldNumber, string fieldName, IEnumerable<long> list) { foreach (long v in list) WriteInt64(fieldNumber, fieldName, v); }
		public void WriteBoolArray(int fieldNumber, string fieldName, IEnumerable<bool> list) { foreach (bool v in list) WriteBool(fieldNumber, fieldName, v); }
		public void WriteStringArray(int fieldNumber, string fieldName, IEnumerable<string> list) { foreach (string v in list) WriteString(fieldNumber, fieldName, v); }
		public void WriteBytesArray(int fieldNumber, string fieldName, IEnumerable<ByteString> list) { foreach (ByteString v in list) WriteBytes(fieldNumber, fieldName, v); }
		public void WriteMessageArray<T>(int fieldNumber, string fieldName, IEnumerable<T> list) where T : IMessageLite { foreach (T v in list) WriteMessage(fieldNumber, fieldName, v); }

		public void WriteEnumArray<T>(int fieldNumber, string fieldName, IEnumerable<T> list) where T : struct, IComparable, IFormattable
		{
			foreach (T v in list)
				WriteEnum(fieldNumber, fieldName, Convert.ToInt32(v), v);
		}
	}

	// Binary wire format read through Google.Protobuf.
	internal sealed class BinaryInput : InputBase
	{
		private readonly Gpb.CodedInputStream input;

		public BinaryInput(Gpb.CodedInputStream input)
		{
			this.input = input;
		}

		public override bool ReadTag(out uint fieldTag, out string fieldName)
		{
			fieldName = null;
			fieldTag = input.ReadTag();
			return fieldTag != 0;
		}

		public override bool ReadDouble(ref double value) { value = input.ReadDouble(); return true; }
		public override bool ReadFloat(ref float value) { value = input.ReadFloat(); return true; }
		public override bool ReadInt32(ref int value) { value = input.ReadInt32(); return true; }
		public override bool ReadInt64(ref long value) { value = input.ReadInt64(); return true; }
		public override bool ReadBool(ref bool value) { value = input.ReadBool(); return true; }
		public override bool ReadString(ref string value) { value = input.ReadString(); return true; }
		public override bool ReadBytes(ref ByteString value) { value = new ByteString(input.ReadBytes()); return true; }

		public override bool ReadEnum<T>(ref T value, out object unknown)
		{
			return ToEnum(input.ReadEnum(), ref value, out unknown);
		}

		// The sub-message is read as its length-delimited bytes, then merged from a stream of its own.
		public override void ReadMessage(IBuilderLite builder, ExtensionRegistry extensionRegistry)
		{
			// Each nested message gets a new stream and no nesting depth is counted here, while
			// the real port's ReadMessage tracks depth and throws InvalidProtocolBufferException
			// once its recursion limit is passed.
			builder.WeakMergeFrom(new BinaryInput(input.ReadBytes().CreateCodedInput()), extensionRegistry);
		}

		public override bool SkipField()
		{
			// This stub returns true for every tag; the real port's SkipField returns false on an
			// end-group tag and skips nothing, whereas Google.Protobuf's SkipLastField throws on
			// such a tag.
			input.SkipLastField();
			return true;
		}

		public override bool IsAtEnd
		{
			get { return input.IsAtEnd; }
		}

		protected override bool NextIs(uint fieldTag, string fieldName)
		{
			if (input.PeekTag() != fieldTag)
				return false;
			input.ReadTag();
			return true;
		}
	}

	// Binary wire format written through Google.Protobuf.
	internal sealed class BinaryOutput : OutputBase
	{
		private readonly Gpb.CodedOutputStream output;

		public BinaryOutput(Gpb.CodedOutputStream output)
		{
			this.output = output;
		}

		private void Tag(int fieldNumber, Gpb.WireFormat.WireType type)
		{
			output.WriteTag(fieldNumber, type);
		}

		public override void WriteDouble(int fieldNumber, string fieldName, double value) { Tag(fieldNumber, Gpb.WireFormat.WireType.Fixed64); output.WriteDouble(value); }
		public override void WriteFloat(int fieldNumber, string fieldName, float value) { Tag(fieldNumber, Gpb.WireFormat.WireType.Fixed32); output.WriteFloat(value); }
		public override void WriteInt32(int fieldNumber, string fieldName, int value) { Tag(fieldNumber, Gpb.WireFormat.WireType.Varint); output.WriteInt32(value); }
		public override void WriteInt64(int fieldNumber, string fieldName, long value) { Tag(fieldNumber, Gpb.WireFormat.WireType.Varint); output.WriteInt64(value); }
		public override void WriteBool(int fieldNumber, string fieldName, bool value) { Tag(fieldNumber, Gpb.WireFormat.WireType.Varint); output.WriteBool(value); }
		public override void WriteEnum(int fieldNumber, string fieldName, int value, object rawValue) { Tag(fieldNumber, Gpb.WireFormat.WireType.Varint); output.WriteEnum(value); }
		public override void WriteString(int fieldNumber, string fieldName, string value) { Tag(fieldNumber, Gpb.WireFormat.WireType.LengthDelimited); output.WriteString(value); }
		public override void WriteBytes(int fieldNumber, string fieldName, ByteString value) { Tag(fieldNumber, Gpb.WireFormat.WireType.LengthDelimited); output.WriteBytes(value.Bytes); }

		public override void WriteMessage(int fieldNumber, string fieldName, IMessageLite value)
		{
			Tag(fieldNumber, Gpb.WireFormat.WireType.LengthDelimited);
			output.WriteLength(value.SerializedSize);
			value.WriteTo(this);
		}
	}
}
