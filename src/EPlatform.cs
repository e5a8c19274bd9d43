/// <summary>
/// Platform of a build: EP_NoDefine, then Android builds, then iOS builds.
/// </summary>
public enum EPlatform
{
	EP_NoDefine,
	EP_Android360,
	EP_AndroidMi,
	EP_AndroidBaidu,
	EP_AndroidUc,
	EP_AndroidWdj,
	EP_Android91,
	EP_AndroidSina,
	EP_AndroidLJ,
	EP_IOSSina,
	EP_IOS91,
	EP_IOSPP,
	EP_IOSTongBuTui,
	EP_IOSKuaiYong,
}
