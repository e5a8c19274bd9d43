/*
 * Holds a payment-order request of ten optional fields, each paired with a presence flag, and
 * converts it to and from the protocol buffer wire format. WriteTo and SerializedSize cover only
 * the fields whose flag is set, and the computed size is cached on the instance. Parsing always
 * goes through the nested Builder, which reads tags from an input stream into a private message
 * and then freezes it. The Builder is copy-on-write: it starts out pointing at a shared read-only
 * instance, copies it on the first change, and goes back to sharing after BuildPartial. Incoming
 * fields can also be matched by name, using the two parallel lookup arrays.
 */
#pragma warning disable 1591, 0612
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbc = global::Google.ProtocolBuffers.Collections;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace com.norbelio.ilovemt.proto.client {
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class PI_LJPayInfoOrderRequest : pb::GeneratedMessageLite<PI_LJPayInfoOrderRequest, PI_LJPayInfoOrderRequest.Builder> {
    private PI_LJPayInfoOrderRequest() { }
    /// <summary>
    /// Every field of this instance is absent. Builder(), Clear and the early return in
    /// MergeFrom(other) all compare against this one shared reference or hand it out.
    /// </summary>
    private static readonly PI_LJPayInfoOrderRequest defaultInstance = new PI_LJPayInfoOrderRequest().MakeReadOnly();
    
    /// <summary>
    /// Names are in ordinal sort order, with uppercase before lowercase, so "ljUserId" comes last.
    /// Array.BinarySearch with StringComparer.Ordinal in the parsing loop depends on this order,
    /// and the tag array below lines up with it by position. For example, "PayMoney" sits at index
    /// 5 and maps to tag 25.
    /// </summary>
    private static readonly string[] _pILJPayInfoOrderRequestFieldNames = new string[] { "AdditionalPoints", "AppOrderId", "BindPoints", "ChannelId", "IsVipExperience", "PayMoney", "PayTime", "Points", "ProductId", "ljUserId" };
    /// <summary>
    /// Each tag is (field number &lt;&lt; 3) | wire type. PayMoney is field 3 with wire type 1
    /// (64-bit), giving 3*8+1 = 25. AppOrderId is field 1 with wire type 2 (length-delimited),
    /// giving 10. ljUserId is field 10 as a varint, giving 80.
    /// </summary>
    private static readonly uint[] _pILJPayInfoOrderRequestFieldTags = new uint[] { 48, 10, 32, 72, 56, 25, 66, 40, 18, 80 };
    
    public static PI_LJPayInfoOrderRequest DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override PI_LJPayInfoOrderRequest DefaultInstanceForType {
      get { return DefaultInstance; }
    }
    
    protected override PI_LJPayInfoOrderRequest ThisMessage {
      get { return this; }
    }
    
    /// <summary>
    /// Reading ClientProtocol.Descriptor forces that type's static initialization to run before
    /// this message is first used; the result of the comparison is thrown away.
    /// </summary>
    static PI_LJPayInfoOrderRequest() { 
      object.ReferenceEquals(global::com.norbelio.ilovemt.proto.client.ClientProtocol.Descriptor, null);
    }
    
    public const int AppOrderIdFieldNumber = 1;
    /// <summary>
    /// The presence flag is kept apart from the value, so an explicitly set "" differs from an
    /// absent field in WriteTo, Equals and GetHashCode. The getter returns "" in both cases and
    /// never returns null.
    /// </summary>
    private bool hasAppOrderId;
    private string appOrderId_ = "";
    public bool HasAppOrderId {
      get { return hasAppOrderId; }
    }
    public string AppOrderId {
      get { return appOrderId_; }
    }
    
    public const int ProductIdFieldNumber = 2;
    private bool hasProductId;
    private string productId_ = "";
    public bool HasProductId {
      get { return hasProductId; }
    }
    public string ProductId {
      get { return productId_; }
    }
    
    public const int PayMoneyFieldNumber = 3;
    private bool hasPayMoney;
    /// <summary>
    /// Holds 0 until set. HasPayMoney is the only way to tell an explicit 0.0 from an absent field.
    /// </summary>
    private double payMoney_;
    public bool HasPayMoney {
      get { return hasPayMoney; }
    }
    public double PayMoney {
      get { return payMoney_; }
    }
    
    public const int BindPointsFieldNumber = 4;
    private bool hasBindPoints;
    private int bindPoints_;
    public bool HasBindPoints {
      get { return hasBindPoints; }
    }
    public int BindPoints {
      get { return bindPoints_; }
    }
    
    public const int PointsFieldNumber = 5;
    private bool hasPoints;
    private int points_;
    public bool HasPoints {
      get { return hasPoints; }
    }
    public int Points {
      get { return points_; }
    }
    
    public const int AdditionalPointsFieldNumber = 6;
    private bool hasAdditionalPoints;
    private int additionalPoints_;
    public bool HasAdditionalPoints {
      get { return hasAdditionalPoints; }
    }
    public int AdditionalPoints {
      get { return additionalPoints_; }
    }
    
    public const int IsVipExperienceFieldNumber = 7;
    private bool hasIsVipExperience;
    private bool isVipExperience_;
    public bool HasIsVipExperience {
      get { return hasIsVipExperience; }
    }
    public bool IsVipExperience {
      get { return isVipExperience_; }
    }
    
    public const int PayTimeFieldNumber = 8;
    private bool hasPayTime;
    private string payTime_ = "";
    public bool HasPayTime {
      get { return hasPayTime; }
    }
    public string PayTime {
      get { return payTime_; }
    }
    
    public const int ChannelIdFieldNumber = 9;
    private bool hasChannelId;
    private int channelId_;
    public bool HasChannelId {
      get { return hasChannelId; }
    }
    public int ChannelId {
      get { return channelId_; }
    }
    
    public const int LjUserIdFieldNumber = 10;
    private bool hasLjUserId;
    private long ljUserId_;
    public bool HasLjUserId {
      get { return hasLjUserId; }
    }
    public long LjUserId {
      get { return ljUserId_; }
    }
    
    /// <summary>
    /// Returns true whatever fields are set, so BuildParsed and Build never reject a message for
    /// missing fields.
    /// </summary>
    public override bool IsInitialized {
      get {
        return true;
      }
    }
    
    /// <summary>
    /// Fields are written in ascending field-number order, 1 to 10, and only when their presence
    /// flag is set. Reading SerializedSize first fills the memoized size.
    /// </summary>
    public override void WriteTo(pb::ICodedOutputStream output) {
      int size = SerializedSize;
      string[] field_names = _pILJPayInfoOrderRequestFieldNames;
      if (hasAppOrderId) {
        // Each index into field_names is the field's position in the sorted names array, not its
        // field number. ProductId, for example, uses index 8. Reordering that array means updating
        // these indices and the tag array together.
        output.WriteString(1, field_names[1], AppOrderId);
      }
      if (hasProductId) {
        output.WriteString(2, field_names[8], ProductId);
      }
      if (hasPayMoney) {
        output.WriteDouble(3, field_names[5], PayMoney);
      }
      if (hasBindPoints) {
        output.WriteInt32(4, field_names[2], BindPoints);
      }
      if (hasPoints) {
        output.WriteInt32(5, field_names[7], Points);
      }
      if (hasAdditionalPoints) {
        output.WriteInt32(6, field_names[0], AdditionalPoints);
      }
      if (hasIsVipExperience) {
        output.WriteBool(7, field_names[4], IsVipExperience);
      }
      if (hasPayTime) {
        output.WriteString(8, field_names[6], PayTime);
      }
      if (hasChannelId) {
        output.WriteInt32(9, field_names[3], ChannelId);
      }
      if (hasLjUserId) {
        output.WriteInt64(10, field_names[9], LjUserId);
      }
    }
    
    /// <summary>
    /// -1 marks the size as not yet computed, since a real size is never negative. Once stored it
    /// is never reset here, so the value is correct only if no field changes after the first read.
    /// </summary>
    private int memoizedSerializedSize = -1;
    public override int SerializedSize {
      get {
        int size = memoizedSerializedSize;
        if (size != -1) return size;
        
        size = 0;
        if (hasAppOrderId) {
          // A string costs the tag byte, a varint length and the UTF-8 bytes. For example, "abc"
          // in field 1 takes 1 + 1 + 3 = 5 bytes.
          size += pb::CodedOutputStream.ComputeStringSize(1, AppOrderId);
        }
        if (hasProductId) {
          size += pb::CodedOutputStream.ComputeStringSize(2, ProductId);
        }
        if (hasPayMoney) {
          // A double always takes 1 tag byte plus 8 data bytes, which is 9.
          size += pb::CodedOutputStream.ComputeDoubleSize(3, PayMoney);
        }
        if (hasBindPoints) {
          // Int32 values are varint-encoded, so 0 to 127 take 1 byte after the tag, while a
          // negative value takes 10.
          size += pb::CodedOutputStream.ComputeInt32Size(4, BindPoints);
        }
        if (hasPoints) {
          size += pb::CodedOutputStream.ComputeInt32Size(5, Points);
        }
        if (hasAdditionalPoints) {
          size += pb::CodedOutputStream.ComputeInt32Size(6, AdditionalPoints);
        }
        if (hasIsVipExperience) {
          size += pb::CodedOutputStream.ComputeBoolSize(7, IsVipExperience);
        }
        if (hasPayTime) {
          size += pb::CodedOutputStream.ComputeStringSize(8, PayTime);
        }
        if (hasChannelId) {
          size += pb::CodedOutputStream.ComputeInt32Size(9, ChannelId);
        }
        if (hasLjUserId) {
          size += pb::CodedOutputStream.ComputeInt64Size(10, LjUserId);
        }
        memoizedSerializedSize = size;
        return size;
      }
    }
    
    /// <summary>
    /// The hash starts from the type's hash and XORs in each present field's hash. A field set to 0
    /// or false adds 0 and leaves the hash unchanged. That message then hashes the same as one
    /// without the field, even though Equals tells them apart.
    /// </summary>
    public override int GetHashCode() {
      int hash = GetType().GetHashCode();
      if (hasAppOrderId) hash ^= appOrderId_.GetHashCode();
      if (hasProductId) hash ^= productId_.GetHashCode();
      if (hasPayMoney) hash ^= payMoney_.GetHashCode();
      if (hasBindPoints) hash ^= bindPoints_.GetHashCode();
      if (hasPoints) hash ^= points_.GetHashCode();
      if (hasAdditionalPoints) hash ^= additionalPoints_.GetHashCode();
      if (hasIsVipExperience) hash ^= isVipExperience_.GetHashCode();
      if (hasPayTime) hash ^= payTime_.GetHashCode();
      if (hasChannelId) hash ^= channelId_.GetHashCode();
      if (hasLjUserId) hash ^= ljUserId_.GetHashCode();
      return hash;
    }
    
    /// <summary>
    /// Presence flags are compared first, and values only when both sides have the field. A double
    /// NaN equals NaN here, because double.Equals treats NaN as equal to itself.
    /// </summary>
    public override bool Equals(object obj) {
      PI_LJPayInfoOrderRequest other = obj as PI_LJPayInfoOrderRequest;
      if (other == null) return false;
      if (hasAppOrderId != other.hasAppOrderId || (hasAppOrderId && !appOrderId_.Equals(other.appOrderId_))) return false;
      if (hasProductId != other.hasProductId || (hasProductId && !productId_.Equals(other.productId_))) return false;
      if (hasPayMoney != other.hasPayMoney || (hasPayMoney && !payMoney_.Equals(other.payMoney_))) return false;
      if (hasBindPoints != other.hasBindPoints || (hasBindPoints && !bindPoints_.Equals(other.bindPoints_))) return false;
      if (hasPoints != other.hasPoints || (hasPoints && !points_.Equals(other.points_))) return false;
      if (hasAdditionalPoints != other.hasAdditionalPoints || (hasAdditionalPoints && !additionalPoints_.Equals(other.additionalPoints_))) return false;
      if (hasIsVipExperience != other.hasIsVipExperience || (hasIsVipExperience && !isVipExperience_.Equals(other.isVipExperience_))) return false;
      if (hasPayTime != other.hasPayTime || (hasPayTime && !payTime_.Equals(other.payTime_))) return false;
      if (hasChannelId != other.hasChannelId || (hasChannelId && !channelId_.Equals(other.channelId_))) return false;
      if (hasLjUserId != other.hasLjUserId || (hasLjUserId && !ljUserId_.Equals(other.ljUserId_))) return false;
      return true;
    }
    
    /// <summary>
    /// Each overload creates a fresh Builder, merges the whole input into it and freezes the
    /// result. Malformed input, such as a zero tag with no name, throws
    /// InvalidProtocolBufferException.
    /// </summary>
    public static PI_LJPayInfoOrderRequest ParseFrom(pb::ByteString data) {
      return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
    }
    public static PI_LJPayInfoOrderRequest ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
    }
    public static PI_LJPayInfoOrderRequest ParseFrom(byte[] data) {
      return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
    }
    public static PI_LJPayInfoOrderRequest ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
    }
    public static PI_LJPayInfoOrderRequest ParseFrom(global::System.IO.Stream input) {
      return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
    }
    public static PI_LJPayInfoOrderRequest ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
    }
    /// <summary>
    /// Reads a varint length prefix first and then only that many bytes, so several messages can
    /// follow one another on a single stream.
    /// </summary>
    public static PI_LJPayInfoOrderRequest ParseDelimitedFrom(global::System.IO.Stream input) {
      return ((Builder) CreateBuilder().MergeDelimitedFrom(input)).BuildParsed();
    }
    public static PI_LJPayInfoOrderRequest ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeDelimitedFrom(input, extensionRegistry)).BuildParsed();
    }
    public static PI_LJPayInfoOrderRequest ParseFrom(pb::ICodedInputStream input) {
      return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
    }
    public static PI_LJPayInfoOrderRequest ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
    }
    /// <summary>
    /// Returns the same instance unchanged. Whether a message may still be changed is tracked by
    /// the Builder's resultIsReadOnly flag, not by the message.
    /// </summary>
    private PI_LJPayInfoOrderRequest MakeReadOnly() {
      return this;
    }
    
    public static Builder CreateBuilder() { return new Builder(); }
    public override Builder ToBuilder() { return CreateBuilder(this); }
    public override Builder CreateBuilderForType() { return new Builder(); }
    /// <summary>
    /// The builder shares prototype until its first change, so building from an existing message
    /// costs nothing until a field is written.
    /// </summary>
    public static Builder CreateBuilder(PI_LJPayInfoOrderRequest prototype) {
      return (Builder) new Builder(prototype);
    }
    
    #region PI_LJPayInfoOrderRequest Builder nested class
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public sealed class Builder : pb::GeneratedBuilderLite<PI_LJPayInfoOrderRequest, Builder> {
      /// <summary>
      /// When true, result may also be referenced elsewhere, such as by DefaultInstance or a
      /// message returned earlier, and must be copied before any write.
      /// </summary>
      private bool resultIsReadOnly;
      private PI_LJPayInfoOrderRequest result;
      
      public Builder() {
        result = DefaultInstance;
        resultIsReadOnly = true;
      }
      
      internal Builder(PI_LJPayInfoOrderRequest cloneFrom) {
        result = cloneFrom;
        resultIsReadOnly = true;
      }
      
      protected override Builder ThisBuilder {
        get { return this; }
      }
      
      /// <summary>
      /// Copy-on-write step that every setter, clearer and merge calls before writing. The flag is
      /// set to false before MergeFrom(original), because MergeFrom and the setters it calls come
      /// back through here, and with the flag still true each call would make another copy. If
      /// original is DefaultInstance, MergeFrom returns at once and the fresh instance stays empty.
      /// </summary>
      private PI_LJPayInfoOrderRequest PrepareBuilder() {
        if (resultIsReadOnly) {
          PI_LJPayInfoOrderRequest original = result;
          result = new PI_LJPayInfoOrderRequest();
          resultIsReadOnly = false;
          MergeFrom(original);
        }
        return result;
      }
      
      public override bool IsInitialized {
        get { return result.IsInitialized; }
      }
      
      /// <summary>
      /// Going through PrepareBuilder means base-class code that takes the message being built
      /// always gets this builder's own writable copy.
      /// </summary>
      protected override PI_LJPayInfoOrderRequest MessageBeingBuilt {
        get { return PrepareBuilder(); }
      }
      
      /// <summary>
      /// The previous instance is not wiped field by field. The builder points back at the shared
      /// default instead, so a message returned earlier by BuildPartial keeps its values.
      /// </summary>
      public override Builder Clear() {
        result = DefaultInstance;
        resultIsReadOnly = true;
        return this;
      }
      
      /// <summary>
      /// A shared result can be shared once more at no cost. A result still being edited is copied
      /// into a new builder so that the two builders never write to the same instance.
      /// </summary>
      public override Builder Clone() {
        if (resultIsReadOnly) {
          return new Builder(result);
        } else {
          return new Builder().MergeFrom(result);
        }
      }
      
      public override PI_LJPayInfoOrderRequest DefaultInstanceForType {
        get { return global::com.norbelio.ilovemt.proto.client.PI_LJPayInfoOrderRequest.DefaultInstance; }
      }
      
      /// <summary>
      /// The result is marked read-only before it is returned, so the next setter call on this
      /// builder copies it first. For example, after SetPoints(5), m = BuildPartial(),
      /// SetPoints(7), m.Points is still 5.
      /// </summary>
      public override PI_LJPayInfoOrderRequest BuildPartial() {
        if (resultIsReadOnly) {
          return result;
        }
        resultIsReadOnly = true;
        return result.MakeReadOnly();
      }
      
      /// <summary>
      /// Messages of this exact type take the field-by-field path below, and any other message type
      /// is passed to the base class's generic merge.
      /// </summary>
      public override Builder MergeFrom(pb::IMessageLite other) {
        if (other is PI_LJPayInfoOrderRequest) {
          return MergeFrom((PI_LJPayInfoOrderRequest) other);
        } else {
          base.MergeFrom(other);
          return this;
        }
      }
      
      /// <summary>
      /// Only the fields present in other overwrite this builder's values, and absent fields leave
      /// the current ones alone. For example, with Points=5 and ChannelId=2 already set, merging a
      /// message holding only Points=9 gives Points=9 and ChannelId=2. The check against
      /// DefaultInstance compares references, so another empty instance still causes a copy.
      /// </summary>
      public override Builder MergeFrom(PI_LJPayInfoOrderRequest other) {
        if (other == global::com.norbelio.ilovemt.proto.client.PI_LJPayInfoOrderRequest.DefaultInstance) return this;
        PrepareBuilder();
        if (other.HasAppOrderId) {
          AppOrderId = other.AppOrderId;
        }
        if (other.HasProductId) {
          ProductId = other.ProductId;
        }
        if (other.HasPayMoney) {
          PayMoney = other.PayMoney;
        }
        if (other.HasBindPoints) {
          BindPoints = other.BindPoints;
        }
        if (other.HasPoints) {
          Points = other.Points;
        }
        if (other.HasAdditionalPoints) {
          AdditionalPoints = other.AdditionalPoints;
        }
        if (other.HasIsVipExperience) {
          IsVipExperience = other.IsVipExperience;
        }
        if (other.HasPayTime) {
          PayTime = other.PayTime;
        }
        if (other.HasChannelId) {
          ChannelId = other.ChannelId;
        }
        if (other.HasLjUserId) {
          LjUserId = other.LjUserId;
        }
        return this;
      }
      
      public override Builder MergeFrom(pb::ICodedInputStream input) {
        return MergeFrom(input, pb::ExtensionRegistry.Empty);
      }
      
      /// <summary>
      /// Reads tags until ReadTag reports the end of input or an end-group tag is found. When a
      /// field appears more than once, the last value read wins, because each case overwrites the
      /// stored value.
      /// </summary>
      public override Builder MergeFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
        PrepareBuilder();
        uint tag;
        string field_name;
        while (input.ReadTag(out tag, out field_name)) {
          // A zero tag together with a field name means the input identifies fields by name. The
          // name is binary-searched in the sorted names array and turned into the matching wire
          // tag, and names not found are passed on as unknown fields.
          if(tag == 0 && field_name != null) {
            int field_ordinal = global::System.Array.BinarySearch(_pILJPayInfoOrderRequestFieldNames, field_name, global::System.StringComparer.Ordinal);
            if(field_ordinal >= 0)
              tag = _pILJPayInfoOrderRequestFieldTags[field_ordinal];
            else {
              ParseUnknownField(input, extensionRegistry, tag, field_name);
              continue;
            }
          }
          switch (tag) {
            case 0: {
              // A zero tag with no name can never be valid, so parsing stops with an exception
              // rather than looping.
              throw pb::InvalidProtocolBufferException.InvalidTag();
            }
            default: {
              // An end-group tag means this message is nested as a group inside an outer message,
              // so reading stops here and the outer parser continues from this point.
              if (pb::WireFormat.IsEndGroupTag(tag)) {
                return this;
              }
              ParseUnknownField(input, extensionRegistry, tag, field_name);
              break;
            }
            case 10: {
              // ReadString writes the value through the ref argument and returns whether a value
              // was read, and that result becomes the presence flag.
              result.hasAppOrderId = input.ReadString(ref result.appOrderId_);
              break;
            }
            case 18: {
              result.hasProductId = input.ReadString(ref result.productId_);
              break;
            }
            // Only wire type 1 matches here. A PayMoney sent with a different wire type gives a
            // different tag and falls through to the default branch as an unknown field.
            case 25: {
              result.hasPayMoney = input.ReadDouble(ref result.payMoney_);
              break;
            }
            case 32: {
              result.hasBindPoints = input.ReadInt32(ref result.bindPoints_);
              break;
            }
            case 40: {
              result.hasPoints = input.ReadInt32(ref result.points_);
              break;
            }
            case 48: {
              result.hasAdditionalPoints = input.ReadInt32(ref result.additionalPoints_);
              break;
            }
            case 56: {
              result.hasIsVipExperience = input.ReadBool(ref result.isVipExperience_);
              break;
            }
            case 66: {
              result.hasPayTime = input.ReadString(ref result.payTime_);
              break;
            }
            case 72: {
              result.hasChannelId = input.ReadInt32(ref result.channelId_);
              break;
            }
            // Field 10 is read as a 64-bit varint, so values outside the int range are kept as
            // they are.
            case 80: {
              result.hasLjUserId = input.ReadInt64(ref result.ljUserId_);
              break;
            }
          }
        }
        
        return this;
      }
      
      
      public bool HasAppOrderId {
        get { return result.hasAppOrderId; }
      }
      public string AppOrderId {
        get { return result.AppOrderId; }
        set { SetAppOrderId(value); }
      }
      /// <summary>
      /// Null is refused before PrepareBuilder runs, so a failed call leaves the builder unchanged.
      /// Clearing the field instead resets it to "" with its flag false.
      /// </summary>
      public Builder SetAppOrderId(string value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasAppOrderId = true;
        result.appOrderId_ = value;
        return this;
      }
      public Builder ClearAppOrderId() {
        PrepareBuilder();
        result.hasAppOrderId = false;
        result.appOrderId_ = "";
        return this;
      }
      
      public bool HasProductId {
        get { return result.hasProductId; }
      }
      public string ProductId {
        get { return result.ProductId; }
        set { SetProductId(value); }
      }
      public Builder SetProductId(string value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasProductId = true;
        result.productId_ = value;
        return this;
      }
      public Builder ClearProductId() {
        PrepareBuilder();
        result.hasProductId = false;
        result.productId_ = "";
        return this;
      }
      
      public bool HasPayMoney {
        get { return result.hasPayMoney; }
      }
      public double PayMoney {
        get { return result.PayMoney; }
        set { SetPayMoney(value); }
      }
      /// <summary>
      /// Any double is accepted, including negatives, NaN and infinities, and the value is stored
      /// exactly as given.
      /// </summary>
      public Builder SetPayMoney(double value) {
        PrepareBuilder();
        result.hasPayMoney = true;
        result.payMoney_ = value;
        return this;
      }
      public Builder ClearPayMoney() {
        PrepareBuilder();
        result.hasPayMoney = false;
        result.payMoney_ = 0D;
        return this;
      }
      
      public bool HasBindPoints {
        get { return result.hasBindPoints; }
      }
      public int BindPoints {
        get { return result.BindPoints; }
        set { SetBindPoints(value); }
      }
      /// <summary>
      /// Numeric setters do no range checking, so any int, including negatives, is stored and later
      /// written as a varint.
      /// </summary>
      public Builder SetBindPoints(int value) {
        PrepareBuilder();
        result.hasBindPoints = true;
        result.bindPoints_ = value;
        return this;
      }
      public Builder ClearBindPoints() {
        PrepareBuilder();
        result.hasBindPoints = false;
        result.bindPoints_ = 0;
        return this;
      }
      
      public bool HasPoints {
        get { return result.hasPoints; }
      }
      public int Points {
        get { return result.Points; }
        set { SetPoints(value); }
      }
      public Builder SetPoints(int value) {
        PrepareBuilder();
        result.hasPoints = true;
        result.points_ = value;
        return this;
      }
      public Builder ClearPoints() {
        PrepareBuilder();
        result.hasPoints = false;
        result.points_ = 0;
        return this;
      }
      
      public bool HasAdditionalPoints {
        get { return result.hasAdditionalPoints; }
      }
      public int AdditionalPoints {
        get { return result.AdditionalPoints; }
        set { SetAdditionalPoints(value); }
      }
      public Builder SetAdditionalPoints(int value) {
        PrepareBuilder();
        result.hasAdditionalPoints = true;
        result.additionalPoints_ = value;
        return this;
      }
      public Builder ClearAdditionalPoints() {
        PrepareBuilder();
        result.hasAdditionalPoints = false;
        result.additionalPoints_ = 0;
        return this;
      }
      
      public bool HasIsVipExperience {
        get { return result.hasIsVipExperience; }
      }
      public bool IsVipExperience {
        get { return result.IsVipExperience; }
        set { SetIsVipExperience(value); }
      }
      /// <summary>
      /// Setting false still sets the presence flag, so the field is written and compared as
      /// present, whereas ClearIsVipExperience removes it.
      /// </summary>
      public Builder SetIsVipExperience(bool value) {
        PrepareBuilder();
        result.hasIsVipExperience = true;
        result.isVipExperience_ = value;
        return this;
      }
      public Builder ClearIsVipExperience() {
        PrepareBuilder();
        result.hasIsVipExperience = false;
        result.isVipExperience_ = false;
        return this;
      }
      
      public bool HasPayTime {
        get { return result.hasPayTime; }
      }
      public string PayTime {
        get { return result.PayTime; }
        set { SetPayTime(value); }
      }
      /// <summary>
      /// Like the other string setters, this refuses null and stores the value as given; no format
      /// is checked here.
      /// </summary>
      public Builder SetPayTime(string value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.hasPayTime = true;
        result.payTime_ = value;
        return this;
      }
      public Builder ClearPayTime() {
        PrepareBuilder();
        result.hasPayTime = false;
        result.payTime_ = "";
        return this;
      }
      
      public bool HasChannelId {
        get { return result.hasChannelId; }
      }
      public int ChannelId {
        get { return result.ChannelId; }
        set { SetChannelId(value); }
      }
      public Builder SetChannelId(int value) {
        PrepareBuilder();
        result.hasChannelId = true;
        result.channelId_ = value;
        return this;
      }
      public Builder ClearChannelId() {
        PrepareBuilder();
        result.hasChannelId = false;
        result.channelId_ = 0;
        return this;
      }
      
      public bool HasLjUserId {
        get { return result.hasLjUserId; }
      }
      public long LjUserId {
        get { return result.LjUserId; }
        set { SetLjUserId(value); }
      }
      /// <summary>
      /// PrepareBuilder runs before both writes, so a message shared with the default instance or
      /// handed out earlier is never changed.
      /// </summary>
      public Builder SetLjUserId(long value) {
        PrepareBuilder();
        result.hasLjUserId = true;
        result.ljUserId_ = value;
        return this;
      }
      public Builder ClearLjUserId() {
        PrepareBuilder();
        result.hasLjUserId = false;
        result.ljUserId_ = 0L;
        return this;
      }
    }
    #endregion
    
  }
  
}

#endregion Designer generated code
