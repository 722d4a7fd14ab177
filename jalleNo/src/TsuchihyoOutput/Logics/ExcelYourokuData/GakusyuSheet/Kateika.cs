/*
 * Defines subject code 8 for the learning sheet, with its four viewpoints in columns 31 to 34.
 * KyokaFactory adds it only for grades 5 and 6.
 */
using zaltaZo.Data.Constants;
using System.Collections.Generic;


namespace jalleNo.TsuchihyoOutput.Logics.ExcelYourokuData.GakusyuSheet
{
	/// <summary>
	/// 家庭科
	/// </summary>
	public class Kateika : Kyoka
	{
		#region -- Constructor --
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public Kateika()
		{

			// The first column follows 4 × code − 1, here 4 × 8 − 1 = 31. The fourth viewpoint is
			// the rating, which is stored as a plain number rather than a mark.
			this.KantenList = new List<Kanten> 
			  { 
			     new Kanten {          // 知識・技能
			      Column = 31,
			      KyokaCd = 8,
			      KantenCd = Constants.KantenCdKnowledgeAndSkill
			    },
			    new Kanten {          // 思考・判断・表現
			      Column = 32,
			      KyokaCd = 8,
			      KantenCd = Constants.KantenCdThinking
			    },
			    new Kanten {          // 主体的に学習に取組む態度
			      Column = 33,
			      KyokaCd = 8,
			      KantenCd = Constants.KantenCdAttitude
			    },
			    new Kanten {          // 個に応じた指導の充実
			      Column = 34,
			      KyokaCd = 8,
			      KantenCd = Constants.KantenCdRating
			    }
			  };
		}

		#endregion
	}
}
