/*
 * Reads and deletes overall-remark rows in SOGO_SYOKEN_DAT through the DbSource kept in the
 * inherited _ds, and passes row inserts on to it. Each finder builds a WHERE clause from integer
 * codes and asks _ds for the SOGO_SYOKEN_DAT field list. It then runs the SELECT and maps the
 * reader into a list. The deletes hand a WHERE clause to _ds.Delete. Queries and deletes catch
 * every exception, log it through LoggerWrap.Warning and return an empty list or false. Inserts
 * take two steps: SetPrepareOfInsert first, then ExecuteParametrerOfInsert for each record.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using zaltaZo.Data;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using zaltaZo.Common.Utils;

namespace zaltaZo.Data.Models
{
    /// <summary>
    /// 総合所見データ
    /// </summary>
    public class SogoSyokenDatModel : TableModel
    {
        /// <summary>
        /// Stores ds in the inherited _ds with no null check; every member of this class works
        /// through it.
        /// </summary>
        public SogoSyokenDatModel( DbSource ds )
        {
            _ds = ds;
        }

        /// <summary>
        /// 総合所見を指定したクラスコードで検索してリストを返す
        /// </summary>
        /// <param name="classCd">クラスコード</param>
        /// <returns></returns>
        public List<SOGO_SYOKEN_DAT> FindLlstByClassCd( int classCd )
        {
            // Starts as an empty list, so a closed source or a caught exception returns this empty
            // list instead of throwing.
            var data = new List<SOGO_SYOKEN_DAT>();
            try
            {
                // When the source is not open, no query runs and the empty list comes back;
                // callers cannot tell this apart from a class with no rows.
                if( _ds.IsOpen() )
                {
                    StringBuilder condBuilder = new StringBuilder();
                    condBuilder.Append( string.Format( "WHERE SOGO_SYOKEN_DAT.CLASS_CD={0}", classCd ) );

                    var fields = _ds.CreateSqlStatementOfFields<SOGO_SYOKEN_DAT>();
                    // For classCd 3 the text is SELECT <fields> FROM SOGO_SYOKEN_DAT WHERE
                    // SOGO_SYOKEN_DAT.CLASS_CD=3. The code is an int, so it formats only as
                    // digits.
                    var sql = string.Format( "SELECT {0} FROM SOGO_SYOKEN_DAT {1}", fields, condBuilder.ToString() );
                    SqlCeDataReader dr = _ds.ExecuteQuery( sql );
                    // data is replaced only after ExecuteQuery and FillData both return, so an
                    // exception from either one leaves the empty list in place.
                    data = _ds.FillData<SOGO_SYOKEN_DAT>( dr );
                }
            }
            catch( Exception e )
            {
                // Only the message and stack trace are logged; the caller just sees the empty
                // list.
                LoggerWrap.Warning( e.Message, e.StackTrace );
            }
            return data;
        }

        /// <summary>
        /// 総合所見を指定したクラスコードと学期コードで検索してリストを返す
        /// </summary>
        /// <param name="classCd">クラスコード</param>
        /// <param name="gakkiCd">学期コード</param>
        /// <returns></returns>
        public List<SOGO_SYOKEN_DAT> FindLlstByClassCdAndGakkiCd( int classCd, int gakkiCd )
        {
            var data = new List<SOGO_SYOKEN_DAT>();
            try
            {
                if( _ds.IsOpen() )
                {
                    StringBuilder condBuilder = new StringBuilder();
                    condBuilder.Append( string.Format( "WHERE SOGO_SYOKEN_DAT.CLASS_CD={0}", classCd ) );
                    // Adds the term filter after the class filter; for classCd 3 and gakkiCd 2 the
                    // condition reads WHERE SOGO_SYOKEN_DAT.CLASS_CD=3 AND
                    // SOGO_SYOKEN_DAT.GAKKI_CD=2.
                    condBuilder.Append( string.Format( " AND SOGO_SYOKEN_DAT.GAKKI_CD={0}", gakkiCd ) );

                    var fields = _ds.CreateSqlStatementOfFields<SOGO_SYOKEN_DAT>();
                    var sql = string.Format( "SELECT {0} FROM SOGO_SYOKEN_DAT {1}", fields, condBuilder.ToString() );
                    SqlCeDataReader dr = _ds.ExecuteQuery( sql );
                    data = _ds.FillData<SOGO_SYOKEN_DAT>( dr );
                }
            }
            catch( Exception e )
            {
                LoggerWrap.Warning( e.Message, e.StackTrace );
            }
            return data;
        }

        /// <summary>
        /// 総合所見を指定したクラスコードと児童コードで削除する
        /// </summary>
        /// <param name="classCd">クラスコード</param>
        /// <param name="jidoCd">児童コード</param>
        /// <param name="isYouroku">年間所見であるか</param>
        /// <returns></returns>
        public bool DeleteByClassCdAndJidoCd( int classCd, int jidoCd, bool isYouroku )
        {
            bool result = false;
            try
            {
                // Unlike the finders, this delete has no IsOpen check; any exception from
                // _ds.Delete is caught below and yields false.
                StringBuilder condBuilder = new StringBuilder();
                condBuilder.Append( string.Format( "WHERE SOGO_SYOKEN_DAT.CLASS_CD={0}", classCd ) );
                // Narrows the delete to one child in the class. The GAKKI_CD condition appended
                // next picks either the term rows (below 99) or the yearly row (exactly 99), so
                // one call never removes both kinds.
                condBuilder.Append( string.Format( " AND SOGO_SYOKEN_DAT.JIDO_CD={0}", jidoCd ) );

                // 年間所見か
                if( !isYouroku )
                {
                    // 学期での総合所見は99未満
                    condBuilder.Append( " AND SOGO_SYOKEN_DAT.GAKKI_CD<99" );
                }
                else
                {
                    condBuilder.Append( " AND SOGO_SYOKEN_DAT.GAKKI_CD=99" );
                }

                // The clause still begins with WHERE and goes to _ds.Delete<SOGO_SYOKEN_DAT>
                // whole. The result is what _ds.Delete reports, or false after an exception.
                result = _ds.Delete<SOGO_SYOKEN_DAT>( condBuilder.ToString() );
            }
            catch( Exception e )
            {
                LoggerWrap.Warning( e.Message, e.StackTrace );
            }
            return result;
        }


        /// <summary>
        /// 総合所見を指定したクラスコードと学期コードで削除する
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
                condBuilder.Append( string.Format( "WHERE SOGO_SYOKEN_DAT.CLASS_CD={0}", classCd ) );
                // Removes the rows of every child for one class and one term; passing 99 here
                // removes the yearly rows of the whole class.
                condBuilder.Append( string.Format( " AND SOGO_SYOKEN_DAT.GAKKI_CD={0}", gakkiCd ) );

                result = _ds.Delete<SOGO_SYOKEN_DAT>( condBuilder.ToString() );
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
            // Has no try/catch, so an exception from _ds reaches the caller; call it before
            // ExecuteParametrerOfInsert.
            return _ds.SetPrepareOfInsert<SOGO_SYOKEN_DAT>();
        }

        /// <summary>
        /// 挿入時パラメータ設定
        /// </summary>
        /// <param name="data">データ</param>
        /// <returns></returns>
        public bool ExecuteParametrerOfInsert( SOGO_SYOKEN_DAT data )
        {
            // Inserts one record using the statement that SetPrepareOfInsert set up; exceptions
            // are not caught here either.
            return _ds.ExecuteParametrerOfInsert( data );
        }

    }

    /// <summary>
    /// 総合所見
    /// </summary>
    [DbTableAttr( DbName = "TsuchihyoData" )]
    public class SOGO_SYOKEN_DAT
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
        /// 学期コード
        /// </summary>
        public int GAKKI_CD { get; set; }

        /// <summary>
        /// 内容
        /// </summary>
        public string NAIYO { get; set; }
    }
}
