/*
 * Names the elemental boss effect kinds, with BET_None as zero.
 */
namespace com.norbelio.ilovemt.proto.client {
	public enum BossEffectType {
		BET_None = 0,
		BET_Water = 1,
		BET_Fire = 2,
		BET_Wood = 3,
	}
}
