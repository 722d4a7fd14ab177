/*
 * Implicit values run 0 to 4 in listed order, so the default is NotBunkatu.
 */
namespace zaltaZo.Data.Enums
{
	public enum BunkatuCd
	{
		NotBunkatu,
		KnowledgeAndSkillBunkatu,
		KnowledgeAndSkillTotal,
		ThinkingBunkatu,
		ThinkingTotal
	}
}
