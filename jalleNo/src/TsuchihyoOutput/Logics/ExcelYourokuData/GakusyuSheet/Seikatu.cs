/*
 * Defines subject code 5 for the learning sheet, with its four viewpoints in columns 19 to 22.
 * KyokaFactory adds it only for grades 1 and 2.
 */
using zaltaZo.Data.Constants;
using System.Collections.Generic;


namespace jalleNo.TsuchihyoOutput.Logics.ExcelYourokuData.GakusyuSheet
{
	/// <summary>
	/// 生活
	/// </summary>
	public class Seikatu : Kyoka
	{
		#region -- Constructor --
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public Seikatu()
		{

			// The column rule 4 × code − 1 gives 4 × 5 − 1 = 19. The fourth viewpoint carries the
			// numeric rating, not a mark.
			this.KantenList = new List<Kanten> 
			  { 
			     new Kanten {          // 知識・技能
			      Column = 19,
			      KyokaCd = 5,
			      KantenCd = Constants.KantenCdKnowledgeAndSkill
			    },
			    new Kanten {          // 思考・判断・表現
			      Column = 20,
			      KyokaCd = 5,
			      KantenCd = Constants.KantenCdThinking
			    },
			    new Kanten {          // 主体的に学習に取組む態度
			      Column = 21,
			      KyokaCd = 5,
			      KantenCd = Constants.KantenCdAttitude
			    },
			    new Kanten {          // 個に応じた指導の充実
			      Column = 22,
			      KyokaCd = 5,
			      KantenCd = Constants.KantenCdRating
			    }
			  };
		}

		#endregion
	}
}
