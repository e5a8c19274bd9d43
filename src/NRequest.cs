/*
 * Wraps the client's server calls as static methods. Each one builds a protocol-buffer request
 * through CreateBuilder, sends it with NManagerNet.Instance.SendMessage under an RPC name, and
 * handles the reply in an anonymous callback that usually parses results[0] into the matching
 * response type. Replies are written into shared singletons or passed to views. NManagerRole holds
 * player state, NManagerResource holds configuration tables and NManagerGame holds config and
 * tokens. Views receive data in a string-keyed dictionary passed to RunView. Many UI-driven calls
 * open a wait view with RunViewWait before sending and close it in the reply handler. The login
 * paths pass a header built from the returned user token to UpdateCommonData and save that token
 * into the user-info config.
 */
using System;
using System.Collections.Generic;


using Google.ProtocolBuffers;

using PMessageLite = Google.ProtocolBuffers.IMessageLite;

using UnityEngine;

using com.norbelio.ilovemt.proto.client;

using NRpcParams = System.Collections.Generic.List<System.Byte[]>;

	/// <summary>
	/// Stateless holder of request methods; everything it changes lives in other singletons or in
	/// views. Callbacks come in two shapes. DelegateRPC handlers receive an int error, which is
	/// compared with 0 before parsing. Handlers that take only NRpcParams, whether plain anonymous
	/// methods or NetCallbackMessage, get no error code and parse results[0] directly.
	/// </summary>
	public class NRequest
	{
		/// <summary>
		/// Opens the actor bag as an overlay. The wait view is closed before parsing, then the
		/// response is passed to UIActorBag under the key "UIActorBag". Mail and reward replies
		/// with result 1 also call this, after showing message 70.
		/// </summary>
		public static void NetPlayerPackage()
		{
			NContainerLobby.Instance.RunViewWait();
			MtPlayerSlotRequest.Builder builder = MtPlayerSlotRequest.CreateBuilder();
			NManagerNet.Instance.SendMessage("MtPlayerSlot", delegate(NRpcParams results)
			{
				NContainerLobby.Instance.CloseViewWait();
				MtPlayerSlotResponse mtPlayerSlotResponse = MtPlayerSlotResponse.ParseFrom(results[0]);
				Dictionary<string, object> dictionary = new Dictionary<string, object>();
				dictionary.Add("UIActorBag", mtPlayerSlotResponse);
				NContainerLobby.Instance.RunView(EViewRunMode.EPRM_OverLayer, "UIActorBag", dictionary);
			}, new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Refresh variant for when UIActorBag is already shown. It sends the same MtPlayerSlot
		/// request, but the reply goes to UpdateViewData instead of opening a new view. If the
		/// tutorial's top step is ETT_EquipSlot, the step index is advanced and JudgeIntroduce runs
		/// against the bag's game object, so ViewByName must find a UIActorBag at that point.
		/// </summary>
		public static void NetPlayerPackage2()
		{
			NContainerLobby.Instance.RunViewWait();
			MtPlayerSlotRequest.Builder builder = MtPlayerSlotRequest.CreateBuilder();
			NManagerNet.Instance.SendMessage("MtPlayerSlot", delegate(NRpcParams results)
			{
				MtPlayerSlotResponse mtPlayerSlotResponse = MtPlayerSlotResponse.ParseFrom(results[0]);
				// UpdateViewData runs before the wait view closes and before the tutorial check,
				// so the bag already holds the new slot data when JudgeIntroduce runs.
				NViewContainerBase.Instance.UpdateViewData("UIActorBag", mtPlayerSlotResponse);
				NContainerLobby.Instance.CloseViewWait();
				if (NTeachManager.TopTeach() == ETeachType.ETT_EquipSlot)
				{
					NTeachManager.TeachAddIndex(ETeachType.ETT_EquipSlot);
					UIActorBag actorBag = NContainerLobby.Instance.ViewByName("UIActorBag") as UIActorBag;
					NTeachManager.JudgeIntroduce(actorBag.gameObject);
				}
			}, new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Equips the animal with player id `id` into the slot currently selected in the
		/// UIActorEquip view. That view must be open, because its equip_index is read before the
		/// request is sent.
		/// </summary>
		public static void NetEquipAnimal(int id)
		{
			MtEquipCardRequest.Builder builder = MtEquipCardRequest.CreateBuilder();
			builder.PlayerAnimalId = id;
			UIActorEquip actorEquip = NContainerLobby.Instance.ViewByName("UIActorEquip") as UIActorEquip;
			// PlayerSlotSeq is equip_index offset by one; for example equip_index 0 is sent as
			// slot sequence 1.
			builder.PlayerSlotSeq = actorEquip.equip_index + 1;
			NContainerLobby.Instance.RunViewWait();
			NManagerNet.Instance.SendMessage("MtEquipCard", delegate(NRpcParams results)
			{
				NContainerLobby.Instance.CloseViewWait();
				// The equip view is backed out of before the status is examined, so this happens
				// for every reply.
				NContainerLobby.Instance.RunView(EViewRunMode.EPRM_Back, "UIActorEquip", null);
				MtEquipCardResponse mtEquipCardResponse = MtEquipCardResponse.ParseFrom(results[0]);
				// Status 1 takes no further action. Status 2 reloads the bag through
				// NetPlayerPackage2, which updates the UIActorBag already on screen. Other
				// statuses do nothing here.
				if (mtEquipCardResponse.Status == 1)
				{
				}
				else
				{
					if (mtEquipCardResponse.Status == 2)
					{
						NetPlayerPackage2();
					}
				}
			}, new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Opens the diamond shop, loading product information first if NManagerResource does not
		/// have it yet. When it is already loaded, the view opens at once with no wait view.
		/// </summary>
		public static void NetDiamondShop()
		{
			if (NManagerResource.Instance.IsLoadProductInfo())
			{
				NViewContainerBase.Instance.RunView(EViewRunMode.EPRM_OverLayer, "UIShopDiamond", null);
				return;
			}
			NViewContainerBase.Instance.RunViewWait();
			// Product info is fetched from the URL given by NCymevelData.GetProductIdURL. The
			// callback ignores its parameter, closes the wait view and opens the shop the same way
			// as the fast path.
			NManagerResource.Instance.LoadProductInfo(NCymevelData.GetProductIdURL(), new Callback<object>(delegate(object param)
			{
				NViewContainerBase.Instance.CloseViewWait();
				NViewContainerBase.Instance.RunView(EViewRunMode.EPRM_OverLayer, "UIShopDiamond", null);
			}));
		}
		/// <summary>
		/// Fetches the gold shop contents and opens UIShopGold as an overlay with the response
		/// under the key "MtDisplayGoldShop". The wait view is handled by NViewContainerBase here
		/// rather than NContainerLobby.
		/// </summary>
		public static void NetGoldShop()
		{
			NViewContainerBase.Instance.RunViewWait();
			MtDisplayGoldShopRequest.Builder builder = MtDisplayGoldShopRequest.CreateBuilder();
			NManagerNet.Instance.SendMessage("MtDisplayGoldShop", delegate(NRpcParams results)
			{
				NViewContainerBase.Instance.CloseViewWait();
				MtDisplayGoldShopResponse mtDisplayGoldShopResponse = MtDisplayGoldShopResponse.ParseFrom(results[0]);
				Dictionary<string, object> dictionary = new Dictionary<string, object>();
				dictionary.Add("MtDisplayGoldShop", mtDisplayGoldShopResponse);
				NViewContainerBase.Instance.RunView(EViewRunMode.EPRM_OverLayer, "UIShopGold", dictionary);
			}, new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Sends the player's known friend identifiers. On success it refreshes the ranking-related
		/// state in NManagerRole from the reply and then reports true. A non-zero error skips every
		/// update and reports false.
		/// </summary>
		public static void NetRankList(Callback<bool> callback)
		{
			MtRankingsRequest.Builder builder = MtRankingsRequest.CreateBuilder();
			// Every key of FriendMap goes into SocialIdList and every FriendV entry into
			// DaVIdList; empty collections just send empty lists.
			using (Dictionary<string, Friend>.KeyCollection.Enumerator enumerator = NManagerRole.Instance.FriendMap.Keys.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					string socialId = enumerator.Current;
					builder.SocialIdList.Add(socialId);
				}
			}
			List<string> friendV = NManagerRole.Instance.FriendV;
			for (int i = 0; i < friendV.Count; i++)
			{
				builder.DaVIdList.Add(friendV[i]);
			}
			NManagerNet.Instance.SendMessage("MtRankings", new DelegateRPC(delegate(int error, NRpcParams results)
			{
				if (error == 0)
				{
					MtRankingsResponse mtRankingsResponse = MtRankingsResponse.ParseFrom(results[0]);
					List<MtRankingsDetail> rankList = new List<MtRankingsDetail>();
					for (int i = 0; i < mtRankingsResponse.ItemCount; i++)
					{
						rankList.Add(mtRankingsResponse.GetItem(i));
					}
					// The PVE friend level data is cleared and rebuilt from the ranking items in
					// reply order, so entries from an earlier call do not remain.
					NManagerRole.Instance.ClearPveFriendLevelData();
					for (int i = 0; i < rankList.Count; i++)
					{
						NManagerRole.Instance.AddPveFriendLevelData(rankList[i].PveFriendLevelData);
					}
					// Counters for unread mail, claimable rewards, the first-reward flag and
					// invites are taken from the reply as they are. AcceptMailRequest,
					// GetRewardsRequest and the friend methods later decrement NewMailNum,
					// NewRewardNum and NewBeInvite locally.
					NManagerRole.Instance.NewMailNum = mtRankingsResponse.MailNum;
					NManagerRole.Instance.NewRewardNum = mtRankingsResponse.CanGetRewards;
					NManagerRole.Instance.FirstReward = mtRankingsResponse.IsUseFirstReward;
					NManagerRole.Instance.NewBeInvite = mtRankingsResponse.CanBeInvite;
					NManagerRole.Instance.RankList = rankList;
					NManagerRole.Instance.UserInfo = mtRankingsResponse.UserInfo;
					// FriendPoint is copied out of UserInfo separately, so both hold the same
					// value right after this call.
					NManagerRole.Instance.FriendPoint = mtRankingsResponse.UserInfo.FriendPoint;
					NManagerRole.Instance.IsZhaomu = mtRankingsResponse.IsRecruit;
					NManagerRole.Instance.IsSinaInvite = mtRankingsResponse.IsSinaInvite;
					NManagerRole.Instance.IsCheckGift = mtRankingsResponse.IsCheckGift;
					// CheckList and WeekRankList are replaced only when the reply carries entries.
					// With a count of 0 the previous lists are kept rather than emptied.
					if (mtRankingsResponse.RegisterAwardCount != 0)
					{
						List<RegisterAward> checkList = new List<RegisterAward>();
						for (int i = 0; i < mtRankingsResponse.RegisterAwardCount; i++)
						{
							checkList.Add(mtRankingsResponse.GetRegisterAward(i));
						}
						NManagerRole.Instance.CheckList = checkList;
					}
					if (mtRankingsResponse.WeekItemCount != 0)
					{
						List<MtWeekRankingsDetail> weekRankList = new List<MtWeekRankingsDetail>();
						for (int i = 0; i < mtRankingsResponse.WeekItemCount; i++)
						{
							weekRankList.Add(mtRankingsResponse.GetWeekItem(i));
						}
						NManagerRole.Instance.WeekRankList = weekRankList;
					}
					callback(true);
					return;
				}
				callback(false);
			}), new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Logs in as a guest using the stored guest token, with NickName, Uin and SessionId left
		/// empty. The tutorial index is cleared before sending, however the call ends. On success
		/// it repeats most of HandleUserLogin's steps inline and also saves the returned user token
		/// as the new guest token. Unlike HandleUserLogin, it does not touch
		/// NManagerPlatform.LoginData.
		/// </summary>
		public static void GuestLogin(Callback<bool> callback)
		{
			MtGuestLoginRequest.Builder builder = MtGuestLoginRequest.CreateBuilder();
			NDeviceData deviceData = NManagerPlatform.DeviceData;
			builder.AppId = deviceData.AppId;
			builder.NickName = string.Empty;
			builder.Uin = string.Empty;
			builder.SessionId = string.Empty;
			// This is the guest token read from GameConfig, which a successful guest login updates
			// further down.
			builder.Token = NManagerGame.Instance.GameConfig.GuestToken;
			builder.Mac = deviceData.Mac;
			builder.ChannelId = deviceData.ChannelId;
			builder.ChildChannel = deviceData.ChildChannel;
			builder.IpString = deviceData.IpString;
			builder.GameId = NLoginData.game_id;
			builder.GameServerId = NLoginData.serverid;
			builder.IDFA = deviceData.IDFA;
			builder.IDFV = deviceData.IDFV;
			builder.ClientVersion = NManagerGame.GameVersion();
			builder.DeviceOSType = NManagerGame.DeviceType;
			builder.DeviceType = string.Empty;
			// 引导层，clear the teach here
			NTeachManager.ClearTeachIndex();
			// The callback is wrapped in DelegateRPC so that a non-zero error can be logged and
			// reported as false.
			NManagerNet.Instance.SendMessage("MtGuestLogin", new DelegateRPC(delegate(int error, NRpcParams results)
			{
				if (error == 0)
				{
					MtGuestLoginResponse response = MtGuestLoginResponse.ParseFrom(results[0]);
					NGlobal.dayofYear = response.DayOfYear;
					NTeachManager.TeachValue = response.NewUserGuideSchedule;
					// AppCpaInit runs only when the top tutorial step is something other than
					// ETT_Section1. TeachValue must be taken from the reply first, so these two
					// lines have to stay in this order.
					if (NTeachManager.TopTeach() != ETeachType.ETT_Section1)
					{
						NTalkingData.AppCpaInit();
					}
					NManagerRole.Instance.UserInfo = response.UserInfo;
					NManagerRole.Instance.Heart = response.Heart.ToBuilder();
					// A new header carrying the user token, device type and game version is built
					// and handed to NManagerNet.UpdateCommonData.
					MtMessageHeaderInfo.Builder headerBuilder = MtMessageHeaderInfo.CreateBuilder();
					headerBuilder.UserToken = response.UserToken;
					headerBuilder.UserDevice = NManagerGame.DeviceType;
					headerBuilder.Version = NManagerGame.GameVersion();
					NTalkingData.SetAccount(response.UserInfo.PkUserId.ToString());
					NTalkingData.SetLevel(response.UserInfo.Level);
					NManagerNet.Instance.UpdateCommonData(headerBuilder.Build());
					// The token is kept in two places: GameConfig.GuestToken and, through
					// ModifyConfigUserInfo, the user-info config.
					NManagerGame.Instance.GameConfig.GuestToken = response.UserToken;
					NManagerGame.ModifyConfigUserInfo(delegate(PConfig.UserInfo.Builder configBuilder)
					{
						configBuilder.Token = response.UserToken;
					});
					// RoleData is called after login only on the EP_AndroidUc platform.
					if (NManagerPlatform.PlatformDefine() == EPlatform.EP_AndroidUc)
					{
						NManagerPlatform.Instance.RoleData();
					}
					callback(true);
					return;
				}
				Log.Error("user login error ...");
				callback(false);
			}), new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Binds the current guest account using the given index. When the reply arrives, the
		/// stored guest token is cleared and the client config written. The nested login response
		/// is then processed through HandleUserLogin. The callback receives no result and no error
		/// code.
		/// </summary>
		public static void GuestBindId(int index, Callback callback)
		{
			MtGuestBindingIdRequest.Builder builder = MtGuestBindingIdRequest.CreateBuilder();
			builder.Index = index;
			NManagerNet.Instance.SendMessage("MtGuestBindingId", delegate(NRpcParams results)
			{
				MtGuestBindingIdResponse mtGuestBindingIdResponse = MtGuestBindingIdResponse.ParseFrom(results[0]);
				NManagerGame.Instance.GameConfig.GuestToken = string.Empty;
				NManagerGame.Instance.WriteClientConfig();
				NRequest.HandleUserLogin(mtGuestBindingIdResponse.LoginResponse);
				callback();
			}, new PMessageLite[]
			{
				builder.Build()
			});
		}
		
		/// <summary>
		/// Login handling shared by NetUserLogin and GuestBindId. It applies the tutorial schedule,
		/// records the platform user id and token, and stores user info and heart state. It also
		/// installs the request header built from the user token, reports account and level to
		/// NTalkingData, sets the day of year and saves the token into the user-info config.
		/// </summary>
		private static void HandleUserLogin(MtLoginResponse response)
		{
			NTeachManager.TeachValue = response.NewUserGuideSchedule;
			if (NTeachManager.TopTeach() != ETeachType.ETT_Section1)
			{
				NTalkingData.AppCpaInit();
			}
			NManagerPlatform.LoginData.platform_user_id = response.Uin;
			// auth_code is overwritten only by a non-empty token, so an empty Token in the reply
			// keeps the previous value.
			if (response.Token != string.Empty)
			{
				NManagerPlatform.LoginData.auth_code = response.Token;
			}
			NManagerRole.Instance.UserInfo = response.UserInfo;
			// Heart is stored as a mutable builder made from the reply's heart message.
			NManagerRole.Instance.Heart = response.Heart.ToBuilder();
			MtMessageHeaderInfo.Builder headerBuilder = MtMessageHeaderInfo.CreateBuilder();
			headerBuilder.UserToken = response.UserToken;
			headerBuilder.UserDevice = NManagerGame.DeviceType;
			headerBuilder.Version = NManagerGame.GameVersion();
			NTalkingData.SetAccount(response.UserInfo.PkUserId.ToString());
			NTalkingData.SetLevel(response.UserInfo.Level);
			NManagerNet.Instance.UpdateCommonData(headerBuilder.Build());
			NGlobal.dayofYear = response.DayOfYear;
			NManagerGame.ModifyConfigUserInfo(delegate(PConfig.UserInfo.Builder builder)
			{
				builder.Token = response.UserToken;
			});
		}
		
		/// <summary>
		/// Platform login. It sends account data from NManagerPlatform.LoginData together with
		/// device data and the stored guest token. On success the callback gets true and the parsed
		/// response; on a non-zero error it gets false and null.
		/// </summary>
		public static void NetUserLogin(Callback<bool, MtLoginResponse> callback)
		{
			MtLoginRequest.Builder builder = MtLoginRequest.CreateBuilder();
			NDeviceData deviceData = NManagerPlatform.DeviceData;
			builder.AppId = deviceData.AppId;
			builder.NickName = NManagerPlatform.LoginData.platform_user_name;
			builder.Uin = NManagerPlatform.LoginData.platform_user_id;
			builder.SessionId = NManagerPlatform.LoginData.session;
			builder.Token = NManagerPlatform.LoginData.auth_code;
			builder.Mac = deviceData.Mac;
			builder.ChannelId = deviceData.ChannelId;
			builder.ChildChannel = deviceData.ChildChannel;
			builder.IpString = deviceData.IpString;
			builder.GameId = NLoginData.game_id;
			builder.GameServerId = NLoginData.serverid;
			builder.IDFA = deviceData.IDFA;
			builder.IDFV = deviceData.IDFV;
			builder.ClientVersion = NManagerGame.GameVersion();
			builder.DeviceOSType = NManagerGame.DeviceType;
			builder.DeviceType = string.Empty;
			// Any stored guest token is sent along with the platform credentials; the reply
			// decides below whether it is kept.
			builder.GuestToken = NManagerGame.Instance.GameConfig.GuestToken;
			// 引导层，clear the teach local data
			NTeachManager.ClearTeachIndex();
			
			// The RPC name depends on the platform: IsSinaPlatform selects "*MtLogin", and any
			// other platform uses "MtLoginDaBao".
			string rpcName = "MtLoginDaBao";
			if (NManagerGame.IsSinaPlatform())
			{
				rpcName = "*MtLogin";
			}
			NManagerNet.Instance.SendMessage(rpcName, delegate(int error, NRpcParams results)
			{
				if (error == 0)
				{
					MtLoginResponse response = MtLoginResponse.ParseFrom(results[0]);
					HandleUserLogin(response);
					
					// remove "guestToken"
					if (!response.IsSelectUserData && NManagerGame.Instance.GameConfig.GuestToken.Length != 0)
					{
						// The token is dropped only when IsSelectUserData is false and a token
						// exists. For example, with a stored token and IsSelectUserData true, the
						// token stays and the config is not rewritten.
						NManagerGame.Instance.GameConfig.GuestToken = string.Empty;
						NManagerGame.Instance.WriteClientConfig();
					}
					
					if (NManagerPlatform.PlatformDefine() == EPlatform.EP_AndroidUc)
					{
						NManagerPlatform.Instance.RoleData();
					}
					
					callback(true, response);
					return;
				}
				Log.Error("user login error ...");
				callback(false, null);
			}, new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Sends the server an MD5 of each cached configuration section to ask which sections
		/// changed. Changed sections are merged into the cached MtConfigCheckResponse. The resource
		/// tables are then rebuilt from the merged result before the callback runs.
		/// </summary>
		public static void NetConfigCheck(Callback callback)
		{
			MtConfigCheckRequest.Builder builder = MtConfigCheckRequest.CreateBuilder();
            // Each digest is taken over the Base64 text of the section's serialized bytes, not
            // over the raw bytes. Eight sections are covered: monsters, card rankings, system
            // rankings, PVE info, client config, materials, item info and share infos.
            builder.MonsterList = NUtils.MD5(NManagerResource.Instance.ConfigCheckResponse.Monster.ToByteString().ToBase64());
            builder.CardRankings = NUtils.MD5(NManagerResource.Instance.ConfigCheckResponse.ItemCardRankDetail.ToByteString().ToBase64());
            builder.SysRankings = NUtils.MD5(NManagerResource.Instance.ConfigCheckResponse.ItemSysRankingsDetail.ToByteString().ToBase64());
            builder.PveInfo = NUtils.MD5(NManagerResource.Instance.ConfigCheckResponse.PveInfo.ToByteString().ToBase64());
            builder.ClientConfig = NUtils.MD5(NManagerResource.Instance.ConfigCheckResponse.Config.ToByteString().ToBase64());
            builder.Material = NUtils.MD5(NManagerResource.Instance.ConfigCheckResponse.Material.ToByteString().ToBase64());
            builder.ItemInfo = NUtils.MD5(NManagerResource.Instance.ConfigCheckResponse.ItemInfo.ToByteString().ToBase64());
            builder.ShareInfos = NUtils.MD5(NManagerResource.Instance.ConfigCheckResponse.ShareInfos.ToByteString().ToBase64());
			Log.Info("request : {0}", new object[]
			{
				builder.Build()
			});
            NManagerNet.Instance.SendMessage("MtConfigCheck", delegate(NRpcParams result)
			{
				// configChanged records whether any section arrived. A section the reply does not
				// carry (its Has flag is false) keeps its cached value in configBuilder.
				bool configChanged = false;
				MtConfigCheckResponse mtConfigCheckResponse = MtConfigCheckResponse.ParseFrom(result[0]);
				MtConfigCheckResponse.Builder configBuilder = NManagerResource.Instance.ConfigCheckResponse.ToBuilder();
				// Each Has check below follows the same pattern: log the section, mark the change
				// and overwrite that section in the builder.
				if (mtConfigCheckResponse.HasMonster)
				{
                    Log.Info("card : {0}", new object[]
					{
                        mtConfigCheckResponse.Monster
					});
					configChanged = true;
                    configBuilder.Monster = mtConfigCheckResponse.Monster;
				}
				if (mtConfigCheckResponse.HasItemCardRankDetail)
				{
                    Log.Info("card : {0}", new object[]
					{
                        mtConfigCheckResponse.ItemCardRankDetail
					});
					configChanged = true;
                    configBuilder.ItemCardRankDetail = mtConfigCheckResponse.ItemCardRankDetail;
				}
				if (mtConfigCheckResponse.HasItemSysRankingsDetail)
				{
                    Log.Info("rankdetail : {0}", new object[]
					{
                        mtConfigCheckResponse.ItemSysRankingsDetail
					});
					configChanged = true;
                    configBuilder.ItemSysRankingsDetail = mtConfigCheckResponse.ItemSysRankingsDetail;
				}
				if (mtConfigCheckResponse.HasPveInfo)
				{
                    Log.Info("pveInfo : {0}", new object[]
					{
                        mtConfigCheckResponse.PveInfo
					});
					configChanged = true;
                    configBuilder.PveInfo = mtConfigCheckResponse.PveInfo;
				}
				if (mtConfigCheckResponse.HasConfig)
				{
                    Log.Info("config : {0}", new object[]
					{
                        mtConfigCheckResponse.Config
					});
					configChanged = true;
                    configBuilder.Config = mtConfigCheckResponse.Config;
				}
				if (mtConfigCheckResponse.HasMaterial)
				{
                    Log.Info("material : {0}", new object[]
					{
                        mtConfigCheckResponse.Material
					});
					configChanged = true;
                    configBuilder.Material = mtConfigCheckResponse.Material;
				}
				if (mtConfigCheckResponse.HasItemInfo)
				{
                    Log.Info("itemInfo : {0}", new object[]
					{
                        mtConfigCheckResponse.ItemInfo
					});
					configChanged = true;
					configBuilder.ItemInfo = mtConfigCheckResponse.ItemInfo;
				}
				if (mtConfigCheckResponse.HasShareInfos)
				{
                    Log.Info("shareInfos : {0}", new object[]
					{
                        mtConfigCheckResponse.ShareInfos
					});
					configChanged = true;
					configBuilder.ShareInfos = mtConfigCheckResponse.ShareInfos;
				}
				// The cache is rebuilt only when at least one section changed, so a reply with no
				// changes leaves NManagerResource.ConfigCheckResponse untouched.
				if (configChanged)
				{
					NManagerResource.Instance.ConfigCheckResponse = configBuilder.Build();
					Log.Info("modify config check response");
				}
				// From here on the merged cache is the source, whether or not anything changed.
				MtConfigCheckResponse configCheckResponse = NManagerResource.Instance.ConfigCheckResponse;
				// Monster, card rank and system rank lists are pushed only when the matching store
				// is empty. On a repeated call with filled stores, updated sections of these three
				// kinds are not pushed again.
				if (NManagerResource.Instance.MonsterCount() == 0)
				{
                    for (int i = 0; i < configCheckResponse.Monster.MonsterList.Count; i++)
					{
                        NManagerResource.Instance.PushMonsterInfo(configCheckResponse.Monster.MonsterList[i]);
					}
				}
				if (NManagerResource.Instance.AnimalRankCount() == 0)
				{
					for (int i = 0; i < configCheckResponse.ItemCardRankDetail.ItemCount; i++)
					{
						NManagerResource.Instance.PushAnimalRank(configCheckResponse.ItemCardRankDetail.ItemList[i]);
					}
				}
				if (NManagerResource.Instance.SysRankListCount() == 0)
				{
					for (int i = 0; i < configCheckResponse.ItemSysRankingsDetail.ItemCount; i++)
					{
						NManagerResource.Instance.PushSysRank(configCheckResponse.ItemSysRankingsDetail.ItemList[i]);
					}
				}
				// The PVE, material and item maps, by contrast, are built from scratch on every
				// call and replace the previous maps. Dictionary.Add throws ArgumentException if
				// two entries share an Id.
				Dictionary<int, PveInfo> pveInfoMap = new Dictionary<int, PveInfo>();
				for (int i = 0; i < configCheckResponse.PveInfo.PveInfoCount; i++)
				{
					pveInfoMap.Add(configCheckResponse.PveInfo.PveInfoList[i].Id, configCheckResponse.PveInfo.PveInfoList[i]);
				}
                NManagerResource.Instance.PveInfoMap = pveInfoMap;
                // The client config is applied, and NAdManager.ADInstance is called when
                // IsAdbbanner is 1.
                NManagerGame.Instance.ClientConfig = configCheckResponse.Config.Config;
				if (configCheckResponse.Config.Config.IsAdbbanner == 1)
				{
					NAdManager.ADInstance();
				}
				Dictionary<int, MtMaterialItem> materialMap = new Dictionary<int, MtMaterialItem>();
				for (int i = 0; i < configCheckResponse.Material.MaterialCount; i++)
				{
					materialMap.Add(configCheckResponse.Material.MaterialList[i].MaterialId, configCheckResponse.Material.MaterialList[i]);
					Log.Info("Material {0}", new object[]
					{
						configCheckResponse.Material.MaterialList[i]
					});
				}
				NManagerResource.Instance.MaterialMap = materialMap;
				Dictionary<int, MtItemInfo> itemMap = new Dictionary<int, MtItemInfo>();
				for (int i = 0; i < configCheckResponse.ItemInfo.ItemInfoCount; i++)
				{
					itemMap.Add(configCheckResponse.ItemInfo.ItemInfoList[i].Id, configCheckResponse.ItemInfo.ItemInfoList[i]);
				}
				NManagerResource.Instance.ItemMap = itemMap;
				// Share texts are passed to the language manager keyed by the share id as a
				// string; for example id 7 is stored under "7".
				if (NManagerResource.Instance.ConfigCheckResponse.HasShareInfos)
				{
					MtShareInfoResponse shareInfos = NManagerResource.Instance.ConfigCheckResponse.ShareInfos;
					for (int i = 0; i < shareInfos.ShareInfoCount; i++)
					{
						MtShareInfo shareInfo = shareInfos.GetShareInfo(i);
						NLanguageManager.Instance.UpdateText(shareInfo.Id.ToString(), shareInfo.Content);
					}
				}
				
				callback();
			}, new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Loads only the client config and, like NetConfigCheck, calls NAdManager.ADInstance when
		/// IsAdbbanner is 1. There is no error argument, so results[0] is parsed unconditionally.
		/// </summary>
		public static void NetClientConfig(Callback callback)
		{
			MtClientConfigRequest.Builder builder = MtClientConfigRequest.CreateBuilder();
            NManagerNet.Instance.SendMessage("MtClientConfig", delegate(NRpcParams result)
			{
				MtClientConfigResponse mtClientConfigResponse = MtClientConfigResponse.ParseFrom(result[0]);
                NManagerGame.Instance.ClientConfig = mtClientConfigResponse.Config;
				if (mtClientConfigResponse.Config.IsAdbbanner == 1)
				{
					NAdManager.ADInstance();
				}
				callback();
			}, new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Pushes every monster in the reply into NManagerResource, without the empty-store check
		/// that NetConfigCheck applies, and then reports true. A non-zero error reports false and
		/// changes nothing.
		/// </summary>
		public static void NetMonsterList(Callback<bool> callback)
		{
			MtDisplayMonsterRequest.Builder builder = MtDisplayMonsterRequest.CreateBuilder();
			NManagerNet.Instance.SendMessage("MtDisplayMonster", new DelegateRPC(delegate(int error, NRpcParams results)
			{
				if (error == 0)
				{
					MtDisplayMonsterResponse mtDisplayMonsterResponse = MtDisplayMonsterResponse.ParseFrom(results[0]);
					for (int i = 0; i < mtDisplayMonsterResponse.MonsterList.Count; i++)
					{
						NManagerResource.Instance.PushMonsterInfo(mtDisplayMonsterResponse.MonsterList[i]);
					}
					callback(true);
					return;
				}
				callback(false);
			}), new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Same shape as NetMonsterList, but for system rankings: on success every item is pushed
		/// with PushSysRank.
		/// </summary>
		public static void NetSysRankList(Callback<bool> callback)
		{
			MtSysRankingsRequest.Builder builder = MtSysRankingsRequest.CreateBuilder();
			NManagerNet.Instance.SendMessage("MtSysRankings", new DelegateRPC(delegate(int error, NRpcParams results)
			{
				if (error == 0)
				{
					MtSysRankingsResponse mtSysRankingsResponse = MtSysRankingsResponse.ParseFrom(results[0]);
					for (int i = 0; i < mtSysRankingsResponse.ItemCount; i++)
					{
						NManagerResource.Instance.PushSysRank(mtSysRankingsResponse.ItemList[i]);
					}
					callback(true);
					return;
				}
				callback(false);
			}), new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Same shape again for card rankings, pushing each item with PushAnimalRank.
		/// </summary>
		public static void NetAnimalRankList(Callback<bool> callback)
		{
			MtCardRankingsRequest.Builder builder = MtCardRankingsRequest.CreateBuilder();
			NManagerNet.Instance.SendMessage("MtCardRankings", new DelegateRPC(delegate(int error, NRpcParams results)
			{
				if (error == 0)
				{
					MtCardRankingsResponse mtCardRankingsResponse = MtCardRankingsResponse.ParseFrom(results[0]);
					for (int i = 0; i < mtCardRankingsResponse.ItemCount; i++)
					{
						NManagerResource.Instance.PushAnimalRank(mtCardRankingsResponse.ItemList[i]);
					}
					callback(true);
					return;
				}
				callback(false);
			}), new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Gives power to one friend. On success the callback receives the friendId passed in
		/// (captured by the closure), the next send time and the friend point total from the reply.
		/// On a non-zero error only an error log is written and the callback is not invoked.
		/// </summary>
		public static void NetSendHeart(long friendId, Callback<long, int, int> callback)
		{
			MtGivePowerRequest.Builder builder = MtGivePowerRequest.CreateBuilder();
			builder.PkFriendId = friendId;
			NManagerNet.Instance.SendMessage("MtGivePower", new DelegateRPC(delegate(int error, NRpcParams results)
			{
				if (error == 0)
				{
					MtGivePowerResponse mtGivePowerResponse = MtGivePowerResponse.ParseFrom(results[0]);
					callback(friendId, mtGivePowerResponse.NextSendHeartTime, mtGivePowerResponse.FriendPoint);
				}
				else
				{
					Log.Error("sendHeart error : {0}", new object[]
					{
						error
					});
				}
			}), new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Sets the player's nickname. An empty string shows info message 1065 and sends nothing.
		/// </summary>
		public static void NetNickName(string name, Callback callback)
		{
			if (name == string.Empty)
			{
				UIInfo.CreateInfo(1065, UIInfo.ESpriteMode.ESM_None, UIInfo.ETitleMode.ETM_Info, UIInfo.EButtonMode.EBM_Ok, null);
				return;
			}
			MtSendNickNameRequest.Builder builder = MtSendNickNameRequest.CreateBuilder();
			builder.UserNickName = name;
			NManagerNet.Instance.SendMessage("MtSendNickName", new DelegateRPC(delegate(int error, NRpcParams results)
			{
				// On success the name is reported to NTalkingData and written into the cached user
				// info through ModifyUserInfo. On error the same message 1065 is shown and the
				// callback is not called.
				if (error == 0)
				{
					NTalkingData.SetAccountName(name);
					NManagerRole.ModifyUserInfo(delegate(MtPlayerInfo.Builder infoBuilder)
					{
						infoBuilder.NickName = name;
					}, false);
					callback();
				}
				else
				{
					UIInfo.CreateInfo(1065, UIInfo.ESpriteMode.ESM_None, UIInfo.ETitleMode.ETM_Info, UIInfo.EButtonMode.EBM_Ok, null);
				}
			}), new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Sends the new signature. The callback runs for every reply, including those with a
		/// non-zero error, and nothing is updated locally.
		/// </summary>
		public static void NetUpdateSignature(string signature, Callback callback)
		{
			MtSyncSignatureRequest.Builder builder = MtSyncSignatureRequest.CreateBuilder();
			builder.Signature = signature;
			NManagerNet.Instance.SendMessage("MtSyncSignature", new DelegateRPC(delegate(int error, NRpcParams results)
			{
				callback();
			}), new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Shares the boss at monsterPosition. On success the reply's gold amount is added with
		/// NManagerRole.AddGold before reporting true.
		/// </summary>
		public static void NetShareBoss(int monsterPosition, Callback<bool> callback)
		{
			Log.Info("shareBoss .... {0}", new object[]
			{
				monsterPosition
			});
			MtShareBossRequest.Builder builder = MtShareBossRequest.CreateBuilder();
			builder.MonsterPosition = monsterPosition;
			NManagerNet.Instance.SendMessage("MtShareBoss", new DelegateRPC(delegate(int error, NRpcParams results)
			{
				if (error == 0)
				{
					MtShareBossResponse mtShareBossResponse = MtShareBossResponse.ParseFrom(results[0]);
					NManagerRole.AddGold(mtShareBossResponse.Gold);
					callback(true);
					return;
				}
				callback(false);
			}), new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Fetches the shop list and passes the parsed response to the callback only when error is
		/// 0.
		/// </summary>
		public static void GetShopList(Callback<MtShopListResponse> callback)
		{
			MtShopListRequest.Builder builder = MtShopListRequest.CreateBuilder();
			NManagerNet.Instance.SendMessage("MtShopList", new DelegateRPC(delegate(int error, NRpcParams results)
			{
				if (error == 0)
				{
					MtShopListResponse response = MtShopListResponse.ParseFrom(results[0]);
					callback(response);
					return;
				}
			}), new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Sends the given friend ids as PkFriendId entries for MtUpgrade; the reply is ignored.
		/// </summary>
		public static void RankUp(List<long> friendIdArray)
		{
			MtUpgradeRequest.Builder builder = MtUpgradeRequest.CreateBuilder();
			using (List<long>.Enumerator enumerator = friendIdArray.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					long friendId = enumerator.Current;
					builder.AddPkFriendId((int)friendId);
				}
			}
			NManagerNet.Instance.SendMessage("MtUpgrade", new NetCallbackMessage(delegate(NRpcParams results)
			{
			}), new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Queries the server about an order. The diamond total from the reply is applied with
		/// SetRmb before the result is checked. Result 1 reports true; any other result logs the
		/// order id and reports false.
		/// </summary>
		public static void LJPayQuery(string orderId, Callback<bool> callback)
		{
			LJPayQueryRequest.Builder builder = LJPayQueryRequest.CreateBuilder();
			builder.AppOrderId = orderId;
			NManagerNet.Instance.SendMessage("LJPayQuery", new NetCallbackMessage(delegate(NRpcParams result)
			{
				LJPayQueryResponse lJPayQueryResponse = LJPayQueryResponse.ParseFrom(result[0]);
				NManagerRole.SetRmb(lJPayQueryResponse.Diamond);
				if (lJPayQueryResponse.Result == 1)
				{
					Log.Info("Server has no incomplete orders");
					callback(true);
					return;
				}
				Log.Info("Server has one incomplete orders {0}", new object[]
				{
					orderId
				});
				callback(false);
			}), new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Confirms the order and calls back as soon as any reply arrives, without reading it.
		/// </summary>
		public static void LJPayConfirm(string orderId, Callback callback)
		{
			LJPayConfirmRequest.Builder builder = LJPayConfirmRequest.CreateBuilder();
			builder.AppOrderId = orderId;
			NManagerNet.Instance.SendMessage("LJPayConfirm", new NetCallbackMessage(delegate(NRpcParams result)
			{
				callback();
			}), new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Builds a purchase request for one unit of productId from device and login data. Game and
		/// server ids are sent as strings, and the Mac value fills DeviceId. The parsed reply goes
		/// straight to the callback.
		/// </summary>
		public static void LJPayShop(string productId, Callback<LJPayShopResponse> callback)
		{
			NDeviceData deviceData = NManagerPlatform.DeviceData;
			NLoginData loginData = NManagerPlatform.LoginData;
			LJPayShopRequest.Builder builder = LJPayShopRequest.CreateBuilder();
			builder.SetAppId(deviceData.AppId);
			builder.SetGameId(NLoginData.game_id.ToString());
			builder.SetGameServerId(NLoginData.serverid.ToString());
			builder.SetChannelId(deviceData.ChannelId);
			builder.SetProductId(productId);
			builder.SetProductCount(1);
			builder.SetUin(loginData.platform_user_id);
			builder.SetDeviceId(deviceData.Mac);
			builder.SetIP(deviceData.IpString);
			NManagerNet.Instance.SendMessage("_LJPayShop", new NetCallbackMessage(delegate(NRpcParams results)
			{
				LJPayShopResponse response = LJPayShopResponse.ParseFrom(results[0]);
				callback(response);
			}), new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Requests a developer payload for productId and hands the payload string from the reply
		/// to the callback.
		/// </summary>
		public static void IABPre(string productId, Callback<string> callback)
		{
			MtIABPreRequest.Builder builder = MtIABPreRequest.CreateBuilder();
			builder.SetProductId(productId);
			NManagerNet.Instance.SendMessage("MtIABPre", new NetCallbackMessage(delegate(NRpcParams results)
			{
				MtIABPreResponse mtIABPreResponse = MtIABPreResponse.ParseFrom(results[0]);
				callback(mtIABPreResponse.DeveloperPayload);
			}), new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Forwards a purchase record given as JSON. jsonData must deserialize to a JSON object,
		/// because the result is cast to a dictionary and used without a null check. Each known key
		/// is copied only when present.
		/// </summary>
		public static void IABProduct(string jsonData, Callback<bool> callback)
		{
			Log.Info("IABProduct Json Data : {0}", new object[]
			{
				jsonData
			});
			MtIABProductRequest.Builder builder = MtIABProductRequest.CreateBuilder();
			Dictionary<string, object> dictionary = MiniJSON.Json.Deserialize(jsonData) as Dictionary<string, object>;
			if (dictionary.ContainsKey("orderId"))
			{
				// The as-casts yield null for values that are not strings.
				builder.OrderId = (dictionary["orderId"] as string);
			}
			if (dictionary.ContainsKey("productId"))
			{
				builder.ProductId = (dictionary["productId"] as string);
			}
			if (dictionary.ContainsKey("packageName"))
			{
				builder.PackageName = (dictionary["packageName"] as string);
			}
			if (dictionary.ContainsKey("developerPayload"))
			{
				builder.DeveloperPayload = (dictionary["developerPayload"] as string);
			}
			if (dictionary.ContainsKey("purchaseTime"))
			{
				// purchaseTime uses ToString instead of an as-cast. MiniJSON returns JSON numbers
				// as long or double, and an as string cast would turn those into null.
				builder.PurchaseTime = dictionary["purchaseTime"].ToString();
				Log.Info("request.PurchaseTime : {0}", new object[]
				{
					builder.PurchaseTime
				});
			}
			if (dictionary.ContainsKey("purchaseToken"))
			{
				builder.PurchaseToken = (dictionary["purchaseToken"] as string);
			}
			NManagerNet.Instance.SendMessage("MtIABProduct", 100.0, new NetCallbackMessage(delegate(NRpcParams results)
			{
				MtIABProductResponse mtIABProductResponse = MtIABProductResponse.ParseFrom(results[0]);
				NManagerRole.SetRmb(mtIABProductResponse.Rmb);
				// Store data for the order is cleared for every result except IAB_KEEP, and only
				// IAB_SUCCESS reports true. So any other non-KEEP result clears the data and
				// reports false, while IAB_KEEP keeps the data and reports false.
				if (mtIABProductResponse.Result != IABResult.IAB_KEEP)
				{
					NManagerStore.Instance.ClearStoreData(mtIABProductResponse.OrderId);
				}
				if (mtIABProductResponse.Result == IABResult.IAB_SUCCESS)
				{
					callback(true);
				}
				else
				{
					callback(false);
				}
			}), new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Verifies a purchase receipt. On TRY_AGAIN the same receipt and callback are sent again
		/// through a recursive call. SUCCESS clears the stored purchase, reports the payment to
		/// NTalkingData, sets the diamond count and reports true. Any other result clears the
		/// stored purchase and reports false. A non-zero error leads to no action in this handler.
		/// </summary>
		public static void PayDiamond(string receiptData, Callback<bool> callback)
		{
			MtBuyDiamondRequest.Builder builder = MtBuyDiamondRequest.CreateBuilder();
			builder.SetData(receiptData);
			NManagerNet.Instance.SendMessage("MtBuyDiamond", 100.0, new DelegateRPC(delegate(int error, NRpcParams results)
			{
				if (error == 0)
				{
					MtBuyDiamondResponse mtBuyDiamondResponse = MtBuyDiamondResponse.ParseFrom(results[0]);
					if (mtBuyDiamondResponse.Result == IPAResult.TRY_AGAIN)
					{
						NRequest.PayDiamond(receiptData, callback);
						return;
					}
					if (mtBuyDiamondResponse.Result == IPAResult.SUCCESS)
					{
						NManagerStore.Instance.ClearStoreData(mtBuyDiamondResponse.Data);
						NTalkingData.OnPay(NManagerRole.Instance.UserInfo.PkUserId.ToString(), mtBuyDiamondResponse.OrderId, mtBuyDiamondResponse.LogRmb);
						NManagerRole.SetRmb(mtBuyDiamondResponse.Diamond);
						callback(true);
						return;
					}
					NManagerStore.Instance.ClearStoreData(mtBuyDiamondResponse.Data);
					callback(false);
				}
			}), new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Binds a Sina id and passes the reply's Result straight to the callback.
		/// </summary>
		public static void BindingSina(string sinaId, Callback<bool> callback)
		{
			MtBindingSinaIdRequest.Builder builder = MtBindingSinaIdRequest.CreateBuilder();
			builder.SinaId = sinaId;
			NManagerNet.Instance.SendMessage("MtBindingSinaId", new NetCallbackMessage(delegate(NRpcParams result)
			{
				MtBindingSinaIdResponse mtBindingSinaIdResponse = MtBindingSinaIdResponse.ParseFrom(result[0]);
				callback(mtBindingSinaIdResponse.Result);
			}), new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Opens the mail view as an overlay, passing the reply under "MailData". AcceptMailRequest
		/// later reads and edits that view's showmail.
		/// </summary>
		public static void ShowMailRequest()
		{
			NContainerLobby.Instance.RunViewWait();
			MtShowMailRequest.Builder builder = MtShowMailRequest.CreateBuilder();
			NManagerNet.Instance.SendMessage("MtShowMail", new NetCallbackMessage(delegate(NRpcParams results)
			{
				NContainerLobby.Instance.CloseViewWait();
				MtShowMailResponse mtShowMailResponse = MtShowMailResponse.ParseFrom(results[0]);
				Dictionary<string, object> dictionary = new Dictionary<string, object>();
				dictionary.Add("MailData", mtShowMailResponse);
				NContainerLobby.Instance.RunView(EViewRunMode.EPRM_OverLayer, "UIMail", dictionary);
			}), new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Opens UIFriendManage with the recommendation reply under "FriendItem". The friend
		/// request methods below read and rebuild that view's showFriendlist, so they depend on
		/// this view being open.
		/// </summary>
		public static void ShowFriendManageRequest()
		{
			NContainerLobby.Instance.RunViewWait();
			FriendRecommendReqeust.Builder builder = FriendRecommendReqeust.CreateBuilder();
			NManagerNet.Instance.SendMessage("FriendRecommend", new NetCallbackMessage(delegate(NRpcParams results)
			{
				NContainerLobby.Instance.CloseViewWait();
				FriendRecommendResponse friendRecommendResponse = FriendRecommendResponse.ParseFrom(results[0]);
				Dictionary<string, object> dictionary = new Dictionary<string, object>();
				dictionary.Add("FriendItem", friendRecommendResponse);
				NContainerLobby.Instance.RunView(EViewRunMode.EPRM_OverLayer, "UIFriendManage", dictionary);
			}), new PMessageLite[]
			{
				builder.Build()
			});
		}
		public static void OperationFrientRequest(long friendId, FriendOperation operation)
		{
			// The wait view opens for every operation, but the list is edited only for deletion.
			NContainerLobby.Instance.RunViewWait();
			FriendOperationRequest.Builder builder = FriendOperationRequest.CreateBuilder();
			builder.AddFriendPkUserId(friendId);
			builder.SetFriendOperation(operation);
			NManagerNet.Instance.SendMessage("FriendOperation", new NetCallbackMessage(delegate(NRpcParams results)
			{
				NContainerLobby.Instance.CloseViewWait();
				FriendOperationResponse friendOperationResponse = FriendOperationResponse.ParseFrom(results[0]);
				NFriendManage nFriendManage = NContainerLobby.Instance.ViewByName("UIFriendManage") as NFriendManage;
				// The view's list is copied to a builder. On deletion, the first friend whose
				// PkPlayerId matches is removed, currentFriendNum drops by one and isrefresh is
				// set.
				FriendRecommendResponse.Builder friendListBuilder = nFriendManage.showFriendlist.ToBuilder();
				// Only DELETE_FRIEND changes the shown list.
				if (operation == FriendOperation.DELETE_FRIEND)
				{
					for (int i = 0; i < friendListBuilder.FriendsCount; i++)
					{
						if (friendListBuilder.GetFriends(i).PkPlayerId == friendId)
						{
							// The break right after RemoveAt means the loop never goes on with
							// indexes that the removal has shifted.
							friendListBuilder.FriendsList.RemoveAt(i);
							nFriendManage.currentFriendNum--;
							nFriendManage.isrefresh = true;
							nFriendManage.showFriendlist = friendListBuilder.BuildPartial();
							break;
						}
					}
				}
			}), new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Accepts or declines a friend request from friendId. The reply's Result is consulted only
		/// when accepting.
		/// </summary>
		public static void IsArgreeFrientRequest(int friendId, bool isArgree)
		{
			NContainerLobby.Instance.RunViewWait();
			FriendAgreeRequest.Builder builder = FriendAgreeRequest.CreateBuilder();
			builder.PlayerPkUserId = friendId;
			builder.SetIsAggree(isArgree);
			NManagerNet.Instance.SendMessage("FriendAgree", new NetCallbackMessage(delegate(NRpcParams results)
			{
				FriendAgreeResponse friendAgreeResponse = FriendAgreeResponse.ParseFrom(results[0]);
				NFriendManage nFriendManage = NContainerLobby.Instance.ViewByName("UIFriendManage") as NFriendManage;
				FriendRecommendResponse.Builder friendListBuilder = nFriendManage.showFriendlist.ToBuilder();
				if (isArgree)
				{
					// Results 1 and 2 both close the wait view, show message 1128 and leave the list
					// unchanged. Any other result moves the recommended player into the friends list.
					if (friendAgreeResponse.Result == 1)
					{
						NContainerLobby.Instance.CloseViewWait();
						UIYesOrNo.CreateInfo(1128, null, null);
					}
					else
					{
						if (friendAgreeResponse.Result == 2)
						{
							NContainerLobby.Instance.CloseViewWait();
							UIYesOrNo.CreateInfo(1128, null, null);
						}
						else
						{
							// The matching recommendation becomes a Friend with the same id, name,
							// online flag, Sina id, first animal, power and ranking detail. That
							// Friend is inserted at the top of the friends list and the entry is
							// removed from the recommendations. NewBeInvite drops by one and
							// currentFriendNum rises by one.
							int index = 0;
							for (int i = 0; i < friendListBuilder.RecommendBoysCount; i++)
							{
								if (friendListBuilder.GetRecommendBoys(i).PkPlayerId == friendId)
								{
									index = i;
									RecommendBoy.Builder recommendBuilder = nFriendManage.showFriendlist.GetRecommendBoys(index).ToBuilder();
									Friend.Builder friendBuilder = Friend.CreateBuilder();
									friendBuilder.PkPlayerId = recommendBuilder.PkPlayerId;
									friendBuilder.PlayerName = recommendBuilder.PlayerName;
									friendBuilder.IsOnline = recommendBuilder.IsOnline;
									friendBuilder.SinaId = recommendBuilder.SinaId;
									friendBuilder.FirstAnimalId = recommendBuilder.FirstAnimalId;
									friendBuilder.Power = recommendBuilder.Power;
									friendBuilder.MtRankingsDetail = recommendBuilder.MtRankingsDetail;
									friendListBuilder.FriendsList.Insert(0, friendBuilder.BuildPartial());
									friendListBuilder.RecommendBoysList.Remove(friendListBuilder.RecommendBoysList[index]);
									NManagerRole.Instance.NewBeInvite--;
									nFriendManage.currentFriendNum++;
									nFriendManage.isrefresh = true;
									nFriendManage.showFriendlist = friendListBuilder.BuildPartial();
									NContainerLobby.Instance.CloseViewWait();
									break;
								}
							}
						}
					}
				}
				else
				{
					// Declining removes the first matching recommendation without consulting
					// Result and without changing any counter.
					for (int j = 0; j < friendListBuilder.RecommendBoysCount; j++)
					{
						if (friendListBuilder.GetRecommendBoys(j).PkPlayerId == friendId)
						{
							friendListBuilder.RecommendBoysList.RemoveAt(j);
							nFriendManage.isrefresh = true;
							nFriendManage.showFriendlist = friendListBuilder.BuildPartial();
							NContainerLobby.Instance.CloseViewWait();
							break;
						}
					}
				}
			}), new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Sends an invite, then removes the first recommendation entry, so the recommendations
		/// list must not be empty. isHaveSearchItem is reset to -1, so the next search inserts
		/// rather than replaces. NewBeInvite is decremented.
		/// </summary>
		public static void InvtieFrientRequest(long friendId)
		{
			NContainerLobby.Instance.RunViewWait();
			FriendInviteRequest.Builder builder = FriendInviteRequest.CreateBuilder();
			builder.PkUserId = friendId;
			NManagerNet.Instance.SendMessage("FriendInvite", new NetCallbackMessage(delegate(NRpcParams results)
			{
				FriendInviteResponse friendInviteResponse = FriendInviteResponse.ParseFrom(results[0]);
				NFriendManage nFriendManage = NContainerLobby.Instance.ViewByName("UIFriendManage") as NFriendManage;
				FriendRecommendResponse.Builder friendListBuilder = nFriendManage.showFriendlist.ToBuilder();
				friendListBuilder.RecommendBoysList.RemoveAt(0);
				nFriendManage.isHaveSearchItem = -1;
				NManagerRole.Instance.NewBeInvite--;
				nFriendManage.isrefresh = true;
				nFriendManage.showFriendlist = friendListBuilder.BuildPartial();
				NContainerLobby.Instance.CloseViewWait();
			}), new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Searches for a player by id. isHaveSearchItem tracks the search entry at the head of the
		/// recommendations: -1 means none, 0 means one was just inserted, and 1 means later
		/// searches replace the head.
		/// </summary>
		public static void SearchFrientRequest(long friendId)
		{
			NContainerLobby.Instance.RunViewWait();
			FriendSearchRequest.Builder builder = FriendSearchRequest.CreateBuilder();
			builder.PkUserId = friendId;
			NManagerNet.Instance.SendMessage("FriendSearch", new NetCallbackMessage(delegate(NRpcParams results)
			{
				FriendSearchResponse friendSearchResponse = FriendSearchResponse.ParseFrom(results[0]);
				NFriendManage nFriendManage = NContainerLobby.Instance.ViewByName("UIFriendManage") as NFriendManage;
				FriendRecommendResponse.Builder friendListBuilder = nFriendManage.showFriendlist.ToBuilder();
				if (friendSearchResponse.SearchFriendCount > 0)
				{
					// Trace: from -1, the first hit sets 0 and inserts at index 0. The second hit
					// sets 1 and replaces index 0. Later hits stay at 1 and keep replacing, so at
					// most one search entry sits at the top.
					if (nFriendManage.isHaveSearchItem.Equals(-1))
					{
						nFriendManage.isHaveSearchItem = 0;
					}
					else
					{
						if (nFriendManage.isHaveSearchItem.Equals(0))
						{
							nFriendManage.isHaveSearchItem = 1;
						}
					}
					// Only the first search result is used; its fields are copied into a
					// RecommendBoy.
					RecommendBoy.Builder recommendBuilder = RecommendBoy.CreateBuilder();
					recommendBuilder.PkPlayerId = friendSearchResponse.GetSearchFriend(0).PkPlayerId;
					recommendBuilder.PlayerName = friendSearchResponse.GetSearchFriend(0).PlayerName;
					recommendBuilder.IsOnline = friendSearchResponse.GetSearchFriend(0).IsOnline;
					recommendBuilder.IsSearch = friendSearchResponse.GetSearchFriend(0).IsSearch;
					recommendBuilder.SinaId = friendSearchResponse.GetSearchFriend(0).SinaId;
					recommendBuilder.IsMyFriend = friendSearchResponse.GetSearchFriend(0).IsMyFriend;
					recommendBuilder.FirstAnimalId = friendSearchResponse.GetSearchFriend(0).FirstAnimalId;
					recommendBuilder.LastInviteGameTime = friendSearchResponse.GetSearchFriend(0).LastInviteGameTime;
					recommendBuilder.Power = friendSearchResponse.GetSearchFriend(0).Power;
					recommendBuilder.MtRankingsDetail = friendSearchResponse.GetSearchFriend(0).MtRankingsDetail;
					if (nFriendManage.isHaveSearchItem.Equals(1))
					{
						friendListBuilder.RecommendBoysList.RemoveAt(0);
						friendListBuilder.RecommendBoysList.Insert(0, recommendBuilder.BuildPartial());
					}
					else
					{
						friendListBuilder.RecommendBoysList.Insert(0, recommendBuilder.BuildPartial());
					}
					nFriendManage.isrefresh = true;
					nFriendManage.showFriendlist = friendListBuilder.BuildPartial();
					NContainerLobby.Instance.CloseViewWait();
					return;
				}
				// With no results the wait view closes, message 213 is shown and the list is left
				// untouched.
				NContainerLobby.Instance.CloseViewWait();
				UIInfo.CreateInfo(213, UIInfo.ESpriteMode.ESM_None, UIInfo.ETitleMode.ETM_Info, UIInfo.EButtonMode.EBM_Ok, null);
			}), new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Claims the given mails. Status -1 or 11 and status 2 update the mail view and player
		/// state. Status 1 leads to the actor bag, and any other status shows message 1071 and
		/// backs out.
		/// </summary>
		public static void AcceptMailRequest(List<int> mailIds)
		{
			NContainerLobby.Instance.RunViewWait();
			MtAcceptMailRequest.Builder builder = MtAcceptMailRequest.CreateBuilder();
			for (int i = 0; i < mailIds.Count; i++)
			{
				builder.AddMailId(mailIds[i]);
			}
			NManagerNet.Instance.SendMessage("MtAcceptMail", new NetCallbackMessage(delegate(NRpcParams results)
			{
				NContainerLobby.Instance.CloseViewWait();
				MtAcceptMailResponse response = MtAcceptMailResponse.ParseFrom(results[0]);
				// TalkingData, 领取邮件奖励
				if (response.LogRmb != 0) {
					NTalkingData.OnReward(response.LogRmb, "RewardMail");
                }
				// For -1 and 11 the updates run in the dialog's OK callback, not immediately. User
				// info and heart are replaced, and each claimed mail is removed from showmail with
				// NewMailNum decremented once per removal. Status 11 then shows message 1070
				// before backing out.
				if (response.Status == -1 || response.Status == 11)
				{
					UIInfo.CreateInfo(1069, UIInfo.ESpriteMode.ESM_None, UIInfo.ETitleMode.ETM_Info, UIInfo.EButtonMode.EBM_OkNoClose, delegate
					{
						NManagerRole.Instance.UserInfo = response.UserInfo;
						NManagerRole.Instance.Heart = response.Heart.ToBuilder();
						UIMail mailView = NContainerLobby.Instance.ViewByName("UIMail") as UIMail;
						MtShowMailResponse.Builder mailListBuilder = mailView.showmail.ToBuilder();
						// The inner break stops at the first matching mail, so at most one entry
						// is removed per id, and RemoveAt never shifts an entry the loop still
						// needs to visit.
						for (int k = 0; k < mailIds.Count; k++)
						{
							for (int l = 0; l < mailListBuilder.MailListCount; l++)
							{
								if (mailListBuilder.MailListList[l].MailId == mailIds[k])
								{
									mailListBuilder.MailListList.RemoveAt(l);
									mailView.isrefresh = true;
									NManagerRole.Instance.NewMailNum--;
									break;
								}
							}
						}
						mailView.showmail = mailListBuilder.BuildPartial();
						if (response.Status == 11)
						{
							UIInfo.CreateInfo(1070, UIInfo.ESpriteMode.ESM_FriendPoint, UIInfo.ETitleMode.ETM_Info, UIInfo.EButtonMode.EBM_OkNoClose, delegate
							{
								NContainerLobby.Instance.RunView(EViewRunMode.EPRM_Back, string.Empty, null);
							});
							return;
						}
						NContainerLobby.Instance.RunView(EViewRunMode.EPRM_Back, string.Empty, null);
					});
					return;
				}
				// Status 1 shows message 70 and then reopens the actor bag through
				// NetPlayerPackage.
				if (response.Status == 1)
				{
					UIInfo.CreateInfo(70, UIInfo.ESpriteMode.ESM_Fail, UIInfo.ETitleMode.ETM_Info, UIInfo.EButtonMode.EBM_Ok, delegate
					{
						NetPlayerPackage();
					});
					return;
				}
				// Status 2 keeps the mails but clears IsNew on claimed mails that have no
				// accessories. NewMailNum drops only for mails that were still new, and mails with
				// accessories are left as they are.
				if (response.Status == 2)
				{
					UIMail mailView = NContainerLobby.Instance.ViewByName("UIMail") as UIMail;
					MtShowMailResponse.Builder mailListBuilder = mailView.showmail.ToBuilder();
					for (int i = 0; i < mailIds.Count; i++)
					{
						for (int j = 0; j < mailListBuilder.MailListCount; j++)
						{
							if (mailListBuilder.MailListList[j].MailId == mailIds[i] && mailListBuilder.MailListList[j].AccessoryListCount <= 0)
							{
								if (mailListBuilder.MailListList[j].IsNew)
								{
									MtMailItem.Builder mailBuilder = mailListBuilder.MailListList[j].ToBuilder();
									mailBuilder.IsNew = false;
									NManagerRole.Instance.NewMailNum--;
									// The list holds immutable messages, so the entry is rebuilt
									// and written back at the same index.
									mailListBuilder.MailListList[j] = mailBuilder.BuildPartial();
								}
								mailView.isrefresh = true;
								break;
							}
						}
					}
					NManagerRole.Instance.UserInfo = response.UserInfo;
					NManagerRole.Instance.Heart = response.Heart.ToBuilder();
					mailView.showmail = mailListBuilder.BuildPartial();
					NContainerLobby.Instance.RunView(EViewRunMode.EPRM_Back, string.Empty, null);
					return;
				}
				UIInfo.CreateInfo(1071, UIInfo.ESpriteMode.ESM_Fail, UIInfo.ETitleMode.ETM_Info, UIInfo.EButtonMode.EBM_OkNoClose, delegate
				{
					NContainerLobby.Instance.RunView(EViewRunMode.EPRM_Back, string.Empty, null);
				});
			}), new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Reports a new high score share; the reply is ignored.
		/// </summary>
		public static void ShareRefreshScore()
		{
			MtShareNewHighScoreRequest.Builder builder = MtShareNewHighScoreRequest.CreateBuilder();
			NManagerNet.Instance.SendMessage("MtShareNewHighScore", new NetCallbackMessage(delegate(NRpcParams results)
			{
			}), new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Reports an invite-animal share; the reply is ignored.
		/// </summary>
		public static void ShareInviteAnimal()
		{
			MtShareInviteAnimalRequest.Builder builder = MtShareInviteAnimalRequest.CreateBuilder();
			NManagerNet.Instance.SendMessage("MtShareInviteAnimal", new NetCallbackMessage(delegate(NRpcParams results)
			{
			}), new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Reports a level-up share; the reply is ignored.
		/// </summary>
		public static void ShareLevelUp()
		{
			MtShareUserLevelUpRequest.Builder builder = MtShareUserLevelUpRequest.CreateBuilder();
			NManagerNet.Instance.SendMessage("MtShareUserLevelUp", new NetCallbackMessage(delegate(NRpcParams results)
			{
			}), new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Reports a share of rankUpNum upgrades. The friend point total from the reply is written
		/// into the cached user info before the callback runs.
		/// </summary>
		public static void ShareRankUp(int rankUpNum, Callback callback)
		{
			MtShareUpgradeRequest.Builder builder = MtShareUpgradeRequest.CreateBuilder();
			builder.SetNum(rankUpNum);
			NManagerNet.Instance.SendMessage("MtShareUpgrade", new NetCallbackMessage(delegate(NRpcParams callResults)
			{
				MtShareUpgradeResponse response = MtShareUpgradeResponse.ParseFrom(callResults[0]);
				NManagerRole.ModifyUserInfo(delegate(MtPlayerInfo.Builder infoBuilder)
				{
                    infoBuilder.FriendPoint = response.FriendPoint;
				}, false);
				callback();
			}), new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Fetches invite records and opens UIInviteFriend with them under "InviteRecordData". The
		/// wait view goes through NViewContainerBase while the view is run on NContainerLobby.
		/// </summary>
		public static void RequestInviteRecord()
		{
			NViewContainerBase.Instance.RunViewWait();
			MtInviteRecordRequest.Builder builder = MtInviteRecordRequest.CreateBuilder();
			NManagerNet.Instance.SendMessage("MtInviteRecord", new NetCallbackMessage(delegate(NRpcParams results)
			{
				NViewContainerBase.Instance.CloseViewWait();
				MtInviteRecordResponse mtInviteRecordResponse = MtInviteRecordResponse.ParseFrom(results[0]);
				Dictionary<string, object> dictionary = new Dictionary<string, object>();
				dictionary.Add("InviteRecordData", mtInviteRecordResponse);
				NContainerLobby.Instance.RunView(EViewRunMode.EPRM_OverLayer, "UIInviteFriend", dictionary);
			}), new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Claims invite gift `index` and shows the animal received. obj is activated when the
		/// reply arrives, and the animal goes to UIGetAnimailInfo under the key "nviteAnimalData".
		/// IsSinaInvite is then cleared.
		/// </summary>
		public static void RequestInviteGetGift(int index, GameObject obj)
		{
			NContainerLobby.Instance.RunViewWait();
			MtInviteGetGiftRequest.Builder builder = MtInviteGetGiftRequest.CreateBuilder();
			builder.SetGiftNum(index);
			NManagerNet.Instance.SendMessage("MtInviteGetGift", new NetCallbackMessage(delegate(NRpcParams results)
			{
				NContainerLobby.Instance.CloseViewWait();
				obj.SetActive(true);
				MtInviteGetGiftResponse mtInviteGetGiftResponse = MtInviteGetGiftResponse.ParseFrom(results[0]);
				Dictionary<string, object> dictionary = new Dictionary<string, object>();
				dictionary.Add("nviteAnimalData", mtInviteGetGiftResponse.Animal);
				NContainerLobby.Instance.RunView(EViewRunMode.EPRM_OverLayer, "UIGetAnimailInfo", dictionary);
				NManagerRole.Instance.IsSinaInvite = false;
			}), new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Sends friendList as FriendsIDsList and calls back once a reply arrives, without reading
		/// it.
		/// </summary>
		public static void RequestInviteList(List<string> friendList, Callback callback)
		{
			MtInviteListRequest.Builder builder = MtInviteListRequest.CreateBuilder();
			foreach (string friendId in friendList)
			{
				builder.FriendsIDsList.Add(friendId);
			}
			NManagerNet.Instance.SendMessage("MtInviteList", new NetCallbackMessage(delegate(NRpcParams results)
			{
				callback();
			}), new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Starts a game. Hearts are checked locally first; if too few remain, a prompt that opens
		/// the heart shop is shown and nothing is sent.
		/// </summary>
		public static void GameReadyRequest(int needHeart, List<int> items, GameMode mode = GameMode.GM_INFINITE, int levelid = 0, long ljUserId = 0L)
		{
			// Example: with 3 hearts and needHeart 5, 3 - 5 = -2 < 0, so the prompt appears. With
			// exactly 5 hearts the difference is 0 and the request goes ahead.
			if (NManagerRole.Instance.Heart.Heart - needHeart < 0)
			{
				UIInfo.CreateInfo(104, UIInfo.ESpriteMode.ESM_Strength, UIInfo.ETitleMode.ETM_Info, UIInfo.EButtonMode.EBM_Ok, delegate
				{
					NContainerLobby.Instance.ShowHeartShop();
				});
				return;
			}
			NViewContainerBase.Instance.RunViewWait();
			MtGameReadyRequest.Builder builder = MtGameReadyRequest.CreateBuilder();
			builder.GameMode = mode;
			builder.LevelId = levelid;
			builder.PkUserId = ljUserId;
			// The level id is stored globally, and the social and NTalkingData start hooks run
			// before the request is sent. They run whatever the server later answers.
			NGlobal.pvelevelId = levelid;
			NSocialManager.Instance.StartGame();
			if (mode == GameMode.GM_INFINITE)
			{
				NTalkingData.MissionStartGame();
			}
			if (mode == GameMode.GM_PLAYBYLEVEL)
			{
				NTalkingData.MissionStartPveGame(levelid);
			}
			// items may be null, in which case no item ids are sent.
			if (items != null)
			{
				for (int i = 0; i < items.Count; i++)
				{
					builder.AddItemId(items[i]);
				}
			}
			NManagerNet.Instance.SendMessage("MtGameReady", new DelegateRPC(delegate(int error, NRpcParams args)
			{
				if (error == 0)
				{
					NViewContainerBase.Instance.CloseViewWait();
					MtGameReadyResponse mtGameReadyResponse = MtGameReadyResponse.ParseFrom(args[0]);
					// Each logged item id is paired with the price at the same index in
					// LogItemRmbList and reported as a purchase named BuyItem_<id>; for example
					// item 12 becomes "BuyItem_12".
					for (int j = 0; j < mtGameReadyResponse.LogItemidCount; j++)
					{
						int itemId = mtGameReadyResponse.LogItemidList[j];
						int itemRmb = mtGameReadyResponse.LogItemRmbList[j];
						string itemName = string.Format("{0}_{1}", "BuyItem", itemId);
						NTalkingData.OnPurchase(itemName, 1, itemRmb);
					}
					// The loading scene is run with a nested description of the next scene:
					// SceneGame, loaded with LoadLevelAsync, with the ready response under
					// "StartGameResponse".
					Dictionary<string, object> sceneData = new Dictionary<string, object>();
					sceneData.Add("sceneName", "SceneLoading");
					Dictionary<string, object> nextSceneData = new Dictionary<string, object>();
					nextSceneData.Add("sceneName", "SceneGame");
					nextSceneData.Add("sceneLoadMode", "LoadLevelAsync");
					nextSceneData.Add("StartGameResponse", mtGameReadyResponse);
					sceneData.Add("nextSceneData", nextSceneData);
					NManagerScene.Instance.RunScene(sceneData);
					return;
				}
				Log.Error("StartGame Failed!", new object[0]);
			}), new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Opens UIRewardsManage with the reward list under "RewardsItem".
		/// </summary>
		public static void ShowRewardsManageRequest()
		{
			NContainerLobby.Instance.RunViewWait();
			MtShowRewardsRequest.Builder builder = MtShowRewardsRequest.CreateBuilder();
			NManagerNet.Instance.SendMessage("MtShowRewards", new NetCallbackMessage(delegate(NRpcParams results)
			{
				NContainerLobby.Instance.CloseViewWait();
				MtShowRewardsResponse mtShowRewardsResponse = MtShowRewardsResponse.ParseFrom(results[0]);
				Dictionary<string, object> dictionary = new Dictionary<string, object>();
				dictionary.Add("RewardsItem", mtShowRewardsResponse);
				NContainerLobby.Instance.RunView(EViewRunMode.EPRM_OverLayer, "UIRewardsManage", dictionary);
			}), new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Claims the reward with the given activity id and handles result codes -1, 0, 1 and 21.
		/// </summary>
		public static void GetRewardsRequest(int activtyId)
		{
			NContainerLobby.Instance.RunViewWait();
			MtGetRewardsRequest.Builder builder = MtGetRewardsRequest.CreateBuilder();
			builder.SetPlayerActivyId(activtyId);
			NManagerNet.Instance.SendMessage("MtGetRewards", new NetCallbackMessage(delegate(NRpcParams results)
			{
				MtGetRewardsResponse response = MtGetRewardsResponse.ParseFrom(results[0]);
				// TalkingData, 领取礼包奖励
				if (response.LogRmb != 0) {
					// The reward label is built from LogRmb, so LogRmb 30 is reported as
					// "RewardType_30".
					NTalkingData.OnReward(response.LogRmb, string.Format("{0}_{1}", "RewardType", response.LogRmb));
                }
				// Result -1 applies the claim once message 1127 is acknowledged. The matching
				// reward is removed, user info, friend points and heart are replaced, and
				// NewRewardNum drops by one. The tutorial introduction is then checked against the
				// rewards view.
				if (response.Result.Equals(-1))
				{
					UIInfo.CreateInfo(1127, UIInfo.ESpriteMode.ESM_None, UIInfo.ETitleMode.ETM_Info, UIInfo.EButtonMode.EBM_OkNoClose, delegate
					{
						UIRewards rewardsView = NContainerLobby.Instance.ViewByName("UIRewardsManage") as UIRewards;
						MtShowRewardsResponse.Builder rewardListBuilder = rewardsView.showRewards.ToBuilder();
						for (int i = 0; i < rewardListBuilder.RewardListCount; i++)
						{
							if (rewardListBuilder.GetRewardList(i).PlayerActivyId == activtyId)
							{
								NManagerRole.Instance.UserInfo = response.UserInfo;
								NManagerRole.Instance.FriendPoint = response.UserInfo.FriendPoint;
								NManagerRole.Instance.Heart = response.Heart.ToBuilder();
								rewardListBuilder.RewardListList.RemoveAt(i);
								NManagerRole.Instance.NewRewardNum--;
								rewardsView.isrefresh = true;
								rewardsView.showRewards = rewardListBuilder.BuildPartial();
								NContainerLobby.Instance.CloseViewWait();
								break;
							}
						}
						NTeachManager.JudgeIntroduce(rewardsView.gameObject);
					});
					return;
				}
				// Results 0 and 21 show a failure message and back out. Result 1 shows message 70
				// and reopens the actor bag, as AcceptMailRequest does for status 1.
				if (response.Result.Equals(0))
				{
					NContainerLobby.Instance.CloseViewWait();
					UIInfo.CreateInfo(69, UIInfo.ESpriteMode.ESM_Fail, UIInfo.ETitleMode.ETM_Info, UIInfo.EButtonMode.EBM_OkNoClose, delegate
					{
						NContainerLobby.Instance.RunView(EViewRunMode.EPRM_Back, string.Empty, null);
					});
					return;
				}
				if (response.Result.Equals(1))
				{
					NContainerLobby.Instance.CloseViewWait();
					UIInfo.CreateInfo(70, UIInfo.ESpriteMode.ESM_Fail, UIInfo.ETitleMode.ETM_Info, UIInfo.EButtonMode.EBM_Ok, delegate
					{
						NetPlayerPackage();
					});
					return;
				}
				if (response.Result.Equals(21))
				{
					NContainerLobby.Instance.CloseViewWait();
					UIInfo.CreateInfo(1130, UIInfo.ESpriteMode.ESM_Fail, UIInfo.ETitleMode.ETM_Info, UIInfo.EButtonMode.EBM_OkNoClose, delegate
					{
						NContainerLobby.Instance.RunView(EViewRunMode.EPRM_Back, string.Empty, null);
					});
				}
			}), new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Loads every configuration table from one flat reply into the same NManagerResource
		/// stores as NetConfigCheck, but without caching or digests. Monster and rank lists are
		/// pushed only into empty stores, while the PVE, material and item maps are replaced on
		/// every call.
		/// </summary>
		public static void ConfigDataRequest(Callback callback)
		{
			MtConfigDataRequest.Builder builder = MtConfigDataRequest.CreateBuilder();
			NManagerNet.Instance.SendMessage("MtConfigData", new NetCallbackMessage(delegate(NRpcParams results)
			{
				MtConfigDataResponse mtConfigDataResponse = MtConfigDataResponse.ParseFrom(results[0]);
				if (NManagerResource.Instance.MonsterCount() == 0)
				{
					for (int i = 0; i < mtConfigDataResponse.MonsterList.Count; i++)
					{
						NManagerResource.Instance.PushMonsterInfo(mtConfigDataResponse.MonsterList[i]);
					}
				}
				if (NManagerResource.Instance.AnimalRankCount() == 0)
				{
					for (int i = 0; i < mtConfigDataResponse.ItemCardRankDetailCount; i++)
					{
						NManagerResource.Instance.PushAnimalRank(mtConfigDataResponse.ItemCardRankDetailList[i]);
					}
				}
				if (NManagerResource.Instance.SysRankListCount() == 0)
				{
					for (int i = 0; i < mtConfigDataResponse.ItemSysRankingsDetailCount; i++)
					{
						NManagerResource.Instance.PushSysRank(mtConfigDataResponse.ItemSysRankingsDetailList[i]);
					}
				}
				Dictionary<int, PveInfo> pveInfoMap = new Dictionary<int, PveInfo>();
				for (int i = 0; i < mtConfigDataResponse.PveInfoCount; i++)
				{
					pveInfoMap.Add(mtConfigDataResponse.PveInfoList[i].Id, mtConfigDataResponse.PveInfoList[i]);
				}
				NManagerResource.Instance.PveInfoMap = pveInfoMap;
				NManagerGame.Instance.ClientConfig = mtConfigDataResponse.Config;
				if (mtConfigDataResponse.Config.IsAdbbanner == 1)
				{
					NAdManager.ADInstance();
				}
				Dictionary<int, MtMaterialItem> materialMap = new Dictionary<int, MtMaterialItem>();
				for (int i = 0; i < mtConfigDataResponse.MaterialCount; i++)
				{
					materialMap.Add(mtConfigDataResponse.MaterialList[i].MaterialId, mtConfigDataResponse.MaterialList[i]);
					Log.Info("Material {0}", new object[]
					{
						mtConfigDataResponse.MaterialList[i]
					});
				}
				NManagerResource.Instance.MaterialMap = materialMap;
				Dictionary<int, MtItemInfo> itemMap = new Dictionary<int, MtItemInfo>();
				for (int i = 0; i < mtConfigDataResponse.ItemInfoCount; i++)
				{
					itemMap.Add(mtConfigDataResponse.ItemInfoList[i].Id, mtConfigDataResponse.ItemInfoList[i]);
				}
				NManagerResource.Instance.ItemMap = itemMap;
				callback();
			}), new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Replaces PveInfoMap with a new map keyed by PVE info Id; a repeated Id makes
		/// Dictionary.Add throw.
		/// </summary>
		public static void PveInfoRequest(Callback callback)
		{
			MtPveInfoRequest.Builder builder = MtPveInfoRequest.CreateBuilder();
			NManagerNet.Instance.SendMessage("MtPveInfo", new NetCallbackMessage(delegate(NRpcParams results)
			{
				Dictionary<int, PveInfo> dictionary = new Dictionary<int, PveInfo>();
				MtPveInfoResponse mtPveInfoResponse = MtPveInfoResponse.ParseFrom(results[0]);
				for (int i = 0; i < mtPveInfoResponse.PveInfoCount; i++)
				{
					dictionary.Add(mtPveInfoResponse.PveInfoList[i].Id, mtPveInfoResponse.PveInfoList[i]);
				}
				NManagerResource.Instance.PveInfoMap = dictionary;
				callback();
			}), new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Replaces ItemMap the same way, keyed by item Id.
		/// </summary>
		public static void ItemInfoRequest(Callback callback)
		{
			MtItemInfoRequest.Builder builder = MtItemInfoRequest.CreateBuilder();
			NManagerNet.Instance.SendMessage("MtItemInfo", new NetCallbackMessage(delegate(NRpcParams results)
			{
				MtItemInfoResponse mtItemInfoResponse = MtItemInfoResponse.ParseFrom(results[0]);
				Dictionary<int, MtItemInfo> dictionary = new Dictionary<int, MtItemInfo>();
				for (int i = 0; i < mtItemInfoResponse.ItemInfoCount; i++)
				{
					dictionary.Add(mtItemInfoResponse.ItemInfoList[i].Id, mtItemInfoResponse.ItemInfoList[i]);
				}
				NManagerResource.Instance.ItemMap = dictionary;
				callback();
			}), new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Replaces MaterialMap, keyed by MaterialId, and logs each material.
		/// </summary>
		public static void MaterialRequest(Callback callback)
		{
			MtMaterialRequest.Builder builder = MtMaterialRequest.CreateBuilder();
			NManagerNet.Instance.SendMessage("MtMaterial", new NetCallbackMessage(delegate(NRpcParams results)
			{
				MtMaterialResponse mtMaterialResponse = MtMaterialResponse.ParseFrom(results[0]);
				Dictionary<int, MtMaterialItem> dictionary = new Dictionary<int, MtMaterialItem>();
				for (int i = 0; i < mtMaterialResponse.MaterialCount; i++)
				{
					dictionary.Add(mtMaterialResponse.MaterialList[i].MaterialId, mtMaterialResponse.MaterialList[i]);
					Log.Info("Material {0}", new object[]
					{
						mtMaterialResponse.MaterialList[i]
					});
				}
				NManagerResource.Instance.MaterialMap = dictionary;
				callback();
			}), new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Fetches friends' data for one PVE level behind a wait view and passes the parsed reply
		/// to the callback.
		/// </summary>
		public static void PveFriendRequest(int levelId, Callback<MtPveFriendResponse> callback)
		{
			NViewContainerBase.Instance.RunViewWait();
			MtPveFriendRequest.Builder builder = MtPveFriendRequest.CreateBuilder();
			builder.LevelId = levelId;
			NManagerNet.Instance.SendMessage("MtPveFriend", new NetCallbackMessage(delegate(NRpcParams results)
			{
				NViewContainerBase.Instance.CloseViewWait();
				MtPveFriendResponse response = MtPveFriendResponse.ParseFrom(results[0]);
				callback(response);
			}), new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Reports the tutorial schedule value to NTalkingData and then sends it to the server; the
		/// reply is ignored.
		/// </summary>
		public static void GameGuide(int value)
		{
			// TalkingData
			NTalkingData.OnEventGuide(value);
			
			MtNewUserGuideRequest.Builder builder = MtNewUserGuideRequest.CreateBuilder();
			builder.Schedule = value;
			NManagerNet.Instance.SendMessage("MtNewUserGuide", new NetCallbackMessage(delegate(NRpcParams results)
			{
			}), new PMessageLite[]
			{
				builder.Build()
			});
		}
		/// <summary>
		/// Shows one of two objects depending on curTime. Above 0.5 and below 2, obj1 is active;
		/// from 2 up to but not including 3, obj2 is active; from 3 on, both are hidden. At 0.5 or
		/// below nothing is changed. For example, curTime 2.5 hides obj1 and shows obj2.
		/// </summary>
		public static void changeValue(GameObject obj1, GameObject obj2, float curTime)
		{
			if (curTime >= 3f)
			{
				curTime = 0f;
				obj1.SetActive(false);
				obj2.SetActive(false);
				return;
			}
			if (curTime >= 2f && curTime < 3f)
			{
				obj1.SetActive(false);
				obj2.SetActive(true);
				return;
			}
			if (curTime > 0.5f && curTime < 2f)
			{
				obj1.SetActive(true);
				obj2.SetActive(false);
			}
		}
	}
