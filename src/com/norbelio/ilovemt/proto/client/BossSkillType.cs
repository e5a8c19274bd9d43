/*
 * Lists boss skill kinds as fixed integers, with BST_None as zero.
 */
namespace com.norbelio.ilovemt.proto.client {
	public enum BossSkillType {
		BST_None = 0,
		BST_Shield = 1,
		BST_AddBlood = 2,
		BST_Time = 3,
	}
}
