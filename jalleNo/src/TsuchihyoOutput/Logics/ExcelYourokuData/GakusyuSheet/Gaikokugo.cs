/*
 * Defines subject code 10 for the learning sheet, with its four viewpoints in columns 39 to 42,
 * the block after Taiiku's 35 to 38. KyokaFactory creates it for every grade.
 */
using zaltaZo.Data.Constants;
using System.Collections.Generic;


namespace jalleNo.TsuchihyoOutput.Logics.ExcelYourokuData.GakusyuSheet
{
	/// <summary>
	/// 外国語活動
	/// </summary>
	public class Gaikokugo : Kyoka
	{
		#region -- Constructor --
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public Gaikokugo()
		{

			// The first column follows the rule 4 × code − 1, here 4 × 10 − 1 = 39. The fourth
			// viewpoint holds the rating, which is written and read as a plain number.
			this.KantenList = new List<Kanten> 
			  { 
			    new Kanten {          // 知識・技能
			      Column = 39,
			      KyokaCd = 10,
			      KantenCd = Constants.KantenCdKnowledgeAndSkill
			    },
			    new Kanten {          // 思考・判断・表現
			      Column = 40,
			      KyokaCd = 10,
			      KantenCd = Constants.KantenCdThinking
			    },
			    new Kanten {          // 主体的に学習に取組む態度
			      Column = 41,
			      KyokaCd = 10,
			      KantenCd = Constants.KantenCdAttitude
			    },
			    new Kanten {          // 個に応じた指導の充実
			      Column = 42,
			      KyokaCd = 10,
			      KantenCd = Constants.KantenCdRating
			    }
			  };
		}

		#endregion
	}
}
