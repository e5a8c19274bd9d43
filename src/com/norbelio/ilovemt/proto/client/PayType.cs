/*
 * Lists what a payment is made with, with NONE as zero.
 */
namespace com.norbelio.ilovemt.proto.client {
	public enum PayType {
		NONE = 0,
		RMB = 1,
		GOLD = 2,
		FRIEND_POINT = 3,
		STRENGTH = 4,
		ANIMAL = 5,
		ITEM = 6,
		ANIMAL_STONE = 7,
	}
}
