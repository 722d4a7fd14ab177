/*
 * Reads and deletes attendance rows in SYUKKETU_DAT through the DbSource kept in _ds, and passes
 * inserts on to it. Finders build a WHERE clause from integer codes, ask _ds for the SYUKKETU_DAT
 * field list, run the query and map the reader into a list. They return an empty list if the
 * source is closed or anything throws. The deletes narrow by class and then by term, month or
 * other codes, or take a finished condition from the caller, and return false after a logged
 * exception. SetPrepareOfInsert and ExecuteParametrerOfInsert form the insert pair and let
 * exceptions through.
 */
using zaltaZo.Data;
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;
using System.Text;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Enums;

namespace zaltaZo.Data.Models
{
    /// <summary>
    /// Every query and delete here names the SYUKKETU_DAT table, and all of them go through the
    /// inherited _ds.
    /// </summary>
    public class SyukketuDatModel : TableModel
    {
        /// <summary>
        /// Keeps ds in the inherited _ds; construction does no I/O and makes no check.
        /// </summary>
        public SyukketuDatModel( DbSource ds )
        {
            _ds = ds;
        }

        /// <summary>
        /// 出欠情報を指定したクラスコードで検索してリストを返す
        /// </summary>
        /// <param name="classCd">クラスコード</param>
        /// <returns></returns>
        public List<SYUKKETU_DAT> FindLlstByClassCd( int classCd )
        {
            // Stays empty if the source is closed or the query fails, and in those cases callers
            // get this empty list back.
            var data = new List<SYUKKETU_DAT>();
            try
            {
                if( _ds.IsOpen() )
                {
                    StringBuilder condBuilder = new StringBuilder();
                    // With classCd 6 the clause is WHERE SYUKKETU_DAT.CLASS_CD=6, which returns
                    // all months and terms for every child in the class.
                    condBuilder.Append( string.Format( "WHERE SYUKKETU_DAT.CLASS_CD={0}", classCd ) );

                    var fields = _ds.CreateSqlStatementOfFields<SYUKKETU_DAT>();
                    var sql = string.Format( "SELECT {0} FROM SYUKKETU_DAT {1}", fields, condBuilder.ToString() );
                    SqlCeDataReader dr = _ds.ExecuteQuery( sql );
                    // If ExecuteQuery or FillData throws, this assignment is skipped and the empty
                    // list is kept.
                    data = _ds.FillData<SYUKKETU_DAT>( dr );
                }
            }
            catch( Exception e )
            {
                LoggerWrap.Warning( e.Message, e.StackTrace );
            }
            return data;
        }

        /// <summary>
        /// 出欠情報を指定したクラスコードとカスタム種別コードで検索してリストを返す
        /// </summary>
        /// <param name="classCd">クラスコード</param>
        /// <param name="customTypeCd">カスタム種別コード</param>
        /// <returns></returns>
        public List<SYUKKETU_DAT> FindLlst( int classCd, int customTypeCd )
        {
            var data = new List<SYUKKETU_DAT>();
            try
            {
                if( _ds.IsOpen() )
                {
                    StringBuilder condBuilder = new StringBuilder();
                    condBuilder.Append( string.Format( "WHERE SYUKKETU_DAT.CLASS_CD={0}", classCd ) );
                    // The type filter comes after the class filter; for classCd 6 and customTypeCd
                    // 2 the text is WHERE SYUKKETU_DAT.CLASS_CD=6 AND
                    // SYUKKETU_DAT.CUTOM_TYPE_CD=2.
                    condBuilder.Append( string.Format( " AND SYUKKETU_DAT.CUTOM_TYPE_CD={0}", customTypeCd ) );

                    var fields = _ds.CreateSqlStatementOfFields<SYUKKETU_DAT>();
                    var sql = string.Format( "SELECT {0} FROM SYUKKETU_DAT {1}", fields, condBuilder.ToString() );
                    SqlCeDataReader dr = _ds.ExecuteQuery( sql );
                    data = _ds.FillData<SYUKKETU_DAT>( dr );
                }
            }
            catch( Exception e )
            {
                LoggerWrap.Warning( e.Message, e.StackTrace );
            }
            // Returns the empty list when the source is closed or an exception was logged.
            return data;
        }

        /// <summary>
        /// 出欠情報を指定した条件で削除する
        /// </summary>
        /// <param name="strCond">条件</param>
        /// <returns></returns>
        public bool Delete( string strCond )
        {
            // strCond goes to _ds.Delete unchanged. The other deletes in this class pass text that
            // starts with WHERE, and strCond takes that same place.
            bool result = false;
            try
            {
                // A null strCond throws at ToString; the catch logs it and false is returned.
                result = _ds.Delete<SYUKKETU_DAT>( strCond.ToString() );
            }
            catch( Exception e )
            {
                LoggerWrap.Warning( e.Message, e.StackTrace );
            }
            return result;
        }

        /// <summary>
        /// 出欠情報を指定したクラスコードと学期コードで削除する
        /// </summary>
        /// <param name="classCd">クラスコード</param>
        /// <param name="gakkiCd">学期コード</param>
        /// <returns></returns>
        public bool DeleteByClassCdAndGakkiCd( int classCd, int gakkiCd )
        {
            bool result = false;
            try
            {
                StringBuilder condBuilder = new StringBuilder();
                condBuilder.Append( string.Format( "WHERE SYUKKETU_DAT.CLASS_CD={0}", classCd ) );
                // Deletes the attendance rows of every child for one class and term, all months
                // included; for 6 and 1 the clause is WHERE SYUKKETU_DAT.CLASS_CD=6 AND
                // SYUKKETU_DAT.GAKKI_CD=1.
                condBuilder.Append( string.Format( " AND SYUKKETU_DAT.GAKKI_CD={0}", gakkiCd ) );

                result = _ds.Delete<SYUKKETU_DAT>( condBuilder.ToString() );
            }
            catch( Exception e )
            {
                LoggerWrap.Warning( e.Message, e.StackTrace );
            }
            // The result is _ds.Delete's answer, or false if any step above threw.
            return result;
        }

        /// <summary>
        /// 出欠情報を指定したクラスコードと学期コードと月コードで削除する
        /// </summary>
        /// <param name="classCd">クラスコード</param>
        /// <param name="gakkiCd">学期コード</param>
        /// <param name="tukiCd">月コード</param>
        /// <returns></returns>
        public bool DeleteByClassCdAndGakkiCdAndTukiCd( int classCd, int gakkiCd, int tukiCd )
        {
            bool result = false;
            try
            {
                StringBuilder condBuilder = new StringBuilder();
                condBuilder.Append( string.Format( "WHERE SYUKKETU_DAT.CLASS_CD={0}", classCd ) );
                condBuilder.Append( string.Format( " AND SYUKKETU_DAT.GAKKI_CD={0}", gakkiCd ) );
                // Adding TUKI_CD narrows the delete to one month inside the term, so the other
                // months of the same term stay.
                condBuilder.Append( string.Format( " AND SYUKKETU_DAT.TUKI_CD={0}", tukiCd ) );

                result = _ds.Delete<SYUKKETU_DAT>( condBuilder.ToString() );
            }
            catch( Exception e )
            {
                LoggerWrap.Warning( e.Message, e.StackTrace );
            }
            // Like the other deletes, this one runs without an IsOpen check; a failure comes back
            // as a logged false.
            return result;
        }

        /// <summary>
        /// 出欠情報を指定したクラスコードと教科コードと学期コードで削除する
        /// </summary>
        /// <param name="classCd">クラスコード</param>
        /// <param name="kyokaCd">教科コード</param>
        /// <param name="gakkiCd">学期コード</param>
        /// <returns></returns>
        public bool Delete( int classCd, int kyokaCd, int gakkiCd )
        {
            bool result = false;
            try
            {
                StringBuilder condBuilder = new StringBuilder();
                condBuilder.Append( string.Format( "WHERE SYUKKETU_DAT.CLASS_CD={0}", classCd ) );
                condBuilder.Append( string.Format( " AND SYUKKETU_DAT.KYOKA_CD={0}", kyokaCd ) );

                // When gakkiCd equals GAKKI_TYPE.NENKAN, no term condition is added, so the rows
                // of every term for that class and KYOKA_CD are deleted. Any other value deletes
                // that term alone; for a term code of 1 the clause ends AND
                // SYUKKETU_DAT.GAKKI_CD=1.
                if( gakkiCd != (int)GAKKI_TYPE.NENKAN )
                {
                    condBuilder.Append( string.Format( " AND SYUKKETU_DAT.GAKKI_CD={0}", gakkiCd ) );
                }

                // The WHERE keyword is part of the string handed to _ds.Delete, as in the other
                // hand-built deletes.
                result = _ds.Delete<SYUKKETU_DAT>( condBuilder.ToString() );
            }
            catch( Exception e )
            {
                LoggerWrap.Warning( e.Message, e.StackTrace );
            }
            return result;
        }

        /// <summary>
        /// 挿入前準備
        /// </summary>
        /// <returns></returns>
        public bool SetPrepareOfInsert()
        {
            // No try/catch here, so exceptions from _ds reach the caller; call this before
            // ExecuteParametrerOfInsert.
            return _ds.SetPrepareOfInsert<SYUKKETU_DAT>();
        }

        /// <summary>
        /// 挿入時パラメータ設定
        /// </summary>
        /// <param name="data">データ</param>
        /// <returns></returns>
        public bool ExecuteParametrerOfInsert( SYUKKETU_DAT data )
        {
            // Inserts one SYUKKETU_DAT record with the statement prepared by SetPrepareOfInsert.
            return _ds.ExecuteParametrerOfInsert( data );
        }

    }

    /// <summary>
    /// 出欠
    /// </summary>
    [DbTableAttr( DbName = "TsuchihyoData" )]
    public class SYUKKETU_DAT
    {
        /// <summary>
        /// クラスコード
        /// </summary>
        public int CLASS_CD { get; set; }

        /// <summary>
        /// 児童コード
        /// </summary>
        public int JIDO_CD { get; set; }

        /// <summary>
        /// 学年コード
        /// </summary>
        public int GAKUNEN_CD { get; set; }

        /// <summary>
        /// 月コード
        /// </summary>
        public int TUKI_CD { get; set; }

        /// <summary>
        /// 学期コード
        /// </summary>
        public int GAKKI_CD { get; set; }

        /// <summary>
        /// 授業日数
        /// </summary>
        public int? JYUGYO_DAYS { get; set; }

        /// <summary>
        /// 停止日数
        /// </summary>
        public int? TEISI_DAYS { get; set; }

        /// <summary>
        /// 忌引き日数
        /// </summary>
        public int? KIBIKI_DAYS { get; set; }

        /// <summary>
        /// 要出席日数
        /// </summary>
        public int? YO_SYUSSEKI_DAYS { get; set; }

        /// <summary>
        /// 欠席（怪我）日数
        /// </summary>
        public int? KESSEKI_KEGA_DAYS { get; set; }

        /// <summary>
        /// 欠席（病気）日数
        /// </summary>
        public int? KESSEKI_BYOKI_DAYS { get; set; }

        /// <summary>
        /// 出席日数
        /// </summary>
        public int? SYUSSEKI_DAYS { get; set; }

        /// <summary>
        /// 遅刻日数
        /// </summary>
        public int? TIKOKU_DAYS { get; set; }
        
        /// <summary>
        /// 早退日数
        /// </summary>
        public int? SOTAI_DAYS { get; set; }

        /// <summary>
        /// 内容
        /// </summary>
        public string NAIYO { get; set; }

        /// <summary>
        /// この設定を使用するかどうか
        /// </summary>
        public byte IS_USE { get; set; }
    }
}
