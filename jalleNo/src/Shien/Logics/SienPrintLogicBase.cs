/*
 * Builds the data behind the individual support print screen and sends it to the print service.
 * The grid side supplies a fixed 作成 check column and a scored or unscored status taken from the
 * class's scores, while derived classes add the unit list columns and rows. The sending side runs
 * CreateSendData for the header and CreateSendingJidoData for the body, joins them with
 * GetJsonData, encrypts the JSON with CreateCryptData and posts the Base64 text from
 * PostPrintData. PostPrintData logs any failure and returns false instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Text;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Utils;
using zaltaZo.Data;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.Properties;
using zaltaZo.Shien.Logics;
using jalleNo.Common.Logics;

namespace jalleNo.Shien.Logics
{
    /// <summary>
    /// 支援_プリント(個別支援カード・ブック)の共通BLロジック
    /// </summary>
    public abstract class SienPrintLogicBase : BaseLogic, ISienKobetsuPrintLogic
    {
        /// <summary>グリッドのステータス：未採点</summary>
        public const string GRID_STATUS_UNSCORED = "未採点";
        /// <summary>グリッドのステータス：採点済</summary>
        public const string GRID_STATUS_SCORED = "採点済";
        /// <summary>送信データの版</summary>
        protected const string SEND_DATA_VERSION = "1";

        /// <summary>
        /// 支援プリントのグリッドで使うラベル位置・文字位置
        /// </summary>
        protected static class LayoutSetting
        {
            /// <summary>
            /// Each member holds the value of the matching Infragistics enum member, so callers
            /// cast it back to InfragisticsLabelPosition when they fill a column setting.
            /// </summary>
            public enum LabelPosition
            {
                Left = InfragisticsLabelPosition.Left,
                /// <summary>
                /// Corner maps to LabelOnly, which AddDataColumnTop uses for the header of the 作成
                /// column.
                /// </summary>
                Corner = InfragisticsLabelPosition.LabelOnly
            }

            public enum HAlign
            {
                Center = InfragisticsHAlign.Center
            }
        }

        /// <summary>
        /// 追加データカラムリストの取得（上部：作成チェック）
        /// </summary>
        public virtual List<AddGridColumnSetting> AddDataColumnTop()
        {
            // Returns a new list on each call, holding one column.
            return new List<AddGridColumnSetting>
            {
                new AddGridColumnSetting
                {
                    // The check column sits at the grid origin (0,0) and spans one cell both ways;
                    // its label size and font come from the shared gridScaleData values.
                    ColumnName = "IS_CREATE",
                    HeaderCaption = "作成",
                    OriginXY = new int[] { 0, 0 },
                    SpanXY = new int[] { 1, 1 },
                    PreferredLabelSizeWH = new Size(gridScaleData.BANGO_WIDTH, gridScaleData.NARROW_HEIGHT),
                    LabelPosition = (InfragisticsLabelPosition)LayoutSetting.LabelPosition.Corner,
                    HeaderTextHAlign = (InfragisticsHAlign)LayoutSetting.HAlign.Center,
                    TextHAlign = (InfragisticsHAlign)LayoutSetting.HAlign.Center,
                    HeaderBackColor = Color.LightCyan,
                    HeaderFontSize = gridScaleData.FONT_SIZE_CAPTION_SMALL
                }
            };
        }

        /// <summary>
        /// 追加データカラムリストの取得（下部：単元一覧）
        /// </summary>
        public abstract List<AddGridColumnSetting> AddDataColumnBottom();

        /// <summary>
        /// 単元一覧のグリッドデータを作成します。
        /// </summary>
        public abstract DataTable GetTangenDataTable(List<TangenData> tangenData, CurrentSettingValues settings,
            List<JidoData> jidoData, List<TOKUTEN_DAT> tokutenData, List<TOKUTEN_SYOSETUMON_DAT> tokutenSyosetumonData,
            List<TANGEN_SYOSETUMON_DAT> tangenSyosetumonData);

        /// <summary>
        /// 単元の採点状態。学級の児童のだれかに得点または小設問の得点が入っていれば採点済、無ければ未採点。
        /// </summary>
        protected string GetSaitenStatus(CurrentSettingValues settings, List<JidoData> jidoData, List<TOKUTEN_DAT> tokutenData,
            List<TOKUTEN_SYOSETUMON_DAT> tokutenSyosetumonData, TangenData tangen)
        {
            // A set of the class's child codes, so each score row costs one lookup instead of a
            // scan of jidoData.
            var jidoCds = new HashSet<int>(jidoData.Select(q => q.JIDO_CD));
            // A unit counts as scored as soon as one row of this class for the unit has any of
            // TOKUTEN_1 to TOKUTEN_5, or one sub-question row has TOKUTEN; rows of children
            // outside jidoData are ignored. Example: a single sub-question row with TOKUTEN 0 for
            // a child of the class gives 採点済, because 0 is still a value, while rows whose scores
            // are all null give 未採点.
            bool scored = tokutenData.Any(q => q.TANGEN_CD == tangen.TANGEN_CD && jidoCds.Contains(q.JIDO_CD)
                                              && (q.TOKUTEN_1.HasValue || q.TOKUTEN_2.HasValue || q.TOKUTEN_3.HasValue || q.TOKUTEN_4.HasValue || q.TOKUTEN_5.HasValue))
                       || tokutenSyosetumonData.Any(q => q.TANGEN_CD == tangen.TANGEN_CD && jidoCds.Contains(q.JIDO_CD) && q.TOKUTEN.HasValue);
            return scored ? GRID_STATUS_SCORED : GRID_STATUS_UNSCORED;
        }

        /// <summary>
        /// 送信ヘッダを作成します。
        /// </summary>
        public SendHeaderData CreateSendData(DataRow selectRow, int nendo, int tangenCount)
        {
            // Prefecture, city and school name come from the cached app config, not from the
            // selected row.
            var config = hanamaruCache.AppConfigInfo;
            // All fields are strings; CLASS_NAME becomes an empty string when the row's table has
            // no such column, whereas GAKUNEN_CD and KYOKA_CD must exist.
            return new SendHeaderData
            {
                Version = SEND_DATA_VERSION,
                Nendo = nendo.ToString(),
                GakunenCd = selectRow["GAKUNEN_CD"].ToString(),
                KyokaCd = selectRow["KYOKA_CD"].ToString(),
                TangenCount = tangenCount.ToString(),
                PrefectureName = config.PREFECTURE,
                CityName = config.CITY,
                GakkoName = config.GAKKO_NAME,
                ClassName = selectRow.Table.Columns.Contains("CLASS_NAME") ? selectRow["CLASS_NAME"].ToString() : string.Empty
            };
        }

        /// <summary>
        /// ヘッダと児童データを１つの JSON にします。
        /// </summary>
        public string GetJsonData(SendHeaderData header, SendJidoData data)
        {
            // The outer object is joined by hand as {"header":…,"data":…}, so each part must
            // itself be a complete JSON value as produced by ToJson.
            return "{\"header\":" + ToJson(header) + ",\"data\":" + ToJson(data) + "}";
        }

        private static string ToJson<T>(T value)
        {
            // DataContractJsonSerializer writes UTF-8 bytes into the stream, and those bytes are
            // decoded back into a string.
            using (var stream = new MemoryStream())
            {
                new DataContractJsonSerializer(typeof(T)).WriteObject(stream, value);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        /// <summary>
        /// 送信データを暗号化します。AES-256-CBC、鍵は送信ごとに作り、IV と鍵を先頭に付けて Base64 にします。
        /// </summary>
        public string CreateCryptData(string jsonData)
        {
            using (var aes = Aes.Create())
            {
                // KeySize is set before GenerateKey so that the new key is 32 bytes; the IV is one
                // AES block of 16 bytes.
                aes.KeySize = 256;
                aes.GenerateKey();
                aes.GenerateIV();
                // The encryptor uses the key and IV just generated with the Aes defaults of CBC
                // mode and PKCS7 padding, so TransformFinalBlock returns the whole padded
                // ciphertext in one call.
                using (var encryptor = aes.CreateEncryptor())
                {
                    byte[] plain = Encoding.UTF8.GetBytes(jsonData);
                    byte[] cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                    // Layout before Base64: bytes 0–31 are the key, bytes 32–47 the IV, then the
                    // ciphertext. Example: a 20-byte JSON pads to 32 bytes of ciphertext, which
                    // gives 80 bytes in total and a Base64 string of 108 characters.
                    return Convert.ToBase64String(aes.Key.Concat(aes.IV).Concat(cipher).ToArray());
                }
            }
        }

        /// <summary>
        /// 選択した単元の、児童(番号・名前)と小設問ごとの解答(得点)の送信データを作成します。
        /// </summary>
        public SendJidoData CreateSendingJidoData(bool needName, List<TangenData> tangenList,
            List<TOKUTEN_DAT> jidoTokutenDB, List<JidoData> jidoList, List<TOKUTEN_SYOSETUMON_DAT> tokutenSyosetumonList,
            List<TANGEN_SYOSETUMON_DAT> tangenSyosetumonList, List<DataRow> selectedTangenRows,
            CurrentSettingValues settings)
        {
            // Children are ordered by attendance number once, and that same list drives both Jidos
            // and every unit's Answers, so index i refers to the same child in each.
            var jidos = jidoList.OrderBy(q => q.SYUSSEKI_BANGO).ToList();
            // Each child entry is [number, name]; when needName is false the name slot holds an
            // empty string, so the pair still has two items.
            var data = new SendJidoData
            {
                Jidos = jidos.Select(q => new List<string> { q.SYUSSEKI_BANGO.ToString(), needName ? q.JIDO_NAME : string.Empty }).ToList(),
                Tangens = new List<SendTangenData>()
            };
            // Only the units the user selected are sent, in the order of selectedTangenRows; each
            // row must carry TANGEN_CD, JYUNKYO_CD, SYOMON_COUNT and KANTEN_CD_1 to _3.
            foreach (DataRow row in selectedTangenRows)
            {
                string tangenCd = row["TANGEN_CD"].ToString();
                // Answers holds one list per child, with that child's sub-question scores for the
                // unit in ORDERNO order and an empty string for an unscored item; a child without
                // sub-question rows gets an empty list. Example: scores 2, null, 1 become ["2",
                // "", "1"].
                data.Tangens.Add(new SendTangenData
                {
                    TangenCd = tangenCd,
                    JyunkyoCd = row["JYUNKYO_CD"].ToString(),
                    SyomonCount = row["SYOMON_COUNT"].ToString(),
                    KantenCd1 = row["KANTEN_CD_1"].ToString(),
                    KantenCd2 = row["KANTEN_CD_2"].ToString(),
                    KantenCd3 = row["KANTEN_CD_3"].ToString(),
                    Answers = jidos.Select(jido => tokutenSyosetumonList
                                                     .Where(q => q.TANGEN_CD == tangenCd && q.JIDO_CD == jido.JIDO_CD)
                                                     .OrderBy(q => q.ORDERNO)
                                                     .Select(q => q.TOKUTEN.HasValue ? q.TOKUTEN.Value.ToString() : string.Empty)
                                                     .ToList()).ToList()
                });
            }
            return data;
        }

        /// <summary>
        /// 説明欄(見本画像と説明文)のデータを作成します。
        /// </summary>
        public DataTable GetExplanatoryText(Image sampleImage)
        {
            var table = new DataTable();
            table.Columns.Add("SAMPLE_IMAGE", typeof(Image));
            table.Columns.Add("TEXT", typeof(string));
            // A single row holding the sample image and an instruction whose status word comes
            // from GRID_STATUS_UNSCORED, so the text follows that constant.
            table.Rows.Add(sampleImage, "作成する単元にチェックを入れてください。" + GRID_STATUS_UNSCORED + "の単元は作成できません。");
            return table;
        }

        /// <summary>
        /// プリント作成サービスへ、暗号化した送信データを POST します。成功なら true。
        /// </summary>
        public bool PostPrintData(BLCLSID id, SendHeaderData header, SendJidoData data)
        {
            try
            {
                // Serialization and encryption run inside the try, so a failure in either step is
                // also logged and reported as false.
                string body = CreateCryptData(GetJsonData(header, data));
                using (var client = new WebClient())
                {
                    client.Encoding = Encoding.UTF8;
                    // The body is the Base64 string, so it is sent as plain text rather than as
                    // JSON.
                    client.Headers[HttpRequestHeader.ContentType] = "text/plain; charset=utf-8";
                    // The target is resolved against DownloadServiceURL by standard Uri rules: a
                    // base ending in a slash gets print/ plus id appended, while a base without
                    // one has its last path segment replaced. The id part is the ToString form of
                    // id.
                    client.UploadString(new Uri(new Uri(Settings.Default.DownloadServiceURL), "print/" + id), body);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including a non-success HTTP reply that UploadString raises as
                // WebException, is only logged as a warning, and the caller learns of the failure
                // only through the false result.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                return false;
            }
        }
    }
}
