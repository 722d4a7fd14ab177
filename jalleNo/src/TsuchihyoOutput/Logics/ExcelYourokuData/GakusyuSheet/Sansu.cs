/*
 * Defines subject code 3 for the learning sheet, with its four viewpoints in columns 11 to 14.
 * KyokaFactory creates it for every grade.
 */
using zaltaZo.Data.Constants;
using System.Collections.Generic;


namespace jalleNo.TsuchihyoOutput.Logics.ExcelYourokuData.GakusyuSheet
{
	/// <summary>
	/// 算数
	/// </summary>
	public class Sansu : Kyoka
	{
		#region -- Constructor --
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public Sansu()
		{

			// The column rule 4 × code − 1 gives 4 × 3 − 1 = 11. The fourth viewpoint carries the
			// numeric rating, not a mark.
			this.KantenList = new List<Kanten> 
			  { 
			     new Kanten {          // 知識・技能
			      Column = 11,
			      KyokaCd = 3,
			      KantenCd = Constants.KantenCdKnowledgeAndSkill
			    },
			    new Kanten {          // 思考・判断・表現
			      Column = 12,
			      KyokaCd = 3,
			      KantenCd = Constants.KantenCdThinking
			    },
			    new Kanten {          // 主体的に学習に取組む態度
			      Column = 13,
			      KyokaCd = 3,
			      KantenCd = Constants.KantenCdAttitude
			    },
			    new Kanten {          // 個に応じた指導の充実
			      Column = 14,
			      KyokaCd = 3,
			      KantenCd = Constants.KantenCdRating
			    }
			  };
		}

		#endregion
	}
}
