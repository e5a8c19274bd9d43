/*
 * Numbers buff kinds from 1 to 17 with no zero member, so default(BuffType), which is 0, matches
 * no name.
 */
namespace com.norbelio.ilovemt.proto.client {
	public enum BuffType {
		BT_DOUBLERAINBOW = 1,
		BT_TIMEPROP = 2,
		BT_MULTIPLECOLOR = 3,
		BT_BOMBLEVEL = 4,
		BT_All = 5,
		BT_FRIENDPOINT = 6,
		BT_BRUSH = 7,
		BT_SUPERSTAR = 8,
		BT_INGAME_BRUSH = 9,
		BT_INGAME_TIME = 10,
		BT_INGAME_COLOR = 11,
		BT_INGAME_RAINBOW = 12,
		BT_INGAME_OVERTIME = 13,
		BT_PVE_1 = 14,
		BT_PVE_2 = 15,
		BT_PVE_3 = 16,
		BT_PVE_4 = 17,
	}
}
