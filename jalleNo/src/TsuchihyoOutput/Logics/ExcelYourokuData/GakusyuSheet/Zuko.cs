/*
 * Defines subject code 7 for the learning sheet, with its four viewpoints in columns 27 to 30.
 * KyokaFactory creates it for every grade.
 */
using zaltaZo.Data.Constants;
using System.Collections.Generic;


namespace jalleNo.TsuchihyoOutput.Logics.ExcelYourokuData.GakusyuSheet
{
	/// <summary>
	/// 図工
	/// </summary>
	public class Zuko : Kyoka
	{
		#region -- Constructor --
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public Zuko()
		{

			// The column rule 4 × code − 1 gives 4 × 7 − 1 = 27. The fourth viewpoint carries the
			// numeric rating, not a mark.
			this.KantenList = new List<Kanten> 
			  { 
			     new Kanten {          // 知識・技能
			      Column = 27,
			      KyokaCd = 7,
			      KantenCd = Constants.KantenCdKnowledgeAndSkill
			    },
			    new Kanten {          // 思考・判断・表現
			      Column = 28,
			      KyokaCd = 7,
			      KantenCd = Constants.KantenCdThinking
			    },
			    new Kanten {          // 主体的に学習に取組む態度
			      Column = 29,
			      KyokaCd = 7,
			      KantenCd = Constants.KantenCdAttitude
			    },
			    new Kanten {          // 個に応じた指導の充実
			      Column = 30,
			      KyokaCd = 7,
			      KantenCd = Constants.KantenCdRating
			    }
			  };
		}

		#endregion
	}
}
