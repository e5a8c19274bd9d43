/// <summary>
/// The extra condition a tutorial step waits for (NIntroduceCondition); false holds the step back.
/// </summary>
public delegate bool IntroduceJudgeDelegate(NIntroduceData data);
