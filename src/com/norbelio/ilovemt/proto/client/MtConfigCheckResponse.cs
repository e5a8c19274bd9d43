/*
 * Holds an immutable protocol-buffers message made of up to eight optional nested messages, with
 * field numbers 1 to 8, and the Builder that creates and edits it. Instances come only from a
 * Builder. It first shares a read-only instance, either the empty default or a prototype. It
 * copies that into a private instance on the first edit and hands it out as read-only from
 * BuildPartial. Every ParseFrom feeds its input to a new Builder's MergeFrom, which routes each
 * tag to a nested builder. WriteTo and SerializedSize visit the same fields in field-number order
 * and handle only those whose presence flag is set.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbc = global::Google.ProtocolBuffers.Collections;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace com.norbelio.ilovemt.proto.client {
  #region Messages

  /// <summary>
  /// Each of the eight fields is a presence flag plus a reference. The flag, not the reference,
  /// decides whether the field exists; the public getter returns the nested type's default instance
  /// when the reference is null.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class MtConfigCheckResponse : pb::GeneratedMessageLite<MtConfigCheckResponse, MtConfigCheckResponse.Builder> {
    /// <summary>
    /// Private, so instances come only from the static default, the Builder's PrepareBuilder, or
    /// parsing.
    /// </summary>
    private MtConfigCheckResponse() { }
    /// <summary>
    /// The shared empty message, with every flag false and every reference null. Builders start by
    /// sharing it, and the Builder's MergeFrom treats an argument that is this same reference as
    /// having nothing to merge.
    /// </summary>
    private static readonly MtConfigCheckResponse defaultInstance = new MtConfigCheckResponse().MakeReadOnly();
    /// <summary>
    /// Sorted by ordinal string order, which the Array.BinarySearch in the Builder's MergeFrom
    /// relies on. WriteTo indexes into it, so monster is at index 5 and config at index 0.
    /// </summary>
    private static readonly string[] _mtConfigCheckResponseFieldNames = new string[] { "config", "itemCardRankDetail", "itemInfo", "itemSysRankingsDetail", "material", "monster", "pveInfo", "shareInfos" };
    /// <summary>
    /// Parallel to the names array: each entry is the wire tag for the name at the same index,
    /// computed as field number &lt;&lt; 3 | 2, where 2 is the length-delimited wire type. For
    /// config, field 5: 5 &lt;&lt; 3 | 2 = 42. For monster, field 1: 1 &lt;&lt; 3 | 2 = 10.
    /// Reordering one array without the other would send names to the wrong fields.
    /// </summary>
    private static readonly uint[] _mtConfigCheckResponseFieldTags = new uint[] { 42, 18, 58, 26, 50, 10, 34, 66 };
    public static MtConfigCheckResponse DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override MtConfigCheckResponse DefaultInstanceForType {
      get { return DefaultInstance; }
    }
    
    /// <summary>
    /// Lets the base class get this instance typed as MtConfigCheckResponse.
    /// </summary>
    protected override MtConfigCheckResponse ThisMessage {
      get { return this; }
    }
    
    /// <summary>
    /// Field numbers go on the wire and must agree with the tag table above and with the case
    /// labels in the Builder's MergeFrom.
    /// </summary>
    public const int MonsterFieldNumber = 1;
    /// <summary>
    /// Changed only by the Builder. True means the field was set or read, even when its value
    /// equals the nested type's empty default.
    /// </summary>
    private bool hasMonster;
    private com.norbelio.ilovemt.proto.client.MtDisplayMonsterResponse monster_;
    public bool HasMonster {
      get { return hasMonster; }
    }
    public com.norbelio.ilovemt.proto.client.MtDisplayMonsterResponse Monster {
      // Never returns null: an unset field reads as the shared default, so HasMonster is the only
      // way to tell an absent field from an empty one.
      get { return monster_ ?? global::com.norbelio.ilovemt.proto.client.MtDisplayMonsterResponse.DefaultInstance; }
    }

    public const int ItemCardRankDetailFieldNumber = 2;
    private bool hasItemCardRankDetail;
    private com.norbelio.ilovemt.proto.client.MtCardRankingsResponse itemCardRankDetail_;
    public bool HasItemCardRankDetail {
      get { return hasItemCardRankDetail; }
    }
    public com.norbelio.ilovemt.proto.client.MtCardRankingsResponse ItemCardRankDetail {
      // Same fallback as Monster: a null reference reads as the nested default instance.
      get { return itemCardRankDetail_ ?? global::com.norbelio.ilovemt.proto.client.MtCardRankingsResponse.DefaultInstance; }
    }

    public const int ItemSysRankingsDetailFieldNumber = 3;
    private bool hasItemSysRankingsDetail;
    private com.norbelio.ilovemt.proto.client.MtSysRankingsResponse itemSysRankingsDetail_;
    public bool HasItemSysRankingsDetail {
      get { return hasItemSysRankingsDetail; }
    }
    public com.norbelio.ilovemt.proto.client.MtSysRankingsResponse ItemSysRankingsDetail {
      get { return itemSysRankingsDetail_ ?? global::com.norbelio.ilovemt.proto.client.MtSysRankingsResponse.DefaultInstance; }
    }

    public const int PveInfoFieldNumber = 4;
    private bool hasPveInfo;
    private com.norbelio.ilovemt.proto.client.MtPveInfoResponse pveInfo_;
    public bool HasPveInfo {
      get { return hasPveInfo; }
    }
    public com.norbelio.ilovemt.proto.client.MtPveInfoResponse PveInfo {
      get { return pveInfo_ ?? global::com.norbelio.ilovemt.proto.client.MtPveInfoResponse.DefaultInstance; }
    }

    public const int ConfigFieldNumber = 5;
    private bool hasConfig;
    private com.norbelio.ilovemt.proto.client.MtClientConfigResponse config_;
    public bool HasConfig {
      get { return hasConfig; }
    }
    public com.norbelio.ilovemt.proto.client.MtClientConfigResponse Config {
      get { return config_ ?? global::com.norbelio.ilovemt.proto.client.MtClientConfigResponse.DefaultInstance; }
    }

    public const int MaterialFieldNumber = 6;
    private bool hasMaterial;
    private com.norbelio.ilovemt.proto.client.MtMaterialResponse material_;
    public bool HasMaterial {
      get { return hasMaterial; }
    }
    public com.norbelio.ilovemt.proto.client.MtMaterialResponse Material {
      get { return material_ ?? global::com.norbelio.ilovemt.proto.client.MtMaterialResponse.DefaultInstance; }
    }

    public const int ItemInfoFieldNumber = 7;
    private bool hasItemInfo;
    private com.norbelio.ilovemt.proto.client.MtItemInfoResponse itemInfo_;
    public bool HasItemInfo {
      get { return hasItemInfo; }
    }
    public com.norbelio.ilovemt.proto.client.MtItemInfoResponse ItemInfo {
      get { return itemInfo_ ?? global::com.norbelio.ilovemt.proto.client.MtItemInfoResponse.DefaultInstance; }
    }

    public const int ShareInfosFieldNumber = 8;
    private bool hasShareInfos;
    private com.norbelio.ilovemt.proto.client.MtShareInfoResponse shareInfos_;
    public bool HasShareInfos {
      get { return hasShareInfos; }
    }
    public com.norbelio.ilovemt.proto.client.MtShareInfoResponse ShareInfos {
      get { return shareInfos_ ?? global::com.norbelio.ilovemt.proto.client.MtShareInfoResponse.DefaultInstance; }
    }
    
    /// <summary>
    /// Only Monster and PveInfo are checked, and only when present. The other six nested fields are
    /// not consulted here, so leaving any field unset never makes this message uninitialized.
    /// </summary>
    public override bool IsInitialized {
      get {
        if (HasMonster) {
          if (!Monster.IsInitialized) return false;
        }
        if (HasPveInfo) {
          if (!PveInfo.IsInitialized) return false;
        }
        return true;
      }
    }
    
    /// <summary>
    /// Writes each present field as a length-delimited nested message in ascending field-number
    /// order. That order differs from the name table's sorted order, hence the differing index into
    /// field_names for each call. The field name travels with the number for outputs that key
    /// fields by name.
    /// </summary>
    public override void WriteTo(pb::ICodedOutputStream output) {
      int size = SerializedSize;
      string[] field_names = _mtConfigCheckResponseFieldNames;
      if (hasMonster) {
        output.WriteMessage(1, field_names[5], Monster);
      }
      if (hasItemCardRankDetail) {
        output.WriteMessage(2, field_names[1], ItemCardRankDetail);
      }
      if (hasItemSysRankingsDetail) {
        output.WriteMessage(3, field_names[3], ItemSysRankingsDetail);
      }
      if (hasPveInfo) {
        output.WriteMessage(4, field_names[6], PveInfo);
      }
      if (hasConfig) {
        output.WriteMessage(5, field_names[0], Config);
      }
      if (hasMaterial) {
        output.WriteMessage(6, field_names[4], Material);
      }
      if (hasItemInfo) {
        output.WriteMessage(7, field_names[2], ItemInfo);
      }
      if (hasShareInfos) {
        output.WriteMessage(8, field_names[7], ShareInfos);
      }
    }
    
    /// <summary>
    /// -1 marks the size as not yet computed. A real size is never negative, so the marker cannot
    /// collide with one.
    /// </summary>
    private int memoizedSerializedSize = -1;
    /// <summary>
    /// For each present field, adds the tag bytes, the varint length prefix and the nested
    /// message's own size, then caches the total. Example: only Monster set, with a 3-byte body,
    /// gives 1 tag byte + 1 length byte + 3 = 5. With no fields present the size is 0.
    /// </summary>
    public override int SerializedSize {
      get {
        int size = memoizedSerializedSize;
        if (size != -1) return size;
        
        size = 0;
        if (hasMonster) {
          size += pb::CodedOutputStream.ComputeMessageSize(1, Monster);
        }
        if (hasItemCardRankDetail) {
          size += pb::CodedOutputStream.ComputeMessageSize(2, ItemCardRankDetail);
        }
        if (hasItemSysRankingsDetail) {
          size += pb::CodedOutputStream.ComputeMessageSize(3, ItemSysRankingsDetail);
        }
        if (hasPveInfo) {
          size += pb::CodedOutputStream.ComputeMessageSize(4, PveInfo);
        }
        if (hasConfig) {
          size += pb::CodedOutputStream.ComputeMessageSize(5, Config);
        }
        if (hasMaterial) {
          size += pb::CodedOutputStream.ComputeMessageSize(6, Material);
        }
        if (hasItemInfo) {
          size += pb::CodedOutputStream.ComputeMessageSize(7, ItemInfo);
        }
        if (hasShareInfos) {
          size += pb::CodedOutputStream.ComputeMessageSize(8, ShareInfos);
        }
        memoizedSerializedSize = size;
        return size;
      }
    }
    /// <summary>
    /// XORs the type's hash with the hash of each present field, so absent fields leave the result
    /// unchanged. Messages that Equals accepts hash alike as long as each nested type's hash agrees
    /// with its own Equals.
    /// </summary>
    public override int GetHashCode() {
      int hash = GetType().GetHashCode();
      if (hasMonster) hash ^= monster_.GetHashCode();
      if (hasItemCardRankDetail) hash ^= itemCardRankDetail_.GetHashCode();
      if (hasItemSysRankingsDetail) hash ^= itemSysRankingsDetail_.GetHashCode();
      if (hasPveInfo) hash ^= pveInfo_.GetHashCode();
      if (hasConfig) hash ^= config_.GetHashCode();
      if (hasMaterial) hash ^= material_.GetHashCode();
      if (hasItemInfo) hash ^= itemInfo_.GetHashCode();
      if (hasShareInfos) hash ^= shareInfos_.GetHashCode();
      return hash;
    }
    
    /// <summary>
    /// Equal only when every field has the same presence flag on both sides and each present pair
    /// of nested values is equal. A flag mismatch fails even though the unset side would read as an
    /// empty default.
    /// </summary>
    public override bool Equals(object obj) {
      MtConfigCheckResponse other = obj as MtConfigCheckResponse;
      if (other == null) return false;
      if (hasMonster != other.hasMonster || (hasMonster && !monster_.Equals(other.monster_))) return false;
      if (hasItemCardRankDetail != other.hasItemCardRankDetail || (hasItemCardRankDetail && !itemCardRankDetail_.Equals(other.itemCardRankDetail_))) return false;
      if (hasItemSysRankingsDetail != other.hasItemSysRankingsDetail || (hasItemSysRankingsDetail && !itemSysRankingsDetail_.Equals(other.itemSysRankingsDetail_))) return false;
      if (hasPveInfo != other.hasPveInfo || (hasPveInfo && !pveInfo_.Equals(other.pveInfo_))) return false;
      if (hasConfig != other.hasConfig || (hasConfig && !config_.Equals(other.config_))) return false;
      if (hasMaterial != other.hasMaterial || (hasMaterial && !material_.Equals(other.material_))) return false;
      if (hasItemInfo != other.hasItemInfo || (hasItemInfo && !itemInfo_.Equals(other.itemInfo_))) return false;
      if (hasShareInfos != other.hasShareInfos || (hasShareInfos && !shareInfos_.Equals(other.shareInfos_))) return false;
      return true;
    }
    
    /// <summary>
    /// Each ParseFrom creates a fresh Builder, merges the whole input into it and finishes with
    /// BuildParsed. The overloads that take an ExtensionRegistry pass it on to the nested readers.
    /// </summary>
    public static MtConfigCheckResponse ParseFrom(pb::ByteString data) {
      return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
    }
    public static MtConfigCheckResponse ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
    }
    public static MtConfigCheckResponse ParseFrom(byte[] data) {
      return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
    }
    public static MtConfigCheckResponse ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
    }
    public static MtConfigCheckResponse ParseFrom(global::System.IO.Stream input) {
      return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
    }
    public static MtConfigCheckResponse ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
    }
    /// <summary>
    /// Reads a varint length prefix first and parses only that many bytes, so several messages can
    /// be read one after another from one stream.
    /// </summary>
    public static MtConfigCheckResponse ParseDelimitedFrom(global::System.IO.Stream input) {
      return CreateBuilder().MergeDelimitedFrom(input).BuildParsed();
    }
    public static MtConfigCheckResponse ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
      return CreateBuilder().MergeDelimitedFrom(input, extensionRegistry).BuildParsed();
    }
    public static MtConfigCheckResponse ParseFrom(pb::ICodedInputStream input) {
      return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
    }
    public static MtConfigCheckResponse ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
    }
    /// <summary>
    /// Returns the same instance unchanged. Read-only status is tracked by the Builder's
    /// resultIsReadOnly flag, not by the message itself.
    /// </summary>
    private MtConfigCheckResponse MakeReadOnly() {
      return this;
    }
    
    public static Builder CreateBuilder() { return new Builder(); }
    /// <summary>
    /// ToBuilder and CreateBuilder(prototype) return a Builder that shares the prototype until its
    /// first edit, so creating one copies nothing.
    /// </summary>
    public override Builder ToBuilder() { return CreateBuilder(this); }
    public override Builder CreateBuilderForType() { return new Builder(); }
    public static Builder CreateBuilder(MtConfigCheckResponse prototype) {
      return new Builder(prototype);
    }
    
    /// <summary>
    /// result is either shared and read-only or private and writable. A shared result may be the
    /// default instance, a prototype, or a message already returned by BuildPartial. Every mutator
    /// calls PrepareBuilder first, so a shared instance is never changed in place.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Builder : pb::GeneratedBuilderLite<MtConfigCheckResponse, Builder> {
      /// <summary>
      /// True while result may be seen by others; PrepareBuilder clears it, and BuildPartial and
      /// Clear set it again.
      /// </summary>
      private bool resultIsReadOnly;
      private MtConfigCheckResponse result;
      
      /// <summary>
      /// Shares the default instance, so no message is allocated until the first edit.
      /// </summary>
      public Builder() {
        result = DefaultInstance;
        resultIsReadOnly = true;
      }
      /// <summary>
      /// Shares cloneFrom read-only; the first edit copies it.
      /// </summary>
      internal Builder(MtConfigCheckResponse cloneFrom) {
        result = cloneFrom;
        resultIsReadOnly = true;
      }
      
      protected override Builder ThisBuilder {
        get { return this; }
      }
      /// <summary>
      /// Copy-on-write step: a shared result is replaced by a new empty message, and the old fields
      /// are copied in with MergeFrom. The flag must be cleared before that call, because MergeFrom
      /// calls PrepareBuilder again and would otherwise recurse without end. In the copy, the fresh
      /// result has no fields set, so each Merge method takes its plain-assignment branch and
      /// nested messages are carried over by reference.
      /// </summary>
      private MtConfigCheckResponse PrepareBuilder() {
        if (resultIsReadOnly) {
          MtConfigCheckResponse original = result;
          result = new MtConfigCheckResponse();
          resultIsReadOnly = false;
          MergeFrom(original);
        }
        return result;
      }
      
      /// <summary>
      /// Checks the current result without triggering a copy.
      /// </summary>
      public override bool IsInitialized {
        get { return result.IsInitialized; }
      }
      
      /// <summary>
      /// Goes through PrepareBuilder so the base class always receives the writable private
      /// instance.
      /// </summary>
      protected override MtConfigCheckResponse MessageBeingBuilt {
        get { return PrepareBuilder(); }
      }
      
      /// <summary>
      /// Drops the current result and goes back to sharing the default instance; the next edit
      /// allocates a fresh empty message.
      /// </summary>
      public override Builder Clear() {
        result = DefaultInstance;
        resultIsReadOnly = true;
        return this;
      }
      /// <summary>
      /// A read-only result can be shared by both builders, since each copies before editing. A
      /// writable one must not be shared, so it is copied into a new Builder through MergeFrom.
      /// </summary>
      public override Builder Clone() {
        if (resultIsReadOnly) {
          return new Builder(result);
        } else {
          return new Builder().MergeFrom(result);
        }
      }
      public override MtConfigCheckResponse DefaultInstanceForType {
        get { return global::com.norbelio.ilovemt.proto.client.MtConfigCheckResponse.DefaultInstance; }
      }
      
      /// <summary>
      /// Returns result without checking IsInitialized and marks it read-only. A later edit through
      /// this Builder then copies first, so the returned message does not change. Two calls with no
      /// edit between them return the same instance.
      /// </summary>
      public override MtConfigCheckResponse BuildPartial() {
        if (resultIsReadOnly) {
          return result;
        }
        resultIsReadOnly = true;
        return result.MakeReadOnly();
      }
      
      /// <summary>
      /// Another MtConfigCheckResponse takes the field-by-field path below; any other message type
      /// goes to the base implementation.
      /// </summary>
      public override Builder MergeFrom(pb::IMessageLite other) {
        if (other is MtConfigCheckResponse) {
          return MergeFrom((MtConfigCheckResponse) other);
        } else {
          base.MergeFrom(other);
          return this;
        }
      }
      
      /// <summary>
      /// Merges only the fields present in other, each through its Merge method, so a present
      /// nested field is combined with the existing value rather than overwriting it. Fields absent
      /// from other stay as they are.
      /// </summary>
      public override Builder MergeFrom(MtConfigCheckResponse other) {
        // Reference check: merging the shared default adds nothing. Returning before
        // PrepareBuilder keeps a shared result from being copied for no change.
        if (other == global::com.norbelio.ilovemt.proto.client.MtConfigCheckResponse.DefaultInstance) return this;
        PrepareBuilder();
        if (other.HasMonster) {
          MergeMonster(other.Monster);
        }
        if (other.HasItemCardRankDetail) {
          MergeItemCardRankDetail(other.ItemCardRankDetail);
        }
        if (other.HasItemSysRankingsDetail) {
          MergeItemSysRankingsDetail(other.ItemSysRankingsDetail);
        }
        if (other.HasPveInfo) {
          MergePveInfo(other.PveInfo);
        }
        if (other.HasConfig) {
          MergeConfig(other.Config);
        }
        if (other.HasMaterial) {
          MergeMaterial(other.Material);
        }
        if (other.HasItemInfo) {
          MergeItemInfo(other.ItemInfo);
        }
        if (other.HasShareInfos) {
          MergeShareInfos(other.ShareInfos);
        }
        return this;
      }
      
      /// <summary>
      /// Reads with the empty extension registry.
      /// </summary>
      public override Builder MergeFrom(pb::ICodedInputStream input) {
        return MergeFrom(input, pb::ExtensionRegistry.Empty);
      }
      
      /// <summary>
      /// Reads tags until the input ends or an end-group tag appears. Each known field is read into
      /// a new nested builder seeded with the current value, so a field that appears twice in the
      /// input is merged, not replaced.
      /// </summary>
      public override Builder MergeFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
        PrepareBuilder();
        uint tag;
        string field_name;
        // ReadTag returns false at the end of the input, which ends the loop normally.
        while (input.ReadTag(out tag, out field_name)) {
          // A zero tag with a field name comes from a name-keyed input rather than the binary
          // format. The name is turned into its tag so that the switch below handles both formats,
          // and an unknown name is skipped as an unknown field instead of failing.
          if(tag == 0 && field_name != null) {
            // Works only while the names array stays sorted by ordinal comparison. The index found
            // selects the matching entry in the tag table.
            int field_ordinal = global::System.Array.BinarySearch(_mtConfigCheckResponseFieldNames, field_name, global::System.StringComparer.Ordinal);
            if(field_ordinal >= 0)
              tag = _mtConfigCheckResponseFieldTags[field_ordinal];
            else {
              ParseUnknownField(input, extensionRegistry, tag, field_name);
              continue;
            }
          }
          // Tags are wire keys of the form field number << 3 | wire type, so only the
          // length-delimited form of each field, wire type 2, reaches a named case. The same field
          // number with any other wire type falls to default and is treated as unknown.
          switch (tag) {
            case 0: {
              // Tag 0 is not a valid field key on the wire.
              throw pb::InvalidProtocolBufferException.InvalidTag();
            }
            default: {
              // An end-group tag ends this message when it is being read as a group. Control
              // returns with the fields read so far.
              if (pb::WireFormat.IsEndGroupTag(tag)) {
                return this;
              }
              // Any other tag goes to ParseUnknownField, and the loop carries on with the next
              // tag, so fields this code does not know do not stop parsing.
              ParseUnknownField(input, extensionRegistry, tag, field_name);
              break;
            }
            // Tag 10 is field 1, Monster: 1 << 3 | 2. The current value, if present, is loaded
            // first, ReadMessage merges the length-prefixed bytes on top, and BuildPartial stores
            // the result without an initialization check.
            case 10: {
              com.norbelio.ilovemt.proto.client.MtDisplayMonsterResponse.Builder subBuilder = com.norbelio.ilovemt.proto.client.MtDisplayMonsterResponse.CreateBuilder();
              if (result.hasMonster) {
                subBuilder.MergeFrom(Monster);
              }
              input.ReadMessage(subBuilder, extensionRegistry);
              // Assigns through the Builder property, whose setter also sets the presence flag.
              Monster = subBuilder.BuildPartial();
              break;
            }
            // Tag 18 is field 2: 2 << 3 | 2. It follows the same seed, read and store steps as
            // Monster.
            case 18: {
              com.norbelio.ilovemt.proto.client.MtCardRankingsResponse.Builder subBuilder = com.norbelio.ilovemt.proto.client.MtCardRankingsResponse.CreateBuilder();
              if (result.hasItemCardRankDetail) {
                subBuilder.MergeFrom(ItemCardRankDetail);
              }
              input.ReadMessage(subBuilder, extensionRegistry);
              ItemCardRankDetail = subBuilder.BuildPartial();
              break;
            }
            // Tag 26 is field 3: 3 << 3 | 2.
            case 26: {
              com.norbelio.ilovemt.proto.client.MtSysRankingsResponse.Builder subBuilder = com.norbelio.ilovemt.proto.client.MtSysRankingsResponse.CreateBuilder();
              if (result.hasItemSysRankingsDetail) {
                subBuilder.MergeFrom(ItemSysRankingsDetail);
              }
              input.ReadMessage(subBuilder, extensionRegistry);
              ItemSysRankingsDetail = subBuilder.BuildPartial();
              break;
            }
            // Tag 34 is field 4, PveInfo. A value built here may be uninitialized, which the
            // message's IsInitialized will later report.
            case 34: {
              com.norbelio.ilovemt.proto.client.MtPveInfoResponse.Builder subBuilder = com.norbelio.ilovemt.proto.client.MtPveInfoResponse.CreateBuilder();
              if (result.hasPveInfo) {
                subBuilder.MergeFrom(PveInfo);
              }
              input.ReadMessage(subBuilder, extensionRegistry);
              PveInfo = subBuilder.BuildPartial();
              break;
            }
            // Tag 42 is field 5: 5 << 3 | 2.
            case 42: {
              com.norbelio.ilovemt.proto.client.MtClientConfigResponse.Builder subBuilder = com.norbelio.ilovemt.proto.client.MtClientConfigResponse.CreateBuilder();
              if (result.hasConfig) {
                subBuilder.MergeFrom(Config);
              }
              input.ReadMessage(subBuilder, extensionRegistry);
              Config = subBuilder.BuildPartial();
              break;
            }
            // Tag 50 is field 6: 6 << 3 | 2.
            case 50: {
              com.norbelio.ilovemt.proto.client.MtMaterialResponse.Builder subBuilder = com.norbelio.ilovemt.proto.client.MtMaterialResponse.CreateBuilder();
              if (result.hasMaterial) {
                subBuilder.MergeFrom(Material);
              }
              input.ReadMessage(subBuilder, extensionRegistry);
              Material = subBuilder.BuildPartial();
              break;
            }
            // Tag 58 is field 7: 7 << 3 | 2.
            case 58: {
              com.norbelio.ilovemt.proto.client.MtItemInfoResponse.Builder subBuilder = com.norbelio.ilovemt.proto.client.MtItemInfoResponse.CreateBuilder();
              if (result.hasItemInfo) {
                subBuilder.MergeFrom(ItemInfo);
              }
              input.ReadMessage(subBuilder, extensionRegistry);
              ItemInfo = subBuilder.BuildPartial();
              break;
            }
            // Tag 66 is field 8: 8 << 3 | 2.
            case 66: {
              com.norbelio.ilovemt.proto.client.MtShareInfoResponse.Builder subBuilder = com.norbelio.ilovemt.proto.client.MtShareInfoResponse.CreateBuilder();
              if (result.hasShareInfos) {
                subBuilder.MergeFrom(ShareInfos);
              }
              input.ReadMessage(subBuilder, extensionRegistry);
              ShareInfos = subBuilder.BuildPartial();
              break;
            }
          }
        }
        return this;
      }
      
      
      /// <summary>
      /// Builder accessors read result directly, so before any edit they read the shared instance,
      /// and an unset field reads as the nested default.
      /// </summary>
      public bool HasMonster {
        get { return result.hasMonster; }
      }
      public com.norbelio.ilovemt.proto.client.MtDisplayMonsterResponse Monster {
        get { return result.Monster; }
        set { SetMonster(value); }
      }
      /// <summary>
      /// Replaces any existing value outright, unlike MergeMonster. Null is rejected before
      /// PrepareBuilder runs, so a rejected call leaves the builder unchanged and uncopied.
      /// </summary>
      public Builder SetMonster(com.norbelio.ilovemt.proto.client.MtDisplayMonsterResponse value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasMonster = true;
        result.monster_ = value;
        return this;
      }
      /// <summary>
      /// Stores the message returned by builderForValue.Build(), not the builder itself.
      /// </summary>
      public Builder SetMonster(com.norbelio.ilovemt.proto.client.MtDisplayMonsterResponse.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.hasMonster = true;
        result.monster_ = builderForValue.Build();
        return this;
      }
      /// <summary>
      /// When a non-default value is already present, the two are combined through a nested builder
      /// seeded with the current value; otherwise value is stored as it is. Example: present X
      /// merged with incoming Y gives X with Y's set fields laid over it. With nothing present, the
      /// result is Y itself.
      /// </summary>
      public Builder MergeMonster(com.norbelio.ilovemt.proto.client.MtDisplayMonsterResponse value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        // The reference test against DefaultInstance lets a present but empty default be replaced
        // directly, since merging onto it would give the same fields as value.
        if (result.hasMonster &&
            result.monster_ != global::com.norbelio.ilovemt.proto.client.MtDisplayMonsterResponse.DefaultInstance) {
            result.monster_ = global::com.norbelio.ilovemt.proto.client.MtDisplayMonsterResponse.CreateBuilder(result.monster_).MergeFrom(value).BuildPartial();
        } else {
          result.monster_ = value;
        }
        result.hasMonster = true;
        return this;
      }
      /// <summary>
      /// Nulls the reference as well as the flag, so the getter falls back to the default instance
      /// and Equals and GetHashCode skip the field.
      /// </summary>
      public Builder ClearMonster() {
        PrepareBuilder();
        result.hasMonster = false;
        result.monster_ = null;
        return this;
      }
      
      public bool HasItemCardRankDetail {
        get { return result.hasItemCardRankDetail; }
      }
      public com.norbelio.ilovemt.proto.client.MtCardRankingsResponse ItemCardRankDetail {
        get { return result.ItemCardRankDetail; }
        set { SetItemCardRankDetail(value); }
      }
      public Builder SetItemCardRankDetail(com.norbelio.ilovemt.proto.client.MtCardRankingsResponse value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasItemCardRankDetail = true;
        result.itemCardRankDetail_ = value;
        return this;
      }
      public Builder SetItemCardRankDetail(com.norbelio.ilovemt.proto.client.MtCardRankingsResponse.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.hasItemCardRankDetail = true;
        result.itemCardRankDetail_ = builderForValue.Build();
        return this;
      }
      /// <summary>
      /// Same rule as MergeMonster: it merges into a present, non-default value and otherwise
      /// replaces.
      /// </summary>
      public Builder MergeItemCardRankDetail(com.norbelio.ilovemt.proto.client.MtCardRankingsResponse value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        if (result.hasItemCardRankDetail &&
            result.itemCardRankDetail_ != global::com.norbelio.ilovemt.proto.client.MtCardRankingsResponse.DefaultInstance) {
            result.itemCardRankDetail_ = global::com.norbelio.ilovemt.proto.client.MtCardRankingsResponse.CreateBuilder(result.itemCardRankDetail_).MergeFrom(value).BuildPartial();
        } else {
          result.itemCardRankDetail_ = value;
        }
        result.hasItemCardRankDetail = true;
        return this;
      }
      public Builder ClearItemCardRankDetail() {
        PrepareBuilder();
        result.hasItemCardRankDetail = false;
        result.itemCardRankDetail_ = null;
        return this;
      }
      
      public bool HasItemSysRankingsDetail {
        get { return result.hasItemSysRankingsDetail; }
      }
      public com.norbelio.ilovemt.proto.client.MtSysRankingsResponse ItemSysRankingsDetail {
        get { return result.ItemSysRankingsDetail; }
        set { SetItemSysRankingsDetail(value); }
      }
      public Builder SetItemSysRankingsDetail(com.norbelio.ilovemt.proto.client.MtSysRankingsResponse value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasItemSysRankingsDetail = true;
        result.itemSysRankingsDetail_ = value;
        return this;
      }
      public Builder SetItemSysRankingsDetail(com.norbelio.ilovemt.proto.client.MtSysRankingsResponse.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.hasItemSysRankingsDetail = true;
        result.itemSysRankingsDetail_ = builderForValue.Build();
        return this;
      }
      /// <summary>
      /// Same rule as MergeMonster, applied to field 3.
      /// </summary>
      public Builder MergeItemSysRankingsDetail(com.norbelio.ilovemt.proto.client.MtSysRankingsResponse value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        if (result.hasItemSysRankingsDetail &&
            result.itemSysRankingsDetail_ != global::com.norbelio.ilovemt.proto.client.MtSysRankingsResponse.DefaultInstance) {
            result.itemSysRankingsDetail_ = global::com.norbelio.ilovemt.proto.client.MtSysRankingsResponse.CreateBuilder(result.itemSysRankingsDetail_).MergeFrom(value).BuildPartial();
        } else {
          result.itemSysRankingsDetail_ = value;
        }
        result.hasItemSysRankingsDetail = true;
        return this;
      }
      public Builder ClearItemSysRankingsDetail() {
        PrepareBuilder();
        result.hasItemSysRankingsDetail = false;
        result.itemSysRankingsDetail_ = null;
        return this;
      }
      
      public bool HasPveInfo {
        get { return result.hasPveInfo; }
      }
      public com.norbelio.ilovemt.proto.client.MtPveInfoResponse PveInfo {
        get { return result.PveInfo; }
        set { SetPveInfo(value); }
      }
      /// <summary>
      /// Same rules as SetMonster; the stored value is not checked here for IsInitialized, which
      /// the message checks for this field.
      /// </summary>
      public Builder SetPveInfo(com.norbelio.ilovemt.proto.client.MtPveInfoResponse value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasPveInfo = true;
        result.pveInfo_ = value;
        return this;
      }
      public Builder SetPveInfo(com.norbelio.ilovemt.proto.client.MtPveInfoResponse.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.hasPveInfo = true;
        result.pveInfo_ = builderForValue.Build();
        return this;
      }
      /// <summary>
      /// Merges like MergeMonster. Merging may leave PveInfo uninitialized, which the message's
      /// IsInitialized then reports.
      /// </summary>
      public Builder MergePveInfo(com.norbelio.ilovemt.proto.client.MtPveInfoResponse value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        if (result.hasPveInfo &&
            result.pveInfo_ != global::com.norbelio.ilovemt.proto.client.MtPveInfoResponse.DefaultInstance) {
            result.pveInfo_ = global::com.norbelio.ilovemt.proto.client.MtPveInfoResponse.CreateBuilder(result.pveInfo_).MergeFrom(value).BuildPartial();
        } else {
          result.pveInfo_ = value;
        }
        result.hasPveInfo = true;
        return this;
      }
      public Builder ClearPveInfo() {
        PrepareBuilder();
        result.hasPveInfo = false;
        result.pveInfo_ = null;
        return this;
      }
      
      public bool HasConfig {
        get { return result.hasConfig; }
      }
      public com.norbelio.ilovemt.proto.client.MtClientConfigResponse Config {
        get { return result.Config; }
        set { SetConfig(value); }
      }
      public Builder SetConfig(com.norbelio.ilovemt.proto.client.MtClientConfigResponse value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasConfig = true;
        result.config_ = value;
        return this;
      }
      public Builder SetConfig(com.norbelio.ilovemt.proto.client.MtClientConfigResponse.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.hasConfig = true;
        result.config_ = builderForValue.Build();
        return this;
      }
      /// <summary>
      /// Same merge-or-replace rule as the other nested fields.
      /// </summary>
      public Builder MergeConfig(com.norbelio.ilovemt.proto.client.MtClientConfigResponse value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        if (result.hasConfig &&
            result.config_ != global::com.norbelio.ilovemt.proto.client.MtClientConfigResponse.DefaultInstance) {
            result.config_ = global::com.norbelio.ilovemt.proto.client.MtClientConfigResponse.CreateBuilder(result.config_).MergeFrom(value).BuildPartial();
        } else {
          result.config_ = value;
        }
        result.hasConfig = true;
        return this;
      }
      public Builder ClearConfig() {
        PrepareBuilder();
        result.hasConfig = false;
        result.config_ = null;
        return this;
      }
      
      public bool HasMaterial {
        get { return result.hasMaterial; }
      }
      public com.norbelio.ilovemt.proto.client.MtMaterialResponse Material {
        get { return result.Material; }
        set { SetMaterial(value); }
      }
      public Builder SetMaterial(com.norbelio.ilovemt.proto.client.MtMaterialResponse value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasMaterial = true;
        result.material_ = value;
        return this;
      }
      public Builder SetMaterial(com.norbelio.ilovemt.proto.client.MtMaterialResponse.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.hasMaterial = true;
        result.material_ = builderForValue.Build();
        return this;
      }
      /// <summary>
      /// Same merge-or-replace rule as the other nested fields.
      /// </summary>
      public Builder MergeMaterial(com.norbelio.ilovemt.proto.client.MtMaterialResponse value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        if (result.hasMaterial &&
            result.material_ != global::com.norbelio.ilovemt.proto.client.MtMaterialResponse.DefaultInstance) {
            result.material_ = global::com.norbelio.ilovemt.proto.client.MtMaterialResponse.CreateBuilder(result.material_).MergeFrom(value).BuildPartial();
        } else {
          result.material_ = value;
        }
        result.hasMaterial = true;
        return this;
      }
      public Builder ClearMaterial() {
        PrepareBuilder();
        result.hasMaterial = false;
        result.material_ = null;
        return this;
      }
      
      public bool HasItemInfo {
        get { return result.hasItemInfo; }
      }
      public com.norbelio.ilovemt.proto.client.MtItemInfoResponse ItemInfo {
        get { return result.ItemInfo; }
        set { SetItemInfo(value); }
      }
      public Builder SetItemInfo(com.norbelio.ilovemt.proto.client.MtItemInfoResponse value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasItemInfo = true;
        result.itemInfo_ = value;
        return this;
      }
      public Builder SetItemInfo(com.norbelio.ilovemt.proto.client.MtItemInfoResponse.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.hasItemInfo = true;
        result.itemInfo_ = builderForValue.Build();
        return this;
      }
      /// <summary>
      /// Same merge-or-replace rule as the other nested fields.
      /// </summary>
      public Builder MergeItemInfo(com.norbelio.ilovemt.proto.client.MtItemInfoResponse value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        if (result.hasItemInfo &&
            result.itemInfo_ != global::com.norbelio.ilovemt.proto.client.MtItemInfoResponse.DefaultInstance) {
            result.itemInfo_ = global::com.norbelio.ilovemt.proto.client.MtItemInfoResponse.CreateBuilder(result.itemInfo_).MergeFrom(value).BuildPartial();
        } else {
          result.itemInfo_ = value;
        }
        result.hasItemInfo = true;
        return this;
      }
      public Builder ClearItemInfo() {
        PrepareBuilder();
        result.hasItemInfo = false;
        result.itemInfo_ = null;
        return this;
      }
      
      public bool HasShareInfos {
        get { return result.hasShareInfos; }
      }
      public com.norbelio.ilovemt.proto.client.MtShareInfoResponse ShareInfos {
        get { return result.ShareInfos; }
        set { SetShareInfos(value); }
      }
      public Builder SetShareInfos(com.norbelio.ilovemt.proto.client.MtShareInfoResponse value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasShareInfos = true;
        result.shareInfos_ = value;
        return this;
      }
      public Builder SetShareInfos(com.norbelio.ilovemt.proto.client.MtShareInfoResponse.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.hasShareInfos = true;
        result.shareInfos_ = builderForValue.Build();
        return this;
      }
      /// <summary>
      /// Same merge-or-replace rule as the other nested fields, for the last field, number 8.
      /// </summary>
      public Builder MergeShareInfos(com.norbelio.ilovemt.proto.client.MtShareInfoResponse value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        if (result.hasShareInfos &&
            result.shareInfos_ != global::com.norbelio.ilovemt.proto.client.MtShareInfoResponse.DefaultInstance) {
            result.shareInfos_ = global::com.norbelio.ilovemt.proto.client.MtShareInfoResponse.CreateBuilder(result.shareInfos_).MergeFrom(value).BuildPartial();
        } else {
          result.shareInfos_ = value;
        }
        result.hasShareInfos = true;
        return this;
      }
      /// <summary>
      /// Like ClearMonster, it drops both flag and reference so field 8 is neither written nor
      /// counted in SerializedSize.
      /// </summary>
      public Builder ClearShareInfos() {
        PrepareBuilder();
        result.hasShareInfos = false;
        result.shareInfos_ = null;
        return this;
      }
    }
    /// <summary>
    /// Reads ClientProtocol.Descriptor and discards the result. Touching that static member makes
    /// ClientProtocol's type initializer run when this type is initialized.
    /// </summary>
    static MtConfigCheckResponse() {
      object.ReferenceEquals(global::com.norbelio.ilovemt.proto.client.ClientProtocol.Descriptor, null);
    }
  }
  
  #endregion
  
}

#endregion Designer generated code
