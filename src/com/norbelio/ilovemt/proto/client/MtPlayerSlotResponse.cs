/*
 * A protocol buffer message that carries a list of PlayerSlot entries, a list of PlayerCard
 * entries and an optional int32 HeroPower, with a nested Builder for constructing and parsing it.
 * Built instances are frozen through MakeReadOnly. The Builder works copy-on-write: it shares a
 * frozen message until the first change, when PrepareBuilder swaps in a private mutable copy. All
 * ParseFrom overloads create a fresh Builder, merge the input into it and build the result.
 * Serialization writes fields in number order and caches the computed size.
 */
using pb = global::Google.ProtocolBuffers;
using pbc = global::Google.ProtocolBuffers.Collections;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace com.norbelio.ilovemt.proto.client {
  #region Messages
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class MtPlayerSlotResponse : pb::GeneratedMessageLite<MtPlayerSlotResponse, MtPlayerSlotResponse.Builder> {
    private MtPlayerSlotResponse() {}
    /// <summary>
    /// Shared empty message; its lists are frozen so no caller can add to it, and builders start
    /// from it without copying.
    /// </summary>
    private static readonly MtPlayerSlotResponse defaultInstance = new MtPlayerSlotResponse().MakeReadOnly();
    /// <summary>
    /// Must stay in ordinal sorted order because the parser binary-searches it. The tag array below
    /// is parallel to it.
    /// </summary>
    private static readonly string[] _mtPlayerSlotResponseFieldNames = new string[] { "heroPower", "playerAnimal", "playerPackage" };
    /// <summary>
    /// Each tag is (field number &lt;&lt; 3) | wire type: heroPower is 3&lt;&lt;3|0 = 24 (varint),
    /// playerAnimal is 2&lt;&lt;3|2 = 18 and playerPackage is 1&lt;&lt;3|2 = 10 (length-delimited).
    /// </summary>
    private static readonly uint[] _mtPlayerSlotResponseFieldTags = new uint[] { 24, 18, 10 };
    
    static MtPlayerSlotResponse() {
      // Reading ClientProtocol.Descriptor makes that class initialize before this one is used; the
      // comparison result is discarded.
      object.ReferenceEquals(global::com.norbelio.ilovemt.proto.client.ClientProtocol.Descriptor, null);
    }

    public static MtPlayerSlotResponse DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override MtPlayerSlotResponse DefaultInstanceForType {
      get { return DefaultInstance; }
    }
    
    protected override MtPlayerSlotResponse ThisMessage {
      get { return this; }
    }
    
    public const int PlayerPackageFieldNumber = 1;
    private pbc::PopsicleList<global::com.norbelio.ilovemt.proto.client.PlayerSlot> playerPackage_ = new pbc::PopsicleList<global::com.norbelio.ilovemt.proto.client.PlayerSlot>();
    public scg::IList<global::com.norbelio.ilovemt.proto.client.PlayerSlot> PlayerPackageList {
      get { return playerPackage_; }
    }
    public int PlayerPackageCount {
      get { return playerPackage_.Count; }
    }
    public global::com.norbelio.ilovemt.proto.client.PlayerSlot GetPlayerPackage(int index) {
      return playerPackage_[index];
    }
    
    public const int PlayerAnimalFieldNumber = 2;
    private pbc::PopsicleList<global::com.norbelio.ilovemt.proto.client.PlayerCard> playerAnimal_ = new pbc::PopsicleList<global::com.norbelio.ilovemt.proto.client.PlayerCard>();
    public scg::IList<global::com.norbelio.ilovemt.proto.client.PlayerCard> PlayerAnimalList {
      get { return playerAnimal_; }
    }
    public int PlayerAnimalCount {
      get { return playerAnimal_.Count; }
    }
    public global::com.norbelio.ilovemt.proto.client.PlayerCard GetPlayerAnimal(int index) {
      return playerAnimal_[index];
    }
    
    public const int HeroPowerFieldNumber = 3;
    /// <summary>
    /// Tracks presence separately from the value, so a HeroPower explicitly set to 0 is still
    /// written and compared.
    /// </summary>
    private bool hasHeroPower;
    private int heroPower_;
    public bool HasHeroPower {
      get { return hasHeroPower; }
    }
    public int HeroPower {
      get { return heroPower_; }
    }
    
    /// <summary>
    /// Only the PlayerCard elements are checked, and the first one that reports false makes the
    /// whole message false; an empty list counts as initialized.
    /// </summary>
    public override bool IsInitialized {
      get {
        foreach (global::com.norbelio.ilovemt.proto.client.PlayerCard element in PlayerAnimalList) {
          if (!element.IsInitialized) return false;
        }
        return true;
      }
    }
    
    public override void WriteTo(pb::ICodedOutputStream output) {
      // Reading SerializedSize fills the memoized size before any bytes are written; the local
      // itself is not used again.
      int size = SerializedSize;
      string[] field_names = _mtPlayerSlotResponseFieldNames;
      // Empty lists and an unset HeroPower are skipped entirely. The field_names indices are
      // reversed against field numbers because that array is sorted by name.
      if (playerPackage_.Count > 0) {
        output.WriteMessageArray(1, field_names[2], playerPackage_);
      }
      if (playerAnimal_.Count > 0) {
        output.WriteMessageArray(2, field_names[1], playerAnimal_);
      }
      if (hasHeroPower) {
        output.WriteInt32(3, field_names[0], HeroPower);
      }
    }
    
    /// <summary>
    /// -1 means not yet computed; once a size is stored, later reads return it without rescanning
    /// the lists.
    /// </summary>
    private int memoizedSerializedSize = -1;
    public override int SerializedSize {
      get {
        int size = memoizedSerializedSize;
        if (size != -1) return size;
        
        size = 0;
        foreach (global::com.norbelio.ilovemt.proto.client.PlayerSlot element in PlayerPackageList) {
          // Each element costs its tag, a length prefix and its own encoded size.
          size += pb::CodedOutputStream.ComputeMessageSize(1, element);
        }
        foreach (global::com.norbelio.ilovemt.proto.client.PlayerCard element in PlayerAnimalList) {
          size += pb::CodedOutputStream.ComputeMessageSize(2, element);
        }
        if (hasHeroPower) {
          size += pb::CodedOutputStream.ComputeInt32Size(3, HeroPower);
        }
        memoizedSerializedSize = size;
        return size;
      }
    }
    
    public override int GetHashCode() {
      // XOR makes the hash independent of element order, so lists with the same elements in a
      // different order hash alike even though Equals tells them apart. Two equal entries in a
      // list cancel each other out.
      int hash = GetType().GetHashCode();
    foreach(global::com.norbelio.ilovemt.proto.client.PlayerSlot i in playerPackage_)
      hash ^= i.GetHashCode();
    foreach(global::com.norbelio.ilovemt.proto.client.PlayerCard i in playerAnimal_)
      hash ^= i.GetHashCode();
      if (hasHeroPower) hash ^= heroPower_.GetHashCode();
      return hash;
    }
    
    public override bool Equals(object obj) {
      MtPlayerSlotResponse other = obj as MtPlayerSlotResponse;
      if (other == null) return false;
      // Lists compare element by element in order, so [A,B] and [B,A] are unequal.
      if (playerPackage_.Count != other.playerPackage_.Count) return false;
      for (int ix=0; ix < playerPackage_.Count; ix++) {
        if (!playerPackage_[ix].Equals(other.playerPackage_[ix])) return false;
      }
      if (playerAnimal_.Count != other.playerAnimal_.Count) return false;
      for (int ix=0; ix < playerAnimal_.Count; ix++) {
        if (!playerAnimal_[ix].Equals(other.playerAnimal_[ix])) return false;
      }
      // HeroPower values are compared only when both messages have it set; presence must match
      // either way.
      if (hasHeroPower != other.hasHeroPower || (hasHeroPower && !heroPower_.Equals(other.heroPower_))) return false;
      return true;
    }
    
    #region Parsing
    
    public static MtPlayerSlotResponse ParseFrom(pb::ByteString data) {
      // The same path is used by every overload: start a fresh builder, merge the bytes into it,
      // then build the parsed message.
      return CreateBuilder().MergeFrom(data).BuildParsed();
    }
    public static MtPlayerSlotResponse ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
      return CreateBuilder().MergeFrom(data, extensionRegistry).BuildParsed();
    }
    public static MtPlayerSlotResponse ParseFrom(byte[] data) {
      return CreateBuilder().MergeFrom(data).BuildParsed();
    }
    public static MtPlayerSlotResponse ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
      return CreateBuilder().MergeFrom(data, extensionRegistry).BuildParsed();
    }
    public static MtPlayerSlotResponse ParseFrom(global::System.IO.Stream input) {
      return CreateBuilder().MergeFrom(input).BuildParsed();
    }
    public static MtPlayerSlotResponse ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
      return CreateBuilder().MergeFrom(input, extensionRegistry).BuildParsed();
    }
    public static MtPlayerSlotResponse ParseDelimitedFrom(global::System.IO.Stream input) {
      // Reads a length prefix first, so several messages can follow one another on the same
      // stream.
      return CreateBuilder().MergeDelimitedFrom(input).BuildParsed();
    }
    public static MtPlayerSlotResponse ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
      return CreateBuilder().MergeDelimitedFrom(input, extensionRegistry).BuildParsed();
    }
    public static MtPlayerSlotResponse ParseFrom(pb::ICodedInputStream input) {
      return CreateBuilder().MergeFrom(input).BuildParsed();
    }
    public static MtPlayerSlotResponse ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
      return CreateBuilder().MergeFrom(input, extensionRegistry).BuildParsed();
    }
    #endregion
    /// <summary>
    /// Freezes both lists in place and returns the same instance so it can be used inline in the
    /// field initializer.
    /// </summary>
    private MtPlayerSlotResponse MakeReadOnly() {
      playerPackage_.MakeReadOnly();
      playerAnimal_.MakeReadOnly();
      return this;
    }
    
    public static Builder CreateBuilder() { return new Builder(); }
    public override Builder ToBuilder() { return CreateBuilder(this); }
    public override Builder CreateBuilderForType() { return new Builder(); }
    public static Builder CreateBuilder(MtPlayerSlotResponse prototype) {
      return new Builder(prototype);
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Builder : pb::GeneratedBuilderLite<MtPlayerSlotResponse, Builder> {
      /// <summary>
      /// When true, result may be shared with other holders and must be copied before any change.
      /// </summary>
      private bool resultIsReadOnly;
      private MtPlayerSlotResponse result;
      
      public Builder() {
        // The constructor does not allocate; the default instance is shared until the first write.
        result = DefaultInstance;
        resultIsReadOnly = true;
      }
      internal Builder(MtPlayerSlotResponse cloneFrom) {
        result = cloneFrom;
        resultIsReadOnly = true;
      }
      
      protected override Builder ThisBuilder {
        get { return this; }
      }
      
      /// <summary>
      /// Copy-on-write step that every mutator calls first. It merges the shared original into a
      /// new message, so the shared instance is never modified.
      /// </summary>
      private MtPlayerSlotResponse PrepareBuilder() {
        if (resultIsReadOnly) {
          MtPlayerSlotResponse original = result;
          result = new MtPlayerSlotResponse();
          resultIsReadOnly = false;
          MergeFrom(original);
        }
        return result;
      }
      
      public override bool IsInitialized {
        get { return result.IsInitialized; }
      }
      
      protected override MtPlayerSlotResponse MessageBeingBuilt {
        get { return PrepareBuilder(); }
      }
      
      /// <summary>
      /// Drops any private copy and returns to sharing the default instance.
      /// </summary>
      public override Builder Clear() {
        result = DefaultInstance;
        resultIsReadOnly = true;
        return this;
      }
      
      public override Builder Clone() {
        if (resultIsReadOnly) {
          // A frozen result can be shared by both builders. A mutable one is copied into a fresh
          // builder so that later edits to either builder stay separate.
          return new Builder(result);
        } else {
          return new Builder().MergeFrom(result);
        }
      }
      
      public override MtPlayerSlotResponse DefaultInstanceForType {
        get { return global::com.norbelio.ilovemt.proto.client.MtPlayerSlotResponse.DefaultInstance; }
      }
      
      /// <summary>
      /// No initialization check is made here. The returned message is frozen, and any later edit
      /// on this builder copies it first, so the built message does not change.
      /// </summary>
      public override MtPlayerSlotResponse BuildPartial() {
        if (resultIsReadOnly) {
          return result;
        }
        resultIsReadOnly = true;
        return result.MakeReadOnly();
      }
      
      public override Builder MergeFrom(pb::IMessageLite other) {
        // Messages of any other type are handled by the base builder.
        if (other is MtPlayerSlotResponse) {
          return MergeFrom((MtPlayerSlotResponse) other);
        } else {
          base.MergeFrom(other);
          return this;
        }
      }
      
      public override Builder MergeFrom(MtPlayerSlotResponse other) {
        // Reference check: merging the empty shared instance changes nothing and avoids a copy.
        if (other == global::com.norbelio.ilovemt.proto.client.MtPlayerSlotResponse.DefaultInstance) return this;
        PrepareBuilder();
        if (other.playerPackage_.Count != 0) {
          // Repeated fields are appended, not replaced: merging [B] into [A] gives [A,B].
          result.playerPackage_.Add(other.playerPackage_);
        }
        if (other.playerAnimal_.Count != 0) {
          result.playerAnimal_.Add(other.playerAnimal_);
        }
        // A scalar is overwritten only when the other message has it set, so an unset HeroPower
        // leaves the current value alone.
        if (other.HasHeroPower) {
          HeroPower = other.HeroPower;
        }
        return this;
      }
      
      public override Builder MergeFrom(pb::ICodedInputStream input) {
        return MergeFrom(input, pb::ExtensionRegistry.Empty);
      }
      
      public override Builder MergeFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
        PrepareBuilder();
        uint tag;
        string field_name;
        // Loops until ReadTag reports the end of input. Repeated fields read this way are appended
        // to what the builder already holds.
        while (input.ReadTag(out tag, out field_name)) {
          // Some inputs report a field name instead of a numeric tag; the name is mapped to its
          // tag through the sorted name array.
          if(tag == 0 && field_name != null) {
            int field_ordinal = global::System.Array.BinarySearch(_mtPlayerSlotResponseFieldNames, field_name, global::System.StringComparer.Ordinal);
            if(field_ordinal >= 0)
              tag = _mtPlayerSlotResponseFieldTags[field_ordinal];
            else {
              // A name not found in the array is passed to the unknown-field handler, and reading
              // moves on.
              ParseUnknownField(input, extensionRegistry, tag, field_name);
              continue;
            }
          }
          switch (tag) {
            case 0: {
              // A zero tag with no name cannot be a valid field.
              throw pb::InvalidProtocolBufferException.InvalidTag();
            }
            default: {
              // An end-group tag ends this message's portion of the input and returns without
              // consuming more.
              if (pb::WireFormat.IsEndGroupTag(tag)) {
                return this;
              }
              ParseUnknownField(input, extensionRegistry, tag, field_name);
              break;
            }
            case 10: {
              input.ReadMessageArray(tag, field_name, result.playerPackage_, global::com.norbelio.ilovemt.proto.client.PlayerSlot.DefaultInstance, extensionRegistry);
              break;
            }
            case 18: {
              input.ReadMessageArray(tag, field_name, result.playerAnimal_, global::com.norbelio.ilovemt.proto.client.PlayerCard.DefaultInstance, extensionRegistry);
              break;
            }
            case 24: {
              // The presence flag is set from ReadInt32's return value, so it is true only when an
              // int32 was read.
              result.hasHeroPower = input.ReadInt32(ref result.heroPower_);
              break;
            }
          }
        }
        
        return this;
      }
      
      
      public pbc::IPopsicleList<global::com.norbelio.ilovemt.proto.client.PlayerSlot> PlayerPackageList {
        // Returns the builder's own mutable list, so editing it edits the builder. It is taken
        // after PrepareBuilder so the shared instance is never exposed for writing.
        get { return PrepareBuilder().playerPackage_; }
      }
      public int PlayerPackageCount {
        // Reads from result without PrepareBuilder, so counting or getting never forces a copy.
        get { return result.PlayerPackageCount; }
      }
      public global::com.norbelio.ilovemt.proto.client.PlayerSlot GetPlayerPackage(int index) {
        return result.GetPlayerPackage(index);
      }
      public Builder SetPlayerPackage(int index, global::com.norbelio.ilovemt.proto.client.PlayerSlot value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.playerPackage_[index] = value;
        return this;
      }
      public Builder SetPlayerPackage(int index, global::com.norbelio.ilovemt.proto.client.PlayerSlot.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        // The given builder is built at call time; later changes to that builder do not affect
        // this list.
        result.playerPackage_[index] = builderForValue.Build();
        return this;
      }
      public Builder AddPlayerPackage(global::com.norbelio.ilovemt.proto.client.PlayerSlot value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.playerPackage_.Add(value);
        return this;
      }
      public Builder AddPlayerPackage(global::com.norbelio.ilovemt.proto.client.PlayerSlot.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.playerPackage_.Add(builderForValue.Build());
        return this;
      }
      public Builder AddRangePlayerPackage(scg::IEnumerable<global::com.norbelio.ilovemt.proto.client.PlayerSlot> values) {
        PrepareBuilder();
        // Unlike the single-item adders, there is no null check on the sequence here.
        result.playerPackage_.Add(values);
        return this;
      }
      public Builder ClearPlayerPackage() {
        PrepareBuilder();
        result.playerPackage_.Clear();
        return this;
      }
      
      /// <summary>
      /// Same rules as PlayerPackageList: preparing first keeps the shared instance untouched.
      /// </summary>
      public pbc::IPopsicleList<global::com.norbelio.ilovemt.proto.client.PlayerCard> PlayerAnimalList {
        get { return PrepareBuilder().playerAnimal_; }
      }
      public int PlayerAnimalCount {
        get { return result.PlayerAnimalCount; }
      }
      public global::com.norbelio.ilovemt.proto.client.PlayerCard GetPlayerAnimal(int index) {
        return result.GetPlayerAnimal(index);
      }
      public Builder SetPlayerAnimal(int index, global::com.norbelio.ilovemt.proto.client.PlayerCard value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.playerAnimal_[index] = value;
        return this;
      }
      public Builder SetPlayerAnimal(int index, global::com.norbelio.ilovemt.proto.client.PlayerCard.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        // The element is built immediately, so the stored PlayerCard is a snapshot of the
        // builder's state at this point.
        result.playerAnimal_[index] = builderForValue.Build();
        return this;
      }
      public Builder AddPlayerAnimal(global::com.norbelio.ilovemt.proto.client.PlayerCard value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.playerAnimal_.Add(value);
        return this;
      }
      public Builder AddPlayerAnimal(global::com.norbelio.ilovemt.proto.client.PlayerCard.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.playerAnimal_.Add(builderForValue.Build());
        return this;
      }
      public Builder AddRangePlayerAnimal(scg::IEnumerable<global::com.norbelio.ilovemt.proto.client.PlayerCard> values) {
        PrepareBuilder();
        result.playerAnimal_.Add(values);
        return this;
      }
      public Builder ClearPlayerAnimal() {
        PrepareBuilder();
        result.playerAnimal_.Clear();
        return this;
      }
      
      public bool HasHeroPower {
        get { return result.hasHeroPower; }
      }
      public int HeroPower {
        get { return result.HeroPower; }
        // The setter goes through SetHeroPower, so it also sets the presence flag.
        set { SetHeroPower(value); }
      }
      public Builder SetHeroPower(int value) {
        PrepareBuilder();
        result.hasHeroPower = true;
        result.heroPower_ = value;
        return this;
      }
      public Builder ClearHeroPower() {
        PrepareBuilder();
        // Clearing resets both the flag and the value, so a cleared field is skipped on write and
        // ignored by Equals.
        result.hasHeroPower = false;
        result.heroPower_ = 0;
        return this;
      }
    }
  }
  
  #endregion
  
}
