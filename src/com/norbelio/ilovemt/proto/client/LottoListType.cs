/*
 * Picks one of two lotto lists, and no member has the value zero.
 */
namespace com.norbelio.ilovemt.proto.client {
	public enum LottoListType {
		LOTTOLIST_DIAMOND = 1,
		LOTTOLIST_FRIEND_POINT = 2,
	}
}
