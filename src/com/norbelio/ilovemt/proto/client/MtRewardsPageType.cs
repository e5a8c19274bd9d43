/*
 * Names three reward page kinds, numbered 1 to 3 without a zero.
 */
namespace com.norbelio.ilovemt.proto.client {
	public enum MtRewardsPageType {
		NEW_PLAYER = 1,
		DAY_MISSION = 2,
		ACTIVITY = 3,
	}
}
