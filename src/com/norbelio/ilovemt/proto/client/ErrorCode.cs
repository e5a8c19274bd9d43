/*
 * Gives each error condition a fixed integer in sparse groups, so reordering members never changes
 * a code.
 */
namespace com.norbelio.ilovemt.proto.client {
	public enum ErrorCode {
		SERVER_ERROR = 1,
		RMB_NOT_ENOUGH = 2,
		GOLD_NOT_ENOUGH = 3,
		FRIEND_POINT_NOT_ENOUGH = 4,
		HEART_NOT_ENOUGH = 5,
		PAY_FAILED = 6,
		/// <summary>
		/// Values jump from 6 to 11 here; casting an unlisted int such as 7 still yields an
		/// ErrorCode, but Enum.IsDefined returns false.
		/// </summary>
		GAME_LEVEL_OVER_LIMIT_NUM = 11,
		INVITE_GET_GIFT_NOT_REACH = 100,
		LJ_VERIFY_ERROR = 200,
		NOT_GET_LOCK = 300,
		NICK_NAME_EMPTY = 993,
		ILLEGAL_REQUEST = 994,
		VERSION_ERROR = 995,
		PLAYER_ANIMAL_COUNT = 996,
		LOGIN_FAIL = 997,
		DEVICE_TYPE_NOT_CORRECT = 998,
		DEVICE_TOKEN_NOT_CORRECT = 999,
		NOT_HAVE_IDLE_INFO_CONNECTION = 1000,
		NOT_HAVE_IDLE_LOGIN_CONNECTION = 1001,
		BE_SETHONORED = 1100,
		GUEST_FAILED = 1101,
		DATA_FAILED = 1102,
	}
}
