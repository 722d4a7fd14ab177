/*
 * Reads and deletes physical-fitness test records in SPORTS_TEST_DAT through the DbSource stored
 * in _ds, and passes inserts on to it. The finders select by class, by a list of children, or by
 * class plus KYOKA_CD and TEST_OTHER_CD. Each one builds a WHERE clause, gets the SPORTS_TEST_DAT
 * field list from _ds, runs the query and maps the reader into a list. Delete takes a condition
 * written by the caller instead of building one. Query and delete failures are caught, logged
 * through LoggerWrap.Warning and turned into an empty list or false, while the insert pair goes
 * straight through to _ds.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using zaltaZo.Data;
using zaltaZo.Data.Entities;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using zaltaZo.Common.Utils;
using zaltaZo.Common;

namespace zaltaZo.Data.Models
{
    /// <summary>
    /// Every query and delete in this class names the SPORTS_TEST_DAT table, and each instance
    /// works only through the source it was constructed with.
    /// </summary>
    public class SportsTestDatModel : TableModel
    {
        /// <summary>
        /// Stores ds in the inherited _ds without checks. With a null source, the finders and
        /// Delete throw inside their try blocks and return an empty list or false, while the insert
        /// pair throws to the caller.
        /// </summary>
        public SportsTestDatModel( DbSource ds )
        {
            _ds = ds;
        }

        /// <summary>
        /// 体力テスト記録を指定したクラスコードで検索してリストを返す
        /// </summary>
        /// <param name="classCd">クラスコード</param>
        /// <returns></returns>
        public List<SPORTS_TEST_DAT> FindLlstByClassCd( int classCd )
        {
            // This empty list is returned when the source is closed or the query throws.
            var data = new List<SPORTS_TEST_DAT>();
            try
            {
                if( _ds.IsOpen() )
                {
                    StringBuilder condBuilder = new StringBuilder();
                    // For classCd 4 the condition is WHERE SPORTS_TEST_DAT.CLASS_CD=4, which
                    // returns every child's records in that class across all terms.
                    condBuilder.Append( string.Format( "WHERE SPORTS_TEST_DAT.CLASS_CD={0}", classCd ) );

                    var fields = _ds.CreateSqlStatementOfFields<SPORTS_TEST_DAT>();
                    var sql = string.Format( "SELECT {0} FROM SPORTS_TEST_DAT {1}", fields, condBuilder.ToString() );
                    SqlCeDataReader dr = _ds.ExecuteQuery( sql );
                    // An exception from ExecuteQuery or FillData skips this assignment and leaves
                    // the empty list.
                    data = _ds.FillData<SPORTS_TEST_DAT>( dr );
                }
            }
            catch( Exception e )
            {
                LoggerWrap.Warning( e.Message, e.StackTrace );
            }
            return data;
        }

        /// <summary>
        /// 体力テスト記録を指定した児童の児童コードで検索してリストを返す
        /// </summary>
        /// <param name="jidoData">児童データ</param>
        /// <returns></returns>
        public List<SPORTS_TEST_DAT> FindList( List<JidoData> jidoData )
        {
            var data = new List<SPORTS_TEST_DAT>();
            try
            {
                if( _ds.IsOpen() )
                {
                    StringBuilder condBuilder = new StringBuilder();

                    // Joins the children's JIDO_CD values with commas: children 5, 8 and 12 give
                    // 5,8,12, and duplicates pass through as they are. A null jidoData makes
                    // Select throw, and the catch turns that into an empty result; a null element
                    // fails the same way at x.JIDO_CD.
                    string strJidoCd = string.Join( ",", jidoData.Select( x => x.JIDO_CD.ToString() ).ToArray() );
                    // Gives WHERE SPORTS_TEST_DAT.JIDO_CD IN (5,8,12) for the example above. It
                    // filters by child only, with no class condition, so a listed child's records
                    // from any class come back. An empty jidoData leaves the parentheses empty: IN
                    // ().
                    condBuilder.Append( string.Format( "WHERE SPORTS_TEST_DAT.JIDO_CD IN ({0})", strJidoCd ) );

                    var fields = _ds.CreateSqlStatementOfFields<SPORTS_TEST_DAT>();
                    var sql = string.Format( "SELECT {0} FROM SPORTS_TEST_DAT {1}", fields, condBuilder.ToString() );
                    SqlCeDataReader dr = _ds.ExecuteQuery( sql );
                    data = _ds.FillData<SPORTS_TEST_DAT>( dr );
                }
            }
            catch( Exception e )
            {
                LoggerWrap.Warning( e.Message, e.StackTrace );
            }
            return data;
        }

        /// <summary>
        /// 体力テスト記録を指定したクラスコードと教科コードとその他コードで検索してリストを返す
        /// </summary>
        /// <param name="classCd">クラスコード</param>
        /// <param name="kyokaCd">教科コード</param>
        /// <param name="testOtheCd">その他コード</param>
        /// <returns></returns>
        public List<SPORTS_TEST_DAT> FindLlst( int classCd, int kyokaCd, int testOtheCd )
        {
            var data = new List<SPORTS_TEST_DAT>();
            try
            {
                if( _ds.IsOpen() )
                {
                    StringBuilder condBuilder = new StringBuilder();
                    condBuilder.Append( string.Format( "WHERE SPORTS_TEST_DAT.CLASS_CD={0}", classCd ) );
                    condBuilder.Append( string.Format( " AND SPORTS_TEST_DAT.KYOKA_CD={0}", kyokaCd ) );
                    // All three codes must match. For classCd 2, kyokaCd 10 and testOtheCd 1 the
                    // condition is WHERE SPORTS_TEST_DAT.CLASS_CD=2 AND
                    // SPORTS_TEST_DAT.KYOKA_CD=10 AND SPORTS_TEST_DAT.TEST_OTHER_CD=1.
                    condBuilder.Append( string.Format( " AND SPORTS_TEST_DAT.TEST_OTHER_CD={0}", testOtheCd ) );

                    var fields = _ds.CreateSqlStatementOfFields<SPORTS_TEST_DAT>();
                    var sql = string.Format( "SELECT {0} FROM SPORTS_TEST_DAT {1}", fields, condBuilder.ToString() );
                    SqlCeDataReader dr = _ds.ExecuteQuery( sql );
                    // As in the other finders, a throw before this line keeps the empty list as
                    // the result.
                    data = _ds.FillData<SPORTS_TEST_DAT>( dr );
                }
            }
            catch( Exception e )
            {
                LoggerWrap.Warning( e.Message, e.StackTrace );
            }
            return data;
        }

        /// <summary>
        /// 体力テスト記録を指定した条件で削除する
        /// </summary>
        /// <param name="strCond">条件</param>
        /// <returns></returns>
        public bool Delete( string strCond )
        {
            // strCond is passed on unchanged, since ToString on a string returns that same string.
            // Elsewhere in these models _ds.Delete receives text that starts with WHERE, and
            // strCond fills that same slot.
            bool result = false;
            try
            {
                // A null strCond throws NullReferenceException at ToString; the catch below logs
                // it and the method returns false.
                result = _ds.Delete<SPORTS_TEST_DAT>( strCond.ToString() );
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
            // Has no try/catch, so failures inside _ds reach the caller; it is the first step of
            // the insert pair.
            return _ds.SetPrepareOfInsert<SPORTS_TEST_DAT>();
        }

        /// <summary>
        /// 挿入時パラメータ設定
        /// </summary>
        /// <param name="data">データ</param>
        /// <returns></returns>
        public bool ExecuteParametrerOfInsert( SPORTS_TEST_DAT data )
        {
            // Inserts one SPORTS_TEST_DAT record with the statement prepared by
            // SetPrepareOfInsert; exceptions are not caught here.
            return _ds.ExecuteParametrerOfInsert( data );
        }
    }

    /// <summary>
    /// 体力テスト記録
    /// </summary>
    [DbTableAttr( DbName = "ShukeiData" )]
    public class SPORTS_TEST_DAT
    {
        /// <summary>
        /// クラスコード
        /// </summary>
        public int CLASS_CD { get; set; }

        /// <summary>
        /// 学期コード
        /// </summary>
        public int GAKKI_CD { get; set; }

        /// <summary>
        /// 児童コード
        /// </summary>
        public int JIDO_CD { get; set; }

        /// <summary>
        /// 記録1
        /// </summary>
        public string KIROKU_1_1_1 { get; set; }

        /// <summary>
        /// 記録2
        /// </summary>
        public string KIROKU_1_1_2 { get; set; }

        /// <summary>
        ///  記録3
        /// </summary>
        public string KIROKU_1_2_1 { get; set; }

        /// <summary>
        /// 記録4
        /// </summary>
        public string KIROKU_1_2_2 { get; set; }

        /// <summary>
        /// 記録5
        /// </summary>
        public string KIROKU_2_0_1 { get; set; }

        /// <summary>
        /// 記録6
        /// </summary>
        public string KIROKU_3_0_1 { get; set; }

        /// <summary>
        /// 記録7
        /// </summary>
        public string KIROKU_3_0_2 { get; set; }

        /// <summary>
        /// 記録8
        /// </summary>
        public string KIROKU_4_0_1 { get; set; }

        /// <summary>
        /// 記録9
        /// </summary>
        public string KIROKU_4_0_2 { get; set; }

        /// <summary>
        /// 記録10
        /// </summary>
        public string KIROKU_5_0_1 { get; set; }
        
        /// <summary>
        /// 記録11
        /// </summary>
        public string KIROKU_6_0_1 { get; set; }

        /// <summary>
        /// 記録12
        /// </summary>
        public string KIROKU_7_0_1 { get; set; }

        /// <summary>
        /// 記録13
        /// </summary>
        public string KIROKU_7_0_2 { get; set; }

        /// <summary>
        /// 記録14
        /// </summary>
        public string KIROKU_8_0_1 { get; set; }

        /// <summary>
        /// 記録15
        /// </summary>
        public string KIROKU_8_0_2 { get; set; }
        
        /// <summary>
        /// 記録日
        /// </summary>
        public DateTime? KIROKU_DATE { get; set; }
    }
}
