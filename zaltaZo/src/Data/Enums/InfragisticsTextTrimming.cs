/*
 * Nineteen members are numbered 0 to 18 in listed order, with Default first.
 */
namespace zaltaZo.Data.Enums
{
	public enum InfragisticsTextTrimming
	{
		Default,
		None,
		Character,
		EllipsisCharacter,
		EllipsisPath,
		EllipsisWord,
		Word,
		/// <summary>
		/// Each WithLineLimit member sits 6 above its plain one: None is 1 and NoneWithLineLimit is
		/// 7, Word is 6 and WordWithLineLimit is 12.
		/// </summary>
		NoneWithLineLimit,
		CharacterWithLineLimit,
		EllipsisCharacterWithLineLimit,
		EllipsisPathWithLineLimit,
		EllipsisWordWithLineLimit,
		WordWithLineLimit,
		HyphenationCharacter,
		HyphenationCharacterNoEllipsis,
		HyphenationWord,
		HyphenationWordNoEllipsis,
		Path,
		WordWrapping
	}
}
