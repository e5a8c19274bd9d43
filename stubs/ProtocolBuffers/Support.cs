// Stand-in for the protobuf-csharp-port lite runtime: ByteString, ExtensionRegistry, exceptions, WireFormat and ThrowHelper.
using System;
using System.IO;
using Gpb = global::Google.Protobuf;

namespace Google.ProtocolBuffers
{
	// Immutable bytes, compared by content.
	public sealed class ByteString
	{
		public static readonly ByteString Empty = new ByteString(Gpb.ByteString.Empty);

		internal readonly Gpb.ByteString Bytes;

		internal ByteString(Gpb.ByteString bytes)
		{
			Bytes = bytes;
		}

		public static ByteString CopyFrom(byte[] bytes)
		{
			return new ByteString(Gpb.ByteString.CopyFrom(bytes));
		}

		public static ByteString CopyFromUtf8(string text)
		{
			return new ByteString(Gpb.ByteString.CopyFromUtf8(text));
		}

		public int Length
		{
			get { return Bytes.Length; }
		}

		public byte[] ToByteArray()
		{
			return Bytes.ToByteArray();
		}

		public string ToBase64()
		{
			return Bytes.ToBase64();
		}

		public string ToStringUtf8()
		{
			return Bytes.ToStringUtf8();
		}

		public override bool Equals(object obj)
		{
			ByteString other = obj as ByteString;
			return other != null && Bytes.Equals(other.Bytes);
		}

		public override int GetHashCode()
		{
			return Bytes.GetHashCode();
		}
	}

	// Lite messages here have no extensions; the registry is only passed along.
	public sealed class ExtensionRegistry
	{
		public static readonly ExtensionRegistry Empty = new ExtensionRegistry();

		/// <summary>
		/// Unlike the real registry, this one cannot be created or filled; Empty is its only
		/// instance.
		/// </summary>
		private ExtensionRegistry()
		{
		}
	}

	public class InvalidProtocolBufferException : IOException
	{
		public InvalidProtocolBufferException(string message) : base(message)
		{
		}

		public static InvalidProtocolBufferException InvalidTag()
		{
			return new InvalidProtocolBufferException("Protocol message contained an invalid tag (zero).");
		}
	}

	public class UninitializedMessageException : Exception
	{
		/// <summary>
		/// This stub names only the message type, while the real exception is built from the
		/// missing field names and lists them in its message.
		/// </summary>
		public UninitializedMessageException(string messageType) : base("Message " + messageType + " is missing required fields.")
		{
		}
	}

	public static class WireFormat
	{
		public enum WireType : uint
		{
			Varint = 0,
			Fixed64 = 1,
			LengthDelimited = 2,
			StartGroup = 3,
			EndGroup = 4,
			Fixed32 = 5,
		}

		public static WireType GetTagWireType(uint tag)
		{
			return (WireType) Gpb.WireFormat.GetTagWireType(tag);
		}

		public static int GetTagFieldNumber(uint tag)
		{
			return Gpb.WireFormat.GetTagFieldNumber(tag);
		}

		public static uint MakeTag(int fieldNumber, WireType wireType)
		{
			return Gpb.WireFormat.MakeTag(fieldNumber, (Gpb.WireFormat.WireType) wireType);
		}

		public static bool IsEndGroupTag(uint tag)
		{
			return GetTagWireType(tag) == WireType.EndGroup;
		}
	}

	public static class ThrowHelper
	{
		public static void ThrowIfNull(object value, string name)
		{
			if (value == null)
				throw new ArgumentNullException(name);
		}
	}
}

namespace Google.ProtocolBuffers.Descriptors
{
	// The field kinds this runtime reads and writes.
	public enum FieldType
	{
		Double = 1,
		Float = 2,
		Int64 = 3,
		Int32 = 5,
		Bool = 8,
		String = 9,
		Message = 11,
		Bytes = 12,
		Enum = 14,
	}
}
