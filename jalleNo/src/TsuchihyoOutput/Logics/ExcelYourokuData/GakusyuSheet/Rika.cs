/*
 * Defines subject code 4 for the learning sheet, with its four viewpoints in columns 15 to 18.
 * KyokaFactory adds it only for grades 3 to 6.
 */
using zaltaZo.Data.Constants;
using System.Collections.Generic;


namespace jalleNo.TsuchihyoOutput.Logics.ExcelYourokuData.GakusyuSheet
{
	/// <summary>
	/// 理科
	/// </summary>
	public class Rika : Kyoka
	{
		#region -- Constructor --
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public Rika()
		{

			// The column rule 4 × code − 1 gives 4 × 4 − 1 = 15. The fourth viewpoint carries the
			// numeric rating, not a mark.
			this.KantenList = new List<Kanten> 
			  { 
			     new Kanten {          // 知識・技能
			      Column = 15,
			      KyokaCd = 4,
			      KantenCd = Constants.KantenCdKnowledgeAndSkill
			    },
			    new Kanten {          // 思考・判断・表現
			      Column = 16,
			      KyokaCd = 4,
			      KantenCd = Constants.KantenCdThinking
			    },
			    new Kanten {          // 主体的に学習に取組む態度
			      Column = 17,
			      KyokaCd = 4,
			      KantenCd = Constants.KantenCdAttitude
			    },
			    new Kanten {          // 個に応じた指導の充実
			      Column = 18,
			      KyokaCd = 4,
			      KantenCd = Constants.KantenCdRating
			    }
			  };
		}

		#endregion
	}
}
