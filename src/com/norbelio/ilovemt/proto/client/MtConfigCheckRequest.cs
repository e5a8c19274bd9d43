/*
 * Defines a protocol-buffers-lite message with eight optional string fields, numbered 1 to 8, and
 * its Builder. Each field pairs a value with a has-flag, and a field's value is written, sized,
 * hashed, compared or merged only when its flag is set. A built message is not changed afterwards.
 * The Builder holds a result that starts out shared and read-only, and PrepareBuilder copies it
 * into a new instance before the first change. Parsing goes through the Builder's MergeFrom, which
 * maps wire tags or field names onto the fields, and BuildParsed then returns the result.
 */
using System;
using System.IO;
using Google.ProtocolBuffers;
using Google.ProtocolBuffers.Descriptors;
using pb = global::Google.ProtocolBuffers;

namespace com.norbelio.ilovemt.proto.client {
  #region Messages
  /// <summary>
  /// The message is immutable once built. Fields are only assigned by its nested Builder, which
  /// reaches the private backing fields directly.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class MtConfigCheckRequest : GeneratedMessageLite<MtConfigCheckRequest, MtConfigCheckRequest.Builder> {
    private MtConfigCheckRequest() { }
    /// <summary>
    /// This single empty instance is shared by every new or cleared Builder and by MergeFrom's
    /// early exit. It must never be modified, which is why PrepareBuilder copies before writing.
    /// </summary>
    private static readonly MtConfigCheckRequest defaultInstance = new MtConfigCheckRequest().MakeReadOnly();

    /// <summary>
    /// The field number goes into each wire tag as number * 8 + 2, with 2 being the
    /// length-delimited wire type. Field 1 therefore gives tag 10, which MergeFrom's switch and the
    /// tag table below both use.
    /// </summary>
    public const int MonsterListFieldNumber = 1;
    /// <summary>
    /// The flag, not the value, records presence. A field explicitly set to "" counts as present
    /// and is serialized, while an unset field also reads as "".
    /// </summary>
    private bool hasMonsterList;
    /// <summary>
    /// Starts as "" so the getter never returns null for an absent field. The Builder's Clear
    /// methods reset it to "" as well.
    /// </summary>
    private string monsterList_ = "";
    public bool HasMonsterList {
      get { return hasMonsterList; }
    }
    public string MonsterList {
      get { return monsterList_; }
    }

    public const int CardRankingsFieldNumber = 2;
    private bool hasCardRankings;
    private string cardRankings_ = "";
    public bool HasCardRankings {
      get { return hasCardRankings; }
    }
    public string CardRankings {
      get { return cardRankings_; }
    }

    public const int SysRankingsFieldNumber = 3;
    private bool hasSysRankings;
    private string sysRankings_ = "";
    public bool HasSysRankings {
      get { return hasSysRankings; }
    }
    public string SysRankings {
      get { return sysRankings_; }
    }

    public const int PveInfoFieldNumber = 4;
    private bool hasPveInfo;
    private string pveInfo_ = "";
    public bool HasPveInfo {
      get { return hasPveInfo; }
    }
    public string PveInfo {
      get { return pveInfo_; }
    }

    public const int ClientConfigFieldNumber = 5;
    private bool hasClientConfig;
    private string clientConfig_ = "";
    public bool HasClientConfig {
      get { return hasClientConfig; }
    }
    public string ClientConfig {
      get { return clientConfig_; }
    }

    public const int MaterialFieldNumber = 6;
    private bool hasMaterial;
    private string material_ = "";
    public bool HasMaterial {
      get { return hasMaterial; }
    }
    public string Material {
      get { return material_; }
    }

    public const int ItemInfoFieldNumber = 7;
    private bool hasItemInfo;
    private string itemInfo_ = "";
    public bool HasItemInfo {
      get { return hasItemInfo; }
    }
    public string ItemInfo {
      get { return itemInfo_; }
    }

    public const int ShareInfosFieldNumber = 8;
    private bool hasShareInfos;
    private string shareInfos_ = "";
    public bool HasShareInfos {
      get { return hasShareInfos; }
    }
    public string ShareInfos {
      get { return shareInfos_; }
    }

    public static MtConfigCheckRequest DefaultInstance {
      get { return defaultInstance; }
    }

    public override MtConfigCheckRequest DefaultInstanceForType {
      get { return DefaultInstance; }
    }

    protected override MtConfigCheckRequest ThisMessage {
      get { return this; }
    }

    /// <summary>
    /// The message has no required fields, so it always reports itself initialized and building
    /// never fails for lack of a value.
    /// </summary>
    public override bool IsInitialized {
      get {
        return true;
      }
    }
    #region Reflection
    /// <summary>
    /// The names are kept in ordinal sorted order because MergeFrom binary-searches this array.
    /// Adding a field means inserting its name in sorted position and its tag at the same index in
    /// the tag array.
    /// </summary>
    private static readonly string[] _mtConfigCheckRequestFieldNames = new string[] { "cardRankings", "clientConfig", "itemInfo", "material", "monsterList", "pveInfo", "shareInfos", "sysRankings" };
    /// <summary>
    /// This array runs parallel to the sorted names, so each entry is the tag for the name at the
    /// same index. For example, index 0 is "cardRankings", field 2, giving 2 * 8 + 2 = 18.
    /// </summary>
    private static readonly uint[] _mtConfigCheckRequestFieldTags = new uint[] { 18, 42, 58, 50, 10, 34, 66, 26 };
    /// <summary>
    /// Reading ClientProtocol.Descriptor forces that type's static initializer to run before this
    /// message is used. The comparison result itself is discarded.
    /// </summary>
    static MtConfigCheckRequest() {
      object.ReferenceEquals(ClientProtocol.Descriptor, null);
    }



    #endregion

    /// <summary>
    /// Writes the set fields in ascending field-number order. Each field_names index points to that
    /// field's slot in the alphabetically sorted names: monsterList, field 1, sits at index 4.
    /// </summary>
    public override void WriteTo(pb::ICodedOutputStream output) {
      int size = SerializedSize;
      string[] field_names = _mtConfigCheckRequestFieldNames;
      // Fields without a set flag are skipped entirely, so absent fields take no bytes in the
      // output.
      if (hasMonsterList) {
        output.WriteString(1, field_names[4], MonsterList);
      }
      if (hasCardRankings) {
        output.WriteString(2, field_names[0], CardRankings);
      }
      if (hasSysRankings) {
        output.WriteString(3, field_names[7], SysRankings);
      }
      if (hasPveInfo) {
        output.WriteString(4, field_names[5], PveInfo);
      }
      if (hasClientConfig) {
        output.WriteString(5, field_names[1], ClientConfig);
      }
      if (hasMaterial) {
        output.WriteString(6, field_names[3], Material);
      }
      if (hasItemInfo) {
        output.WriteString(7, field_names[2], ItemInfo);
      }
      if (hasShareInfos) {
        output.WriteString(8, field_names[6], ShareInfos);
      }
    }

    /// <summary>
    /// -1 marks the size as not yet computed. Caching is sound only because a built message's
    /// fields no longer change.
    /// </summary>
    private int memoizedSerializedSize = -1;
    public override int SerializedSize {
      get {
        int size = memoizedSerializedSize;
        // A cached size is returned without walking the fields again.
        if (size != -1) return size;
        
        // Each set field adds its tag, its length prefix and its UTF-8 bytes as computed by
        // ComputeStringSize. Unset fields add nothing, so an empty message has size 0.
        size = 0;
        if (hasMonsterList) {
          size += pb::CodedOutputStream.ComputeStringSize(1, MonsterList);
        }
        if (hasCardRankings) {
          size += pb::CodedOutputStream.ComputeStringSize(2, CardRankings);
        }
        if (hasSysRankings) {
          size += pb::CodedOutputStream.ComputeStringSize(3, SysRankings);
        }
        if (hasPveInfo) {
          size += pb::CodedOutputStream.ComputeStringSize(4, PveInfo);
        }
        if (hasClientConfig) {
          size += pb::CodedOutputStream.ComputeStringSize(5, ClientConfig);
        }
        if (hasMaterial) {
          size += pb::CodedOutputStream.ComputeStringSize(6, Material);
        }
        if (hasItemInfo) {
          size += pb::CodedOutputStream.ComputeStringSize(7, ItemInfo);
        }
        if (hasShareInfos) {
          size += pb::CodedOutputStream.ComputeStringSize(8, ShareInfos);
        }
        memoizedSerializedSize = size;
        return size;
      }
    }

    /// <summary>
    /// Starts from the type's hash and XORs in the hash of each present value. Absent fields
    /// contribute nothing, which keeps it consistent with Equals, where unset values are never
    /// compared.
    /// </summary>
    public override int GetHashCode() {
      int hash = GetType().GetHashCode();
      if (hasMonsterList) hash ^= monsterList_.GetHashCode();
      if (hasCardRankings) hash ^= cardRankings_.GetHashCode();
      if (hasSysRankings) hash ^= sysRankings_.GetHashCode();
      if (hasPveInfo) hash ^= pveInfo_.GetHashCode();
      if (hasClientConfig) hash ^= clientConfig_.GetHashCode();
      if (hasMaterial) hash ^= material_.GetHashCode();
      if (hasItemInfo) hash ^= itemInfo_.GetHashCode();
      if (hasShareInfos) hash ^= shareInfos_.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Returns false for null or any other type. Otherwise two messages are equal when their
    /// presence flags match field by field and every present value is equal as a string.
    /// </summary>
    public override bool Equals(object obj) {
      MtConfigCheckRequest other = obj as MtConfigCheckRequest;
      if (other == null) return false;
      // The first test catches a field present on one side only. The second compares values only
      // when both are present, so the hidden "" of an unset field never matters.
      if (hasMonsterList != other.hasMonsterList || (hasMonsterList && !monsterList_.Equals(other.monsterList_))) return false;
      if (hasCardRankings != other.hasCardRankings || (hasCardRankings && !cardRankings_.Equals(other.cardRankings_))) return false;
      if (hasSysRankings != other.hasSysRankings || (hasSysRankings && !sysRankings_.Equals(other.sysRankings_))) return false;
      if (hasPveInfo != other.hasPveInfo || (hasPveInfo && !pveInfo_.Equals(other.pveInfo_))) return false;
      if (hasClientConfig != other.hasClientConfig || (hasClientConfig && !clientConfig_.Equals(other.clientConfig_))) return false;
      if (hasMaterial != other.hasMaterial || (hasMaterial && !material_.Equals(other.material_))) return false;
      if (hasItemInfo != other.hasItemInfo || (hasItemInfo && !itemInfo_.Equals(other.itemInfo_))) return false;
      if (hasShareInfos != other.hasShareInfos || (hasShareInfos && !shareInfos_.Equals(other.shareInfos_))) return false;
      return true;
    }

    /// <summary>
    /// Each ParseFrom overload merges the input into a fresh Builder and returns BuildParsed's
    /// result. Unknown fields are passed to ParseUnknownField rather than causing an error.
    /// </summary>
    public static MtConfigCheckRequest ParseFrom(pb::ByteString data) {
      return ((Builder)CreateBuilder().MergeFrom(data)).BuildParsed();
    }
    public static MtConfigCheckRequest ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
    }
    
    public static MtConfigCheckRequest ParseFrom(byte[] data) {
      return ((Builder)CreateBuilder().MergeFrom(data)).BuildParsed();
    }
    public static MtConfigCheckRequest ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
    }

    public static MtConfigCheckRequest ParseFrom(Stream input) {
      return ((Builder)CreateBuilder().MergeFrom(input)).BuildParsed();
    }
    public static MtConfigCheckRequest ParseFrom(Stream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
    }

    /// <summary>
    /// Reads a length prefix first and parses only that many bytes, which allows several messages
    /// to follow one another on the same stream.
    /// </summary>
    public static MtConfigCheckRequest ParseDelimitedFrom(Stream input) {
      return CreateBuilder().MergeDelimitedFrom(input).BuildParsed();
    }
    public static MtConfigCheckRequest ParseDelimitedFrom(Stream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeDelimitedFrom(input, extensionRegistry)).BuildParsed();
    }

    public static MtConfigCheckRequest ParseFrom(pb::ICodedInputStream input) {
      return ((Builder)CreateBuilder().MergeFrom(input)).BuildParsed();
    }
    public static MtConfigCheckRequest ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
    }
    /// <summary>
    /// Does nothing beyond returning this. Read-only status is tracked by the Builder's
    /// resultIsReadOnly flag, not by the message.
    /// </summary>
    private MtConfigCheckRequest MakeReadOnly() {
      return this;
    }

    /// <summary>
    /// A new Builder starts from the shared default instance, and nothing is copied until the first
    /// change.
    /// </summary>
    public static Builder CreateBuilder() { return new Builder(); }
    /// <summary>
    /// The Builder shares this message as its read-only starting point, so the message itself is
    /// never altered by later edits.
    /// </summary>
    public override Builder ToBuilder() { return CreateBuilder(this); }
    public override Builder CreateBuilderForType() { return new Builder(); }
    public static Builder CreateBuilder(MtConfigCheckRequest prototype) {
      return new Builder(prototype);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Builder : GeneratedBuilderLite<MtConfigCheckRequest, Builder> {
      /// <summary>
      /// When true, result may be shared with DefaultInstance, a prototype or a message already
      /// returned. It must be copied before any field is written.
      /// </summary>
      private bool resultIsReadOnly;
      private MtConfigCheckRequest result;

      public Builder() {
        result = DefaultInstance;
        resultIsReadOnly = true;
      }

      internal Builder(MtConfigCheckRequest cloneFrom) {
        result = cloneFrom;
        resultIsReadOnly = true;
      }

      protected override Builder ThisBuilder {
        get { return this; }
      }
      /// <summary>
      /// Every mutating path calls this first. On the first write after a share, it swaps in a new
      /// message and merges the shared one into it. It clears the flag before merging because that
      /// merge re-enters PrepareBuilder, which must then see the new copy as writable.
      /// </summary>
      private MtConfigCheckRequest PrepareBuilder() {
        if (resultIsReadOnly) {
          MtConfigCheckRequest original = result;
          result = new MtConfigCheckRequest();
          resultIsReadOnly = false;
          MergeFrom(original);
        }
        return result;
      }

      /// <summary>
      /// This reads result directly without copying. Because IsInitialized always returns true, it
      /// is true too.
      /// </summary>
      public override bool IsInitialized {
        get { return result.IsInitialized; }
      }

      /// <summary>
      /// Asking the base class for the message being built forces a private writable copy.
      /// </summary>
      protected override MtConfigCheckRequest MessageBeingBuilt {
        get { return PrepareBuilder(); }
      }

      /// <summary>
      /// Drops any private copy by pointing back at the shared default, so the next edit copies
      /// again.
      /// </summary>
      public override Builder Clear() {
        result = DefaultInstance;
        resultIsReadOnly = true;
        return this;
      }

      /// <summary>
      /// A read-only result can be shared by the clone, since both Builders copy before writing. A
      /// writable result is merged into a new Builder so that the two do not share one mutable
      /// message.
      /// </summary>
      public override Builder Clone() {
        if (resultIsReadOnly) {
          return new Builder(result);
        } else {
          return new Builder().MergeFrom(result);
        }
      }

      public override MtConfigCheckRequest DefaultInstanceForType {
        get { return global::com.norbelio.ilovemt.proto.client.MtConfigCheckRequest.DefaultInstance; }
      }

      /// <summary>
      /// Hands out result and marks it read-only. If the Builder is then edited, PrepareBuilder
      /// copies first and leaves the returned message unchanged.
      /// </summary>
      public override MtConfigCheckRequest BuildPartial() {
        if (resultIsReadOnly) {
          return result;
        }
        resultIsReadOnly = true;
        return result.MakeReadOnly();
      }

      /// <summary>
      /// Another MtConfigCheckRequest takes the field-by-field merge below.
      /// </summary>
      public override Builder MergeFrom(pb::IMessageLite other) {
        if (other is MtConfigCheckRequest) {
          return MergeFrom((MtConfigCheckRequest) other);
        } else {
          // Messages of any other type are left to the base implementation.
          base.MergeFrom(other);
          return this;
        }
      }

      public override Builder MergeFrom(MtConfigCheckRequest other) {
        // Merging the shared empty default would change nothing, so it returns without making a
        // copy. The test is by reference, so an equal but separate empty message still goes
        // through the merge.
        if (other == global::com.norbelio.ilovemt.proto.client.MtConfigCheckRequest.DefaultInstance) return this;
        PrepareBuilder();
        // Only fields present in other overwrite the builder's values. Fields absent there keep
        // whatever this builder already holds, so a merge never clears anything.
        if (other.HasMonsterList) {
          MonsterList = other.MonsterList;
        }
        if (other.HasCardRankings) {
          CardRankings = other.CardRankings;
        }
        if (other.HasSysRankings) {
          SysRankings = other.SysRankings;
        }
        if (other.HasPveInfo) {
          PveInfo = other.PveInfo;
        }
        if (other.HasClientConfig) {
          ClientConfig = other.ClientConfig;
        }
        if (other.HasMaterial) {
          Material = other.Material;
        }
        if (other.HasItemInfo) {
          ItemInfo = other.ItemInfo;
        }
        if (other.HasShareInfos) {
          ShareInfos = other.ShareInfos;
        }
        return this;
      }

      public override Builder MergeFrom(pb::ICodedInputStream input) {
        return MergeFrom(input, pb::ExtensionRegistry.Empty);
      }

      /// <summary>
      /// Reads tags until the input ends, returns early on an end-group tag, and overwrites a field
      /// each time its tag reappears, so the last value read wins.
      /// </summary>
      public override Builder MergeFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
      PrepareBuilder();
        uint tag;
        string field_name;
        while (input.ReadTag(out tag, out field_name)) {
          // A zero tag with a field name comes from an input that identifies fields by name. The
          // name is mapped back to its numeric tag so the switch below can handle it.
          if(tag == 0 && field_name != null) {
            // This relies on the names array staying sorted under ordinal comparison. A miss gives
            // a negative index, and that unrecognised name is passed to ParseUnknownField.
            int field_ordinal = global::System.Array.BinarySearch(_mtConfigCheckRequestFieldNames, field_name, global::System.StringComparer.Ordinal);
            if(field_ordinal >= 0)
              tag = _mtConfigCheckRequestFieldTags[field_ordinal];
            else {
              ParseUnknownField(input, extensionRegistry, tag, field_name);
              continue;
            }
          }
          // Each case number is a field number times 8 plus 2. For example, 26 = 3 * 8 + 2 selects
          // SysRankings.
          switch (tag) {
            case 0: {
              // A tag of 0 that no name could resolve is not valid on the wire, so parsing stops
              // with an exception.
              throw pb::InvalidProtocolBufferException.InvalidTag();
            }
            default: {
              // An end-group tag ends this message when it is nested as a group, and control
              // returns to the enclosing parser.
              if (pb::WireFormat.IsEndGroupTag(tag)) {
                return this;
              }
              ParseUnknownField(input, extensionRegistry, tag, field_name);
              break;
            }
            case 10: {
              // ReadString fills the backing field in place. Its result becomes the presence flag,
              // so a field is marked present only once a value has actually been read.
              result.hasMonsterList = input.ReadString(ref result.monsterList_);
              break;
            }
            case 18: {
              result.hasCardRankings = input.ReadString(ref result.cardRankings_);
              break;
            }
            case 26: {
              result.hasSysRankings = input.ReadString(ref result.sysRankings_);
              break;
            }
            case 34: {
              result.hasPveInfo = input.ReadString(ref result.pveInfo_);
              break;
            }
            case 42: {
              result.hasClientConfig = input.ReadString(ref result.clientConfig_);
              break;
            }
            case 50: {
              result.hasMaterial = input.ReadString(ref result.material_);
              break;
            }
            case 58: {
              result.hasItemInfo = input.ReadString(ref result.itemInfo_);
              break;
            }
            case 66: {
              result.hasShareInfos = input.ReadString(ref result.shareInfos_);
              break;
            }
          }
        }

        return this;
      }


      /// <summary>
      /// Reads presence straight from result, without PrepareBuilder, so queries never force a
      /// copy.
      /// </summary>
      public bool HasMonsterList {
        get { return result.hasMonsterList; }
      }
      public string MonsterList {
        get { return result.MonsterList; }
        set { SetMonsterList(value); }
      }
      /// <summary>
      /// Rejects null before PrepareBuilder, so a failed call leaves the builder unchanged. The
      /// same pattern holds for every Set method below.
      /// </summary>
      public Builder SetMonsterList(string value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasMonsterList = true;
        result.monsterList_ = value;
        return this;
      }
      /// <summary>
      /// Marks the field absent and restores "". It still copies first, so a message already built
      /// keeps its value.
      /// </summary>
      public Builder ClearMonsterList() {
        PrepareBuilder();
        result.hasMonsterList = false;
        result.monsterList_ = "";
        return this;
      }

      public bool HasCardRankings {
        get { return result.hasCardRankings; }
      }
      public string CardRankings {
        get { return result.CardRankings; }
        set { SetCardRankings(value); }
      }
      public Builder SetCardRankings(string value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasCardRankings = true;
        result.cardRankings_ = value;
        return this;
      }
      public Builder ClearCardRankings() {
        PrepareBuilder();
        result.hasCardRankings = false;
        result.cardRankings_ = "";
        return this;
      }

      public bool HasSysRankings {
        get { return result.hasSysRankings; }
      }
      public string SysRankings {
        get { return result.SysRankings; }
        set { SetSysRankings(value); }
      }
      public Builder SetSysRankings(string value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasSysRankings = true;
        result.sysRankings_ = value;
        return this;
      }
      public Builder ClearSysRankings() {
        PrepareBuilder();
        result.hasSysRankings = false;
        result.sysRankings_ = "";
        return this;
      }

      public bool HasPveInfo {
        get { return result.hasPveInfo; }
      }
      public string PveInfo {
        get { return result.PveInfo; }
        set { SetPveInfo(value); }
      }
      public Builder SetPveInfo(string value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasPveInfo = true;
        result.pveInfo_ = value;
        return this;
      }
      public Builder ClearPveInfo() {
        PrepareBuilder();
        result.hasPveInfo = false;
        result.pveInfo_ = "";
        return this;
      }

      public bool HasClientConfig {
        get { return result.hasClientConfig; }
      }
      public string ClientConfig {
        get { return result.ClientConfig; }
        set { SetClientConfig(value); }
      }
      public Builder SetClientConfig(string value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasClientConfig = true;
        result.clientConfig_ = value;
        return this;
      }
      public Builder ClearClientConfig() {
        PrepareBuilder();
        result.hasClientConfig = false;
        result.clientConfig_ = "";
        return this;
      }

      public bool HasMaterial {
        get { return result.hasMaterial; }
      }
      public string Material {
        get { return result.Material; }
        set { SetMaterial(value); }
      }
      public Builder SetMaterial(string value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasMaterial = true;
        result.material_ = value;
        return this;
      }
      public Builder ClearMaterial() {
        PrepareBuilder();
        result.hasMaterial = false;
        result.material_ = "";
        return this;
      }

      public bool HasItemInfo {
        get { return result.hasItemInfo; }
      }
      public string ItemInfo {
        get { return result.ItemInfo; }
        set { SetItemInfo(value); }
      }
      public Builder SetItemInfo(string value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasItemInfo = true;
        result.itemInfo_ = value;
        return this;
      }
      public Builder ClearItemInfo() {
        PrepareBuilder();
        result.hasItemInfo = false;
        result.itemInfo_ = "";
        return this;
      }

      public bool HasShareInfos {
        get { return result.hasShareInfos; }
      }
      public string ShareInfos {
        get { return result.ShareInfos; }
        set { SetShareInfos(value); }
      }
      public Builder SetShareInfos(string value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasShareInfos = true;
        result.shareInfos_ = value;
        return this;
      }
      /// <summary>
      /// Like the other Clear methods, this empties only the builder's copy. A later merge in which
      /// other sets ShareInfos can set it again.
      /// </summary>
      public Builder ClearShareInfos() {
        PrepareBuilder();
        result.hasShareInfos = false;
        result.shareInfos_ = "";
        return this;
      }
    }
  }

  #endregion
  
}
