/*
 * Defines subject code 9 for the learning sheet, with its four viewpoints in columns 35 to 38.
 * KyokaFactory creates it for every grade.
 */
using zaltaZo.Data.Constants;
using System.Collections.Generic;


namespace jalleNo.TsuchihyoOutput.Logics.ExcelYourokuData.GakusyuSheet
{
	/// <summary>
	/// 体育
	/// </summary>
	public class Taiiku : Kyoka
	{
		#region -- Constructor --
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public Taiiku()
		{

			// The column rule 4 × code − 1 gives 4 × 9 − 1 = 35. The fourth viewpoint carries the
			// numeric rating, not a mark.
			this.KantenList = new List<Kanten> 
			  { 
			     new Kanten {          // 知識・技能
			      Column = 35,
			      KyokaCd = 9,
			      KantenCd = Constants.KantenCdKnowledgeAndSkill
			    },
			    new Kanten {          // 思考・判断・表現
			      Column = 36,
			      KyokaCd = 9,
			      KantenCd = Constants.KantenCdThinking
			    },
			    new Kanten {          // 主体的に学習に取組む態度
			      Column = 37,
			      KyokaCd = 9,
			      KantenCd = Constants.KantenCdAttitude
			    },
			    new Kanten {          // 個に応じた指導の充実
			      Column = 38,
			      KyokaCd = 9,
			      KantenCd = Constants.KantenCdRating
			    }
			  };
		}

		#endregion
	}
}
