// Stand-in for the protobuf-csharp-port lite runtime: the message and builder bases the generated classes derive from.
using System;
using System.Collections.Generic;
using System.IO;
using Gpb = global::Google.Protobuf;

namespace Google.ProtocolBuffers
{
	public interface IMessageLite
	{
		bool IsInitialized { get; }
		int SerializedSize { get; }
		void WriteTo(ICodedOutputStream output);
		void WriteTo(Stream output);
		void WriteDelimitedTo(Stream output);
		byte[] ToByteArray();
		ByteString ToByteString();
		IBuilderLite WeakCreateBuilderForType();
	}

	public interface IBuilderLite
	{
		bool IsInitialized { get; }
		IBuilderLite WeakMergeFrom(ICodedInputStream input);
		IBuilderLite WeakMergeFrom(ICodedInputStream input, ExtensionRegistry registry);
		IMessageLite WeakBuild();
		IMessageLite WeakBuildPartial();
	}

	public abstract class GeneratedMessageLite<TMessage, TBuilder> : IMessageLite
		where TMessage : GeneratedMessageLite<TMessage, TBuilder>
		where TBuilder : GeneratedBuilderLite<TMessage, TBuilder>
	{
		public abstract TMessage DefaultInstanceForType { get; }
		protected abstract TMessage ThisMessage { get; }
		public abstract bool IsInitialized { get; }
		public abstract int SerializedSize { get; }
		public abstract void WriteTo(ICodedOutputStream output);
		public abstract TBuilder ToBuilder();
		public abstract TBuilder CreateBuilderForType();

		public byte[] ToByteArray()
		{
			byte[] data = new byte[SerializedSize];
			Gpb.CodedOutputStream output = new Gpb.CodedOutputStream(data);
			WriteTo(new BinaryOutput(output));
			output.CheckNoSpaceLeft();
			return data;
		}

		public ByteString ToByteString()
		{
			return ByteString.CopyFrom(ToByteArray());
		}

		public void WriteTo(Stream output)
		{
			Gpb.CodedOutputStream coded = new Gpb.CodedOutputStream(output, true);
			WriteTo(new BinaryOutput(coded));
			coded.Flush();
		}

		public void WriteDelimitedTo(Stream output)
		{
			Gpb.CodedOutputStream coded = new Gpb.CodedOutputStream(output, true);
			coded.WriteLength(SerializedSize);
			WriteTo(new BinaryOutput(coded));
			coded.Flush();
		}

		// Text format, as TextFormat.Merge reads it back.
		public override string ToString()
		{
			TextOutput output = new TextOutput();
			WriteTo(output);
			return output.ToString();
		}

		IBuilderLite IMessageLite.WeakCreateBuilderForType()
		{
			return CreateBuilderForType();
		}
	}

	public abstract class GeneratedBuilderLite<TMessage, TBuilder> : IBuilderLite
		where TMessage : GeneratedMessageLite<TMessage, TBuilder>
		where TBuilder : GeneratedBuilderLite<TMessage, TBuilder>
	{
		protected abstract TBuilder ThisBuilder { get; }
		protected abstract TMessage MessageBeingBuilt { get; }
		public abstract bool IsInitialized { get; }
		public abstract TMessage DefaultInstanceForType { get; }
		public abstract TBuilder Clear();
		public abstract TBuilder Clone();
		public abstract TMessage BuildPartial();
		public abstract TBuilder MergeFrom(TMessage other);
		public abstract TBuilder MergeFrom(ICodedInputStream input, ExtensionRegistry extensionRegistry);

		public virtual TBuilder MergeFrom(ICodedInputStream input)
		{
			return MergeFrom(input, ExtensionRegistry.Empty);
		}

		// Reached only for a message of another type, which the lite runtime cannot merge: nothing changes.
		public virtual TBuilder MergeFrom(IMessageLite other)
		{
			return ThisBuilder;
		}

		public TBuilder MergeFrom(ByteString data)
		{
			return MergeFrom(data, ExtensionRegistry.Empty);
		}

		public TBuilder MergeFrom(ByteString data, ExtensionRegistry extensionRegistry)
		{
			return MergeWire(data.Bytes.CreateCodedInput(), extensionRegistry);
		}

		public TBuilder MergeFrom(byte[] data)
		{
			return MergeFrom(data, ExtensionRegistry.Empty);
		}

		public TBuilder MergeFrom(byte[] data, ExtensionRegistry extensionRegistry)
		{
			return MergeWire(new Gpb.CodedInputStream(data), extensionRegistry);
		}

		public TBuilder MergeFrom(Stream input)
		{
			return MergeFrom(input, ExtensionRegistry.Empty);
		}

		public TBuilder MergeFrom(Stream input, ExtensionRegistry extensionRegistry)
		{
			return MergeWire(new Gpb.CodedInputStream(input, true), extensionRegistry);
		}

		// Malformed input is reported as this runtime's InvalidProtocolBufferException.
		private TBuilder MergeWire(Gpb.CodedInputStream input, ExtensionRegistry extensionRegistry)
		{
			try
			{
				return MergeFrom(new BinaryInput(input), extensionRegistry);
			}
			catch (Gpb.InvalidProtocolBufferException e)
			{
				throw new InvalidProtocolBufferException(e.Message);
			}
		}

		public TBuilder MergeDelimitedFrom(Stream input)
		{
			return MergeDelimitedFrom(input, ExtensionRegistry.Empty);
		}

		// Reads the length prefix byte by byte so that nothing past this message is taken from the stream.
		public TBuilder MergeDelimitedFrom(Stream input, ExtensionRegistry extensionRegistry)
		{
			List<byte> prefix = new List<byte>();
			int b;
			do
			{
				b = input.ReadByte();
				if (b < 0)
					throw new InvalidProtocolBufferException("Stream ended inside a length prefix.");
				prefix.Add((byte) b);
			} while ((b & 0x80) != 0 && prefix.Count < 5);
			byte[] data = new byte[new Gpb.CodedInputStream(prefix.ToArray()).ReadLength()];
			input.ReadExactly(data);
			return MergeFrom(data, extensionRegistry);
		}

		// Lite keeps no unknown fields: the field is skipped.
		protected virtual bool ParseUnknownField(ICodedInputStream input, ExtensionRegistry extensionRegistry, uint tag, string fieldName)
		{
			return input.SkipField();
		}

		public TMessage Build()
		{
			if (!IsInitialized)
				throw new UninitializedMessageException(typeof(TMessage).Name);
			return BuildPartial();
		}

		public TMessage BuildParsed()
		{
			if (!IsInitialized)
				throw new InvalidProtocolBufferException("Message " + typeof(TMessage).Name + " is missing required fields.");
			return BuildPartial();
		}

		IBuilderLite IBuilderLite.WeakMergeFrom(ICodedInputStream input)
		{
			return MergeFrom(input);
		}

		IBuilderLite IBuilderLite.WeakMergeFrom(ICodedInputStream input, ExtensionRegistry registry)
		{
			return MergeFrom(input, registry);
		}

		IMessageLite IBuilderLite.WeakBuild()
		{
			return Build();
		}

		IMessageLite IBuilderLite.WeakBuildPartial()
		{
			return BuildPartial();
		}
	}
}
