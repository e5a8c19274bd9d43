/*
 * Attaches a condition to a tutorial step. Start maps each ETeachType to one judge method and
 * passes the one for this object's NIntroduceData to InitJudge, logging an error if the type has
 * no entry. Several types share a judge: the Pve04, 08, 10, 11, 13 and 14 unlock steps all use
 * Pve11UnlockJudge. Every judge checks game state against the inspector's levelId and returns true
 * when NIntroduceData.Judge may open the step.
 */
using UnityEngine;
using System.Collections.Generic;

public class NIntroduceCondition : MonoBehaviour
{
    public NIntroduceData _introduceData;
    public int levelId;

    void Start()
    {
        // The map is rebuilt on every Start; Dictionary.Add throws on a duplicate key, so each
        // type may appear only once.
        Dictionary<ETeachType, IntroduceJudgeDelegate> dictJudgeFunction = new Dictionary<ETeachType, IntroduceJudgeDelegate>();
        dictJudgeFunction.Add(ETeachType.ETT_Pve13Success, new IntroduceJudgeDelegate(Pve13SuccessJudge));
        dictJudgeFunction.Add(ETeachType.ETT_Pve12Unlock, new IntroduceJudgeDelegate(Pve12UnlockJudge));
        dictJudgeFunction.Add(ETeachType.ETT_Pve11Unlock, new IntroduceJudgeDelegate(Pve11UnlockJudge));
		dictJudgeFunction.Add(ETeachType.ETT_Pve10Unlock, new IntroduceJudgeDelegate(Pve11UnlockJudge));
        dictJudgeFunction.Add(ETeachType.ETT_Pve09FailedOrSuccess, new IntroduceJudgeDelegate(PveSuccessOrFailedJudge));
        dictJudgeFunction.Add(ETeachType.ETT_Pve09Ready, new IntroduceJudgeDelegate(Pve09ReadyJudge));
        dictJudgeFunction.Add(ETeachType.ETT_Pve08FailedOrSuccess, new IntroduceJudgeDelegate(PveSuccessOrFailedJudge));
        dictJudgeFunction.Add(ETeachType.ETT_Pve08Unlock, new IntroduceJudgeDelegate(Pve11UnlockJudge));
        dictJudgeFunction.Add(ETeachType.ETT_Pve07Unlock, new IntroduceJudgeDelegate(Pve09ReadyJudge));
        dictJudgeFunction.Add(ETeachType.ETT_Pve06Ready, new IntroduceJudgeDelegate(Pve09ReadyJudge));
        dictJudgeFunction.Add(ETeachType.ETT_Pve06Success, new IntroduceJudgeDelegate(Pve06SuccessJudge));
        dictJudgeFunction.Add(ETeachType.ETT_Pve05Unlock, new IntroduceJudgeDelegate(Pve05UnlockJudge));
        dictJudgeFunction.Add(ETeachType.ETT_Pve04Unlock, new IntroduceJudgeDelegate(Pve11UnlockJudge));
        dictJudgeFunction.Add(ETeachType.ETT_Pve11Success, new IntroduceJudgeDelegate(Pve06SuccessJudge));
		dictJudgeFunction.Add(ETeachType.ETT_Pve14Unlock, new IntroduceJudgeDelegate(Pve11UnlockJudge));
		dictJudgeFunction.Add(ETeachType.ETT_Pve13Unlock, new IntroduceJudgeDelegate(Pve11UnlockJudge));
                              
        if (dictJudgeFunction.ContainsKey(_introduceData.TeachType))
        {
            _introduceData.InitJudge(dictJudgeFunction[_introduceData.TeachType]);
        }
        else
        {
            Log.Error("ETeachType Judge Delegate not find! TeachType : {0}, Index : {1}, SubIndex : {2}", _introduceData.TeachType, _introduceData.Index, _introduceData.SubIndex);
        }
    }

    /// <summary>
    /// True when levelId is positive, LevelIsOver reports that level, and at least one new reward
    /// is waiting.
    /// </summary>
    bool Pve13SuccessJudge(NIntroduceData introduceData)
    {
        if (levelId > 0 && NManagerRole.Instance.LevelIsOver(levelId) && NManagerRole.Instance.NewRewardNum > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Passes only while the current view's panelName is UILevelInfo and its LevelInfoData item has
    /// Id equal to levelId; panelName must be present, because it is used without a null check.
    /// </summary>
    bool Pve12UnlockJudge(NIntroduceData introduceData)
    {
        object panelName = NViewContainerBase.Instance.CurrentViewData("panelName");
        if (panelName.Equals("UILevelInfo"))
        {
            com.norbelio.ilovemt.proto.client.PveItem item = NViewContainerBase.Instance.CurrentViewData("LevelInfoData") as com.norbelio.ilovemt.proto.client.PveItem;
            if (item.Id == levelId)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True when levelId is positive and NManagerRole reports it unlocked; a levelId of 0 or less
    /// always fails.
    /// </summary>
    bool Pve11UnlockJudge(NIntroduceData introduceData)
    {
        if (levelId > 0 && NManagerRole.Instance.LevelIsUnlock(levelId))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// True once the level has at least one star; PveItemById must return an item for levelId.
    /// </summary>
    bool Pve06SuccessJudge(NIntroduceData introduceData)
    {
        com.norbelio.ilovemt.proto.client.PveItem item = NManagerRole.Instance.PveItemById(levelId);
        if (item.StarCount > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Only the level in NGlobal.pvelevelId can pass. SubIndex 1 passes with zero stars and
    /// SubIndex 2 with at least one, so a level's fail step and success step share this judge; any
    /// other SubIndex fails.
    /// </summary>
    bool PveSuccessOrFailedJudge(NIntroduceData introduceData)
    {
        com.norbelio.ilovemt.proto.client.PveItem item = NManagerRole.Instance.PveItemById(levelId);
        int index = introduceData.SubIndex;

        if (levelId == NGlobal.pvelevelId)
        {
            if (index == 1 && item.StarCount == 0)
            {
                return true;
            }
            if (index == 2 && item.StarCount > 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Passes when the current view's LevelStartId, turned to a string and parsed, equals levelId;
    /// that value must be present and numeric.
    /// </summary>
    bool Pve09ReadyJudge(NIntroduceData introduceData)
    {
        com.norbelio.ilovemt.proto.client.MtPveFriendResponse data = NViewContainerBase.Instance.CurrentViewData("LevelStartData") as com.norbelio.ilovemt.proto.client.MtPveFriendResponse;
        int startLevelId = int.Parse(NViewContainerBase.Instance.CurrentViewData("LevelStartId").ToString());
        if (levelId == startLevelId)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same as the unlock judge, but also needs at least one new mail.
    /// </summary>
    bool Pve05UnlockJudge(NIntroduceData introduceData)
    {
        if (levelId > 0 && NManagerRole.Instance.LevelIsUnlock(levelId) && NManagerRole.Instance.NewMailNum > 0)
        {
            return true;
        }
        return false;
    }
}
