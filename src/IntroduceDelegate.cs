/// <summary>
/// What a tutorial hint calls when it is finished (UIIntroduce's OK, NIntroduceData).
/// </summary>
public delegate void IntroduceDelegate();
