/*
 * Defines subject code 1 for the learning sheet, with its four viewpoints in columns 3 to 6, the
 * first subject block of the row. KyokaFactory creates it for every grade.
 */
using zaltaZo.Data.Constants;
using System.Collections.Generic;


namespace jalleNo.TsuchihyoOutput.Logics.ExcelYourokuData.GakusyuSheet
{
	/// <summary>
	/// 国語
	/// </summary>
	public class Kokugo : Kyoka
	{
		#region -- Constructor --
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public Kokugo()
		{

			// The column rule 4 × code − 1 gives 4 × 1 − 1 = 3. The viewpoint with KantenCdRating
			// is written and read as a plain number.
			this.KantenList = new List<Kanten> 
			  { 
			     new Kanten {          // 知識・技能
			      Column = 3,
			      KyokaCd = 1,
			      KantenCd = Constants.KantenCdKnowledgeAndSkill
			    },
			    new Kanten {          // 思考・判断・表現
			      Column = 4,
			      KyokaCd = 1,
			      KantenCd = Constants.KantenCdThinking
			    },
			    new Kanten {          // 主体的に学習に取組む態度
			      Column = 5,
			      KyokaCd = 1,
			      KantenCd = Constants.KantenCdAttitude
			    },
			    new Kanten {          // 個に応じた指導の充実
			      Column = 6,
			      KyokaCd = 1,
			      KantenCd = Constants.KantenCdRating
			    }
			  };
		}

		#endregion
	}
}
