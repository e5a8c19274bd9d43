/*
 * Selects the play mode, with GM_NONE as zero and so the default.
 */
namespace com.norbelio.ilovemt.proto.client {
	public enum GameMode {
		GM_NONE = 0,
		GM_PLAYBYLEVEL = 1,
		GM_INFINITE = 2,
	}
}
