/*
 * Converts cached configuration and tally rows into the model lists that callers consume. A unit's
 * packed question string is parsed into viewpoint and point pairs and joined with the viewpoint
 * master. Evaluation-criteria rows and test-setting rows are copied field by field. Unit rows are
 * loaded for a class and limited to the term codes of its term system. Student, score and unit
 * rows are joined into per-student score records. Most methods log a failure and rethrow it
 * wrapped in ApplicationException, but GetTangenDataByClass logs a warning and returns what it has
 * built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;

namespace jalleNo.Common.Logics {
	/// <summary>
	/// 共通ロジック
	/// </summary>
	public partial class BaseLogic : IBaseLogic, IBLLogic {
        #region 単元別集計ロジック
        /// <summary>
		/// キャッシュデータ→単元別設問データ(WEB用
		/// </summary>
		public List<TangenSetumonData> GetTangenSyosetumonDataOfCache(List<TANGEN_SYOSETUMON_DAT> cacheData, string tangenCd, List<KantenData> kantenData) {

			// Result list; it stays empty when no cache row has the unit code or when none of its
			// viewpoints join to the master.
			List<TangenSetumonData> dataList = new List<TangenSetumonData>();

			try {
				// Only the first row with this unit code is used, and later duplicates are
				// ignored; a null cacheData throws here and is wrapped below.
				TANGEN_SYOSETUMON_DAT syomonDat = cacheData.Where(q => q.TANGEN_CD == tangenCd).FirstOrDefault();

				List<TangenSetumonData> listData = new List<TangenSetumonData>();

				if (syomonDat != null && syomonDat.SYOSETUMON_DATA != null) {
					int order = 1;
					// SYOSETUMON_DATA holds questions as comma-separated "viewpoint:points" pairs,
					// for example "1:10,2:5" gives KANTEN_CD 1 with HAITEN 10 and ORDERNO 1, then
					// KANTEN_CD 2 with HAITEN 5 and ORDERNO 2, so ORDERNO records each pair's
					// position in the string.
					foreach (string strSetumon in syomonDat.SYOSETUMON_DATA.Split(',').ToArray()) {
						TangenSetumonData tmp = new TangenSetumonData();
						string[] strTmp = strSetumon.Split(':');

						tmp.TANGEN_CD = syomonDat.TANGEN_CD;
						tmp.CLASS_CD = syomonDat.CLASS_CD;
						tmp.KYOKA_CD = syomonDat.KYOKA_CD;
						// A pair without a colon throws IndexOutOfRangeException and a non-integer
						// part throws FormatException; either ends in the ApplicationException
						// below, so one malformed pair fails the whole unit.
						tmp.KANTEN_CD = int.Parse(strTmp[0]);
						tmp.HAITEN = int.Parse(strTmp[1]);
						tmp.ORDERNO = order;
						listData.Add(tmp);
						order++;
					}
				}

				// A non-empty listData means syomonDat was found, so the lambda below can read its
				// KYOKA_CD.
				if (listData.Count > 0) {
					// Only viewpoints of the unit's own subject can match.
					List<KantenData> listKantenData = kantenData.Where(q => q.KYOKA_CD == syomonDat.KYOKA_CD).OrderBy(o => o.YOROKU_ORDERNO).ToList();

					// Join is an inner join that keeps the outer order, so questions come out in
					// ORDERNO order, a question whose viewpoint has no master row is dropped, and
					// a viewpoint listed twice in the master yields that question twice.
					var query = listData.OrderBy(o => o.ORDERNO).ToList().Join(listKantenData
                        , setumon => setumon.KANTEN_CD
                        , kanten => kanten.KANTEN_CD
                        , (setumon, kanten) => new { setumon = setumon, kanten = kanten });

					foreach (var q in query.ToList()) {
						// Builds a fresh object so the viewpoint names from the master can be
						// added to the parsed question.
						TangenSetumonData data = new TangenSetumonData();

						data.NENDO = q.setumon.NENDO;
						data.TANGEN_CD = q.setumon.TANGEN_CD;
						data.CLASS_CD = q.setumon.CLASS_CD;
						data.KYOKA_CD = q.setumon.KYOKA_CD;
						data.KANTEN_CD = q.setumon.KANTEN_CD;
						data.KANTEN_NAME = q.kanten.KANTEN_NAME;
						data.KANTEN_SMALL_NAME = q.kanten.KANTEN_SMALL_NAME;
						data.DAISETUMON = q.setumon.DAISETUMON;
						data.TYUSETUMON = q.setumon.TYUSETUMON;
						data.SYOSETUMON = q.setumon.SYOSETUMON;
						data.HAITEN = q.setumon.HAITEN;
						data.IS_URA = q.setumon.IS_URA;
						data.ORDERNO = q.setumon.ORDERNO;

						dataList.Add(data);
					}

				}

			} catch (Exception ex) {
				// Logs first and then wraps the error, so callers get one exception type with the
				// original as its inner exception.
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				throw new ApplicationException("単元別設問データの取得処理に失敗しました。", ex);
			}

			return dataList;
		}
        #endregion

        #region 設定処理メソッド
        /// <summary>
		/// キャッシュデータ→教科別評価基準データ
		/// </summary>
		public List<HyokakijyunData> GetHyokaKijyunDataOfCache(List<HYOKA_KIJYUN_DAT> cacheData) {

			//出力用リスト
			List<HyokakijyunData> dataList = new List<HyokakijyunData>();

			try {

				// Copies each criteria row one to one in input order, with no filtering.
				foreach (HYOKA_KIJYUN_DAT dat in cacheData.ToList()) {
					HyokakijyunData data = new HyokakijyunData();

					data.CLASS_CD = dat.CLASS_CD;
					data.GAKKI_CD = dat.GAKKI_CD;
					data.KYOKA_CD = dat.KYOKA_CD;
					data.KANTEN_CD = dat.KANTEN_CD;
					data.HYOKA_KIJYUN_A = dat.HYOKA_KIJYUN_A;
					data.HYOKA_KIJYUN_B = dat.HYOKA_KIJYUN_B;

					dataList.Add(data);

				}

			} catch (Exception ex) {
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				throw new ApplicationException("教科別評価基準の取得処理に失敗しました。", ex);
			}
			return dataList;
		}

		/// <summary>
		/// キャッシュデータ→テスト設定データ
		/// </summary>
		public List<TestSettingData> GetTestSettingData(List<TEST_SETTING_DAT> cacheData, CurrentSettingValues setting) {

			List<TestSettingData> dataList = new List<TestSettingData>();

			try {

				// Every row is copied regardless of the setting argument; the mapping matches the
				// database overload below, so a field added to one should be added to both.
				List<TEST_SETTING_DAT> testSetting = cacheData;

				foreach (TEST_SETTING_DAT dat in testSetting) {
					TestSettingData data = new TestSettingData();

					data.GAKUNEN_CD = dat.GAKUNEN_CD;
					data.GAKKI_CD = dat.GAKKI_CD;
					data.KYOKA_CD = dat.KYOKA_CD;
					data.JYUNKYO_CD = dat.JYUNKYO_CD;
					data.HAKKO_CD = dat.HAKKO_CD;
					data.TEST_TYPE_CD = dat.TEST_TYPE_CD;
					data.IS_USE = dat.IS_USE;
					dataList.Add(data);
				}
			} catch (Exception ex) {
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				throw new ApplicationException("設定情報の取得処理に失敗しました。", ex);
			}


			return dataList;
		}

		/// <summary>
		/// キャッシュDB→テスト設定データ
		/// </summary>
		public List<TestSettingData> GetTestSettingData(ConfigDataContext dc, CurrentSettingValues setting) {

			List<TestSettingData> dataList = new List<TestSettingData>();

			try {

				// Reads all test-setting rows from the configuration context.
				List<TEST_SETTING_DAT> testSetting = dc.TEST_SETTING_DAT.FindLlstByAll();

				foreach (TEST_SETTING_DAT dat in testSetting) {
					TestSettingData data = new TestSettingData();

					data.GAKUNEN_CD = dat.GAKUNEN_CD;
					data.GAKKI_CD = dat.GAKKI_CD;
					data.KYOKA_CD = dat.KYOKA_CD;
					data.JYUNKYO_CD = dat.JYUNKYO_CD;
					data.HAKKO_CD = dat.HAKKO_CD;
					data.TEST_TYPE_CD = dat.TEST_TYPE_CD;
					data.IS_USE = dat.IS_USE;
					dataList.Add(data);
				}
			} catch (Exception ex) {
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				throw new ApplicationException("設定情報の取得処理に失敗しました。", ex);
			}


			return dataList;
		}
        #endregion

        #region 集計処理メソッド
        /// <summary>
		/// キャッシュDB→単元データ
		/// </summary>
		public List<TangenData> GetTangenDataByClass(ShukeiDataContext dc, CurrentSettingValues setting) {
            // Takes the class code and the term-system code from the current settings.
            return GetTangenDataByClass(dc, setting.ClassCd, setting.GakkiseiCd);
		}

        /// <summary>
        /// キャッシュDB→単元データ
        /// </summary>
        public List<TangenData> GetTangenDataByClass(ShukeiDataContext dc, int classCd, int gakkiseiCd) {
            List<TangenData> dataList = new List<TangenData>();

            try {

                // 「3学期制」または「2学期制」で読込む学期コードを設定
                List<int> useGakkis = gakkiseiCd == (int)GAKKISEI_TYPE.GAKKI_TYPE_3 ? new List<int>() { 1, 2, 3 } : new List<int>() { 4, 5 };

                // 単元データを取得
                var tangenDatas = dc.TANGEN_DAT.FindLlstByClassCd(classCd)
                                               .Where(q => useGakkis.Contains(q.GAKKI_CD))
                                               .OrderBy(o => o.ORDERNO).ToList();

                // Each TangenData is built from the row and then has its fields set again
                // explicitly, in the ORDERNO order sorted above.
                foreach (TANGEN_DAT dat in tangenDatas.ToList()) {

                    // 配点マスター値をセット
                    TangenData data = new TangenData(dat);

                    data.TANGEN_CD = dat.TANGEN_CD;
                    data.TANGEN_JYUNKYO_CD = dat.TANGEN_JYUNKYO_CD;
                    data.TANGEN_NAME = dat.TANGEN_NAME;
                    data.CLASS_CD = dat.CLASS_CD;
                    data.GAKUNEN_CD = dat.GAKUNEN_CD;
                    data.GAKKI_CD = dat.GAKKI_CD;
                    data.KYOKA_CD = dat.KYOKA_CD;
                    data.JYUNKYO_CD = dat.JYUNKYO_CD;
                    data.HAKKO_CD = dat.HAKKO_CD;
                    data.TEST_TYPE_CD = dat.TEST_TYPE_CD;
                    data.TEST_OTHER_CD = dat.TEST_OTHER_CD;
                    data.KAISU = dat.KAISU;
                    data.HAITEN_GOKEI = dat.HAITEN_GOKEI;
                    data.KANTEN_BUNKATU = dat.KANTEN_BUNKATU;
                    data.OMOMI = dat.OMOMI;
                    data.JISAKU = dat.JISAKU;
                    data.IS_USE = dat.IS_USE;
                    data.IS_SYUKEI = dat.IS_SYUKEI;
                    data.ORDERNO = dat.ORDERNO;
                    data.DOWNLOAD_CD = dat.DOWNLOAD_CD;

                    dataList.Add(data);
                }

            } catch (Exception ex) {
                // Unlike the other methods, the failure is only logged as a warning, so the caller
                // gets the rows converted before the error, possibly an empty list, and cannot
                // tell this apart from having no data.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return dataList;
        }

        /// <summary>
        /// 生徒の得点と単元配点を結合→到達度データ
        /// </summary>
        public List<JidoTokutenData> GetJidoTotatudoData(List<TOKUTEN_DAT> tokutenData, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting) {
			List<JidoTokutenData> dataList = new List<JidoTokutenData>();
			try {
				// Delegates to the shared private method with both flags false; this wrapper only
				// adds logging and exception wrapping.
				dataList = _GetJidoTotatudoData(tokutenData, tangenData, jidoData, setting, false, false);

			} catch (Exception ex) {
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				throw new ApplicationException("到達度の取得処理に失敗しました。", ex);
			}
			return dataList;
		}

        /// <summary>
        /// 生徒の得点と単元配点を結合→到達度データ
        /// </summary>
        public List<JidoTokutenData> GetJidoTotatudoData(ShukeiDataContext dc, List<TangenData> tangenData, List<JidoData> jidoData, CurrentSettingValues setting) {
            //出力用リスト
            List<JidoTokutenData> dataList = new List<JidoTokutenData>();
            try {
                // Same as the list overload, except that score rows are read through the tally
                // context by the private method.
                dataList = _GetJidoTotatudoData(dc, tangenData, jidoData, setting, false, false);
            } catch (Exception ex) {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("到達度の取得処理に失敗しました。", ex);
            }
            return dataList;
        }

        /// <summary>
        /// 生徒の得点と単元配点を結合→得点データ
        /// </summary>
        public List<JidoTokutenData> GetJidoRawTokutenData(List<TangenData> tangenData, List<TOKUTEN_DAT> tokutenData, List<JidoData> jidoData, CurrentSettingValues setting) {
			//出力用リスト
			List<JidoTokutenData> dataList = new List<JidoTokutenData>();

			try {

				// Uses two inner joins: students to scores on JIDO_CD, then to units of the
				// current TestOtherCd on TANGEN_CD; students without score rows and scores for
				// units outside that filter produce no output, and order follows jidoData.
				var query = jidoData.ToList().Join(tokutenData.ToList()
                    , jido => jido.JIDO_CD
                    , tokuten => tokuten.JIDO_CD
                    , (jido, tokuten) => new { tokuten = tokuten, jido = jido })
                .Join(tangenData.ToList().Where(q => q.TEST_OTHER_CD == setting.TestOtherCd)
                    , jidoTokuten => jidoTokuten.tokuten.TANGEN_CD
                    , tangen => tangen.TANGEN_CD
                    , (jidoTokuten, tangen) => new { jidoTokuten = jidoTokuten, tangen = tangen });

				foreach (var q in query.ToList()) {
					// A row is kept when it has a total or IS_SYUKKETU is 1, so an
					// attendance-flagged student with a null total still appears.
					if (q.jidoTokuten.tokuten.TOKUTEN_GOKEI != null || q.jidoTokuten.tokuten.IS_SYUKKETU == 1) {
						// Units whose total allotment is null are skipped.
						if (q.tangen.HAITEN_GOKEI != null) {
							// Only the student code, seat number and name are copied into
							// JidoData, and the unit's HaitenList keys are passed to the
							// constructor together with the score row.
							dataList.Add(
							new JidoTokutenData(q.tangen.HaitenList.Keys.ToList(), q.jidoTokuten.tokuten) {
								JidoData = new JidoData() {
									JIDO_CD = q.jidoTokuten.jido.JIDO_CD,
									SYUSSEKI_BANGO = q.jidoTokuten.jido.SYUSSEKI_BANGO,
									JIDO_NAME = q.jidoTokuten.jido.JIDO_NAME
								},
								TANGEN_CD = q.tangen.TANGEN_CD,
								TANGEN_JYUNKYO_CD = q.tangen.TANGEN_JYUNKYO_CD,
								KYOKA_CD = q.tangen.KYOKA_CD,
								GAKKI_CD = q.tangen.GAKKI_CD,
								TOKUTEN_GOKEI = q.jidoTokuten.tokuten.TOKUTEN_GOKEI,
								SYUKKETU = q.jidoTokuten.tokuten.IS_SYUKKETU,
                                HAITEN_GOKEI = q.tangen.HAITEN_GOKEI,
                                HaitenList = q.tangen.HaitenList
							});
						}
					}
				}

			} catch (Exception ex) {
				// Wraps any join or mapping error so callers see a single ApplicationException
				// carrying the original one.
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				throw new ApplicationException("得点の取得処理に失敗しました。", ex);
			}
			return dataList;
		}

		#endregion
	}
}
