/*
 * Draws one level card on the rush level map. Its owner calls SetPveItem, then SetPveInfo, then
 * SetItemType. SetItemType needs the first two and chooses the card's background, icon, labels,
 * tap collider and friend markers from the card type and the player's progress. The card at the
 * current level also takes over the map view's single shared finish effect. The introduce callback
 * runs StartGameLevel, which opens the level info view and stores this card's map data in NGlobal.
 */
using UnityEngine;
using com.norbelio.ilovemt.proto.client;
using ilovemt.Utility;
using System.Collections.Generic;

public class NRushLevelCardItem : MonoBehaviour {

	public UISprite levelbg;
	public UILabel levelIndexL;
	public UILabel levelIndexM;
	public UILabel levelIndexR;
	public UISprite levelIcon;
	public GameObject particle2;
	public GameObject starObj;
	public UISprite[] star;

	private PveItem pveitem;
	private PveInfo pveinfo;
	private NLevelMapInfo mapinfo;
	private int dataindex;
	public GameObject defaultIcon;

	public UISprite[] bgs;
	private List<NPveFriendData> friendData = new List<NPveFriendData>();
	public NAutoGetPlayerIcon playericon;

	public GameObject box;
	private int SectionId{ get; set; }

	/// <summary>
	/// Set while this card holds the map view's finish effect, so that a later SetItemType can
	/// switch the effect off.
	/// </summary>
	private bool isfinishItem = false;

    public void SetIntroduce(NIntroduceData introductData , bool isIgnoreDelegate = false )
    {
        // The rect uses the card's world x and y with a fixed size of 180 by 200. When
        // isIgnoreDelegate is set, the callback does not open the level.
        Rect r = new Rect(transform.position.x, transform.position.y, 180, 200);
        introductData.InitRectAndDelegate(r, delegate
            {
                if (!isIgnoreDelegate)
                {
                    StartGameLevel();
                }
                return;
            });
    }

	public void SetPveItem(PveItem pve, NLevelMapInfo info, int index) 
	{
		pveitem = pve;
		mapinfo = info;
		dataindex = index;
		SetStar (pveitem.StarCount);
	}
	
	public void SetPveInfo(PveInfo pve, int section) 
	{
		pveinfo = pve;

		UIRushLevel uipve = NViewContainerBase.Instance.ViewByName ("UIRushLevel")as UIRushLevel;
		if (uipve != null )
		{
			// Only these fixed level ids are registered in the view's card dictionary, and only
			// the first card for each id is kept.
			if( pveinfo.Id ==1 || pveinfo.Id==2|| pveinfo.Id==3|| pveinfo.Id==1001 || pveinfo.Id ==30) {
				if ( ! uipve.levelcarditemDict.ContainsKey (pveinfo.Id ))
				{
					uipve.levelcarditemDict.Add (pveinfo.Id ,this );
				}
			}
		}
		SectionId = section;
	}

	public void SetItemType(int type) 
	{
		// Needs SetPveItem and SetPveInfo to have run first; without them the card keeps its
		// previous look.
		if( pveitem == null  || pveinfo == null ) 
			return;

		// Every optional part is hidden first, and each branch below turns back on only what it
		// needs.
		levelIcon.gameObject.SetActive(false);
		levelIndexL.gameObject.SetActive(false);
		levelIndexR.gameObject.SetActive(false);
		levelIndexM.gameObject.SetActive(false);
		levelbg.spriteName = SetMapItemResName(type);


		particle2.SetActive(false);

		BoxCollider boxCollider = base.gameObject.GetComponent <BoxCollider >();
		boxCollider.enabled =true;

		// Types 3 and 4 compare PreGameLevelId against PveFinishID2. With PveFinishID2 at 12, a
		// card whose PreGameLevelId is 12 or less gets its own icon and particles. A PveFinishID2
		// of 0 leaves every such card on the type 1 icon.
		if (type == 3 || type == 4)
		{
			box.SetActive (false );
            if (pveinfo.PreGameLevelId <= NManagerRole.Instance.PveFinishID2 && 
                NManagerRole.Instance.PveFinishID2 > 0 )
            {
				SetIconName(type);
				particle2.SetActive(true);
			}
			else
			{
				SetIconName(1);
			}
		}
		else
		{
			box.SetActive (true );
			UIRushLevel uipve = NViewContainerBase.Instance.ViewByName ("UIRushLevel")as UIRushLevel;
			// If the finish effect was placed on this card earlier, it is switched off before the
			// card checks whether it is still the current one.
			if (uipve!=null  && uipve.finishPar .activeSelf && isfinishItem ){
				isfinishItem =false ;
				uipve.finishPar.SetActive (false );
			}
			
			// A PveFinishID above this level's Id marks the level as done and an equal one marks
			// it as current. A smaller one leaves the card untappable, with the type 1 icon.
			if (NManagerRole.Instance.PveFinishID > pveinfo.Id)
			{
				//已经完成的
				levelIndexL.gameObject.SetActive (true );
				levelIndexR.gameObject.SetActive(true);
				levelIndexM.gameObject.SetActive(true);
				
				levelIndexL.text = pveinfo.SectionId.ToString();
				levelIndexR.text = pveinfo.SectionSeq.ToString();
			}
			else if( NManagerRole.Instance.PveFinishID == pveinfo.Id ){
				//当前正在做的关卡
				levelIndexL.gameObject.SetActive (true );
				levelIndexR.gameObject.SetActive(true);
				levelIndexM.gameObject.SetActive(true);
				
				levelIndexL.text = pveinfo.SectionId.ToString();
				levelIndexR.text = pveinfo.SectionSeq.ToString();
				if (uipve != null )
				{
					isfinishItem =true ;
					uipve.finishPar.SetActive (true );
					ParticleSystem[] parlist =uipve.finishPar.GetComponentsInChildren <ParticleSystem >();
					for (int i=0;i<parlist.Length;i++)
					{
						parlist[i].Play();
					}
					// The single shared effect is moved under this card, so only one card shows it
					// at a time.
					uipve.finishPar.transform.parent = transform  ;
					uipve.finishPar.transform.localPosition = new Vector3 (0,0,-2);
					

					// leveloffset is only filled while it is still the zero vector, so the first
					// current card to get here keeps its value. StartGameLevel, by contrast,
					// overwrites it every time.
					if (NGlobal.instanse .leveloffset .x ==0 && NGlobal.instanse .leveloffset .y ==0 && NGlobal.instanse .leveloffset .z ==0 )
					{
						NGlobal.instanse .leveloffset = gameObject .transform .localPosition  ;
					}
				}
			}
			else
			{
				// Turning off the collider stops taps on cards beyond the current level.
				boxCollider.enabled =false ;
				SetIconName(1);
			}
		}
		// Runs last, so for types below 3 an empty friend list hides the box that the branch above
		// has just shown.
		SetFriend (  type );
	}
	
	private void SetStar(int starnum)
	{
		// With 3 stars and a starnum of 2, the first two show and the third hides. A starnum of 0
		// hides the whole star group.
		starObj.SetActive(starnum != 0);
		for( int i=0; i<starnum; i++ ) {
			star[i].gameObject.SetActive(true);
		}
		for( int i=starnum; i<star.Length; i++ ) {
			star[i].gameObject.SetActive(false);
		}
	}

	private void StartGameLevel()
	{
		Dictionary<string, object> viewData = new Dictionary<string, object>();
		viewData.Add("LevelInfoData", pveitem);
		NViewContainerBase.Instance.RunView(EViewRunMode.EPRM_OverLayer, "UILevelInfo", viewData);

		// mapinfo and dataindex come from SetPveItem. The rainbow count and background name are
		// read from that same index in the map's lists.
		NGlobal.rainbow = mapinfo.itemRainbowNumList[dataindex];
        NGlobal.levelbg = mapinfo.itemBgNameList[dataindex];
        NGlobal.instanse .leveloffset =gameObject .transform .localPosition  ;
        NGlobal.instanse.pvemoveSection = SectionId;
	}
	 
	private void SetIconName(int type) 
	{
		levelIcon.gameObject.SetActive(true);

		// Any type other than 3 or 4 uses the type 1 icon.
		if (type == 1) {
			levelIcon.spriteName = "pve_shuo_icon";
			return ;
		}
		else if (type ==3) {
			levelIcon.spriteName = "pve_nangua_icon";	
			return ;
		}
		else if (type ==4) {
			levelIcon.spriteName = "pve_jinlong_icon";	
			return ;
		}
		else {
			levelIcon.spriteName = "pve_shuo_icon";
			return ;
		}
	}

	private string SetMapItemResName(int type) 
	{
		if (type == 1) {
			return "pve_guan01";
		}
		else if (type == 2) {
			return "pve_guan02";
		}
		else if (type == 3 || type == 4) {
			return "pve_guan03";
		}
		// Unknown types get an empty sprite name.
		return string.Empty;
	}

	private void SetFriend( int type )
	{
			// Types 3 and 4 leave the friend markers and friendData unchanged.
			if (type < 3)
			{
				int pkid = pveinfo.Id;

				// When PveFinishID3 matches this level, the marker shows the player's own picture.
				// Otherwise it shows the first friend's picture.
				if (NManagerRole .Instance .PveFinishID3 == pkid )
				{
					List<NPveFriendData> levelFriends = NManagerRole.Instance.PveFriendDataByLevelId(pkid);
					friendData = levelFriends;
					if (levelFriends == null  || levelFriends .Count ==0)
					{
						playericon.gameObject .SetActive (false );
						defaultIcon.SetActive (false );
						bgs [0].gameObject .SetActive (false );
						bgs [1].gameObject .SetActive (false );
						bgs [2].gameObject .SetActive (false );
						box .SetActive (false );
					}
					else
					{
						// One friend shows one background; two or more friends show all three.
						if (levelFriends .Count ==1)
						{
							bgs [0].gameObject .SetActive (true );
							bgs [1].gameObject .SetActive (false  );
							bgs [2].gameObject .SetActive (false );
						}
						else
						{
							bgs [0].gameObject .SetActive (true  );
							bgs [1].gameObject .SetActive (true  );
							bgs [2].gameObject .SetActive (true );
						}

						
						string socialid =NManagerRole.Instance .SocialIdByUserId (NManagerRole.Instance.UserInfo.PkUserId );
						 
						NPveFriendData friend = null;
						for (int i=0;i<levelFriends .Count ;i++)
						{
							if (NManagerRole.Instance.UserInfo.PkUserId ==levelFriends [i].pkUserId )
							{
								friend = levelFriends [i];
								break;
							}
						}
						playericon.gameObject .SetActive (true );
						defaultIcon.SetActive (true );
						playericon.SetIconByID(socialid);
						for (int i=0;i<bgs .Length;i++)
						{
							bgs [i].spriteName = "pve_tx01";
						}
						box .SetActive (true );
					}
				}
				else 
				{
					List<NPveFriendData> levelFriends = NManagerRole.Instance.PveFriendDataByLevelId(pkid);
					friendData = levelFriends ;
					// An empty friend list also hides the markers.
					if (levelFriends == null  || levelFriends .Count ==0)
					{
						playericon.gameObject .SetActive (false );
						defaultIcon.SetActive (false );
						bgs [0].gameObject .SetActive (false );
						bgs [1].gameObject .SetActive (false );
						bgs [2].gameObject .SetActive (false );
						box .SetActive (false );
					}
					else
					{
						NPveFriendData friend = levelFriends[0];
							
						if (levelFriends .Count >1)
						{
							bgs [0].gameObject .SetActive (true );
							bgs [1].gameObject .SetActive (true );
							bgs [2].gameObject .SetActive (true );
						}
						else if (levelFriends.Count == 1)
						{
							bgs [0].gameObject .SetActive (true  );
							bgs [1].gameObject .SetActive (false  );
							bgs [2].gameObject .SetActive (false );
						}
						
						playericon.gameObject .SetActive (true );
						defaultIcon.SetActive (true );
						playericon.SetIconByID(friend.socialId);
						
						for (int i=0;i<bgs .Length;i++)
						{
							bgs [i].spriteName = "pve_tx01";
						}
						box .SetActive (true );
					}
				}
			}
	}

	private void ButtonLookFriend ()
	{
		string socialid =NManagerRole.Instance .SocialIdByUserId (NManagerRole.Instance.UserInfo.PkUserId );
		// Opens only when the player has a social id. The list shown is whatever the last
		// SetFriend stored.
		if( socialid != string.Empty ) {
			Dictionary<string, object> viewData = new Dictionary<string, object>();
			viewData.Add("PveLevelFriend", friendData);
			NContainerLobby.Instance.RunView(EViewRunMode.EPRM_OverLayer, "UIShowFriend",viewData);
		}
	}
}
