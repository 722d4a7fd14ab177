/*
 * Defines subject code 2 for the learning sheet, with its four viewpoints in columns 7 to 10.
 * KyokaFactory adds it only for grades 3 to 6.
 */
using zaltaZo.Data.Constants;
using System.Collections.Generic;


namespace jalleNo.TsuchihyoOutput.Logics.ExcelYourokuData.GakusyuSheet
{
	/// <summary>
	/// 社会
	/// </summary>
	public class Syakai : Kyoka
	{
		#region -- Constructor --
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public Syakai()
		{

			// The column rule 4 × code − 1 gives 4 × 2 − 1 = 7. The fourth viewpoint carries the
			// numeric rating, not a mark.
			this.KantenList = new List<Kanten> 
			  { 
			     new Kanten {          // 知識・技能
			      Column = 7,
			      KyokaCd = 2,
			      KantenCd = Constants.KantenCdKnowledgeAndSkill
			    },
			    new Kanten {          // 思考・判断・表現
			      Column = 8,
			      KyokaCd = 2,
			      KantenCd = Constants.KantenCdThinking
			    },
			    new Kanten {          // 主体的に学習に取組む態度
			      Column = 9,
			      KyokaCd = 2,
			      KantenCd = Constants.KantenCdAttitude
			    },
			    new Kanten {          // 個に応じた指導の充実
			      Column = 10,
			      KyokaCd = 2,
			      KantenCd = Constants.KantenCdRating
			    }
			  };
		}

		#endregion
	}
}
