/*
 * Defines subject code 6 for the learning sheet, with its four viewpoints in columns 23 to 26.
 * KyokaFactory creates it for every grade.
 */
using zaltaZo.Data.Constants;
using System.Collections.Generic;


namespace jalleNo.TsuchihyoOutput.Logics.ExcelYourokuData.GakusyuSheet
{
	/// <summary>
	/// 音楽
	/// </summary>
	public class Ongaku : Kyoka
	{
		#region -- Constructor --
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public Ongaku()
		{

			// The column rule 4 × code − 1 gives 4 × 6 − 1 = 23. The fourth viewpoint carries the
			// numeric rating, not a mark.
			this.KantenList = new List<Kanten> 
			  { 
			     new Kanten {          // 知識・技能
			      Column = 23,
			      KyokaCd = 6,
			      KantenCd = Constants.KantenCdKnowledgeAndSkill
			    },
			    new Kanten {          // 思考・判断・表現
			      Column = 24,
			      KyokaCd = 6,
			      KantenCd = Constants.KantenCdThinking
			    },
			    new Kanten {          // 主体的に学習に取組む態度
			      Column = 25,
			      KyokaCd = 6,
			      KantenCd = Constants.KantenCdAttitude
			    },
			    new Kanten {          // 個に応じた指導の充実
			      Column = 26,
			      KyokaCd = 6,
			      KantenCd = Constants.KantenCdRating
			    }
			  };
		}

		#endregion
	}
}
