/*
 * Grades a finished level, with each value equal to its star count and failure as zero.
 */
namespace com.norbelio.ilovemt.proto.client {
	public enum GameOverResult {
		GAME_LEVEL_FAIL = 0,
		ONE_STAR = 1,
		TWO_STAR = 2,
		THREE_STAR = 3,
	}
}
