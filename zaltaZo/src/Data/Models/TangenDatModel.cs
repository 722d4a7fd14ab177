/*
 * Reads, deletes, inserts and updates unit rows in TANGEN_DAT through the DbSource in _ds. The
 * finders share one shape: build a WHERE clause from codes, fetch the TANGEN_DAT field list from
 * _ds, run the SELECT and map the reader into a list. They return an empty list when the source is
 * closed or an exception is caught and logged. Writes take two steps: a SetPrepareOf... method
 * prepares a statement with @ parameters on _ds, and an ExecuteParametrerOf... method then runs it
 * for one TANGEN_DAT record. The CSV-import path prepares both an update and an insert, so
 * ExecuteParametrerOfUpdateOrInsert can try the update and fall back to the insert.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using zaltaZo.Data;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Enums;

namespace zaltaZo.Data.Models
{
    /// <summary>
    /// The SetPrepareOf... methods return only a bool and keep nothing in this class, so whatever
    /// they prepare is held on the _ds side, shared with anything else that uses the same source.
    /// </summary>
    public class TangenDatModel : TableModel
    {
        /// <summary>
        /// Stores ds in the inherited _ds with no check; construction runs no query.
        /// </summary>
        public TangenDatModel( DbSource ds )
        {
            _ds = ds;
        }

        /// <summary>
        /// 単元データを指定したクラスコード一覧と教科コードで検索してリストを返す
        /// </summary>
        /// <param name="classCdList">クラスコード一覧</param>
        /// <param name="kyokaCd">教科コード</param>
        /// <returns></returns>
        public List<TANGEN_DAT> FindLlstByClassCdListAndKyokaCd( int[] classCdList, int kyokaCd )
        {
            // The result is an empty list for a closed source, an empty classCdList or a caught
            // exception. A null array throws at Length inside the try and ends the same way.
            var data = new List<TANGEN_DAT>();
            try
            {
                if( _ds.IsOpen() )
                {
                    // An empty array would leave IN () in the clause, so this guard skips the
                    // query and returns the empty list instead.
                    if( classCdList.Length > 0 )
                    {
                        StringBuilder condBuilder = new StringBuilder();

                        // Classes 1, 2 and 3 with kyokaCd 5 give WHERE TANGEN_DAT.CLASS_CD IN
                        // (1,2,3) AND TANGEN_DAT.KYOKA_CD=5, which covers all terms and
                        // TEST_OTHER_CD values.
                        string strClassCdList = string.Join( ",", classCdList.Select( x => x.ToString() ).ToArray() );

                        condBuilder.Append( string.Format( "WHERE TANGEN_DAT.CLASS_CD IN ({0})", strClassCdList ) );
                        condBuilder.Append( string.Format( " AND TANGEN_DAT.KYOKA_CD={0}", kyokaCd ) );

                        var fields = _ds.CreateSqlStatementOfFields<TANGEN_DAT>();
                        var sql = string.Format( "SELECT {0} FROM TANGEN_DAT {1}", fields, condBuilder.ToString() );
                        SqlCeDataReader dr = _ds.ExecuteQuery( sql );
                        data = _ds.FillData<TANGEN_DAT>( dr );
                    }
                    else
                    {
                        // This early return sits inside the try and returns the same empty list as
                        // the final return, so it only skips the remaining work.
                        return data;
                    }
                }
            }
            catch( Exception e )
            {
                LoggerWrap.Warning( e.Message, e.StackTrace );
            }
            return data;
        }
        /// <summary>
        /// 単元データを指定したクラスコードで検索してリストを返す
        /// </summary>
        /// <param name="classCd">クラスコード</param>
        /// <returns></returns>
        public List<TANGEN_DAT> FindLlstByClassCd( int classCd )
        {
            var data = new List<TANGEN_DAT>();
            try
            {
                if( _ds.IsOpen() )
                {
                    StringBuilder condBuilder = new StringBuilder();
                    // Matches every unit row of one class, whatever its term, subject or
                    // TEST_OTHER_CD.
                    condBuilder.Append( string.Format( "WHERE TANGEN_DAT.CLASS_CD={0}", classCd ) );

                    var fields = _ds.CreateSqlStatementOfFields<TANGEN_DAT>();
                    var sql = string.Format( "SELECT {0} FROM TANGEN_DAT {1}", fields, condBuilder.ToString() );
                    SqlCeDataReader dr = _ds.ExecuteQuery( sql );
                    data = _ds.FillData<TANGEN_DAT>( dr );
                }
            }
            catch( Exception e )
            {
                LoggerWrap.Warning( e.Message, e.StackTrace );
            }
            return data;
        }

        /// <summary>
        /// 単元データを指定した学年コードで検索してリストを返す
        /// </summary>
        /// <param name="gakunenCd">学年コード</param>
        /// <returns></returns>
        public List<TANGEN_DAT> FindLlstByGakunenCd( int gakunenCd )
        {
            var data = new List<TANGEN_DAT>();
            try
            {
                if( _ds.IsOpen() )
                {
                    StringBuilder condBuilder = new StringBuilder();
                    // Filters on grade only, so rows from every class of that grade come back.
                    condBuilder.Append( string.Format( "WHERE TANGEN_DAT.GAKUNEN_CD={0}", gakunenCd ) );

                    var fields = _ds.CreateSqlStatementOfFields<TANGEN_DAT>();
                    var sql = string.Format( "SELECT {0} FROM TANGEN_DAT {1}", fields, condBuilder.ToString() );
                    SqlCeDataReader dr = _ds.ExecuteQuery( sql );
                    data = _ds.FillData<TANGEN_DAT>( dr );
                }
            }
            catch( Exception e )
            {
                LoggerWrap.Warning( e.Message, e.StackTrace );
            }
            return data;
        }

        /// <summary>
        /// 単元データを指定したクラスコードと学期コードと教科コードとその他コードで検索してリストを返す
        /// </summary>
        /// <param name="classCd">クラスコード</param>
        /// <param name="gakkiCd">学期コード</param>
        /// <param name="kyokaCd">教科コード</param>
        /// <param name="testOtherCd">試験その他コード</param>
        /// <returns></returns>
        public List<TANGEN_DAT> FindLlstByClassCdAndGakkiCdAndKyokaCdAndTestOtherCd( int classCd, int gakkiCd, int kyokaCd, int testOtherCd )
        {
            var data = new List<TANGEN_DAT>();
            try
            {
                if( _ds.IsOpen() )
                {
                    StringBuilder condBuilder = new StringBuilder();
                    condBuilder.Append( string.Format( "WHERE TANGEN_DAT.CLASS_CD={0}", classCd ) );

                    // When gakkiCd is GAKKI_TYPE.NENKAN, the term condition is left out and rows
                    // from all terms match. Any other value limits the result to that term; for
                    // classCd 2, a term code of 1, kyokaCd 4 and testOtherCd 0 the clause is WHERE
                    // TANGEN_DAT.CLASS_CD=2 AND TANGEN_DAT.GAKKI_CD=1 AND TANGEN_DAT.KYOKA_CD=4
                    // AND TANGEN_DAT.TEST_OTHER_CD=0.
                    if( gakkiCd != (int)GAKKI_TYPE.NENKAN )
                    {
                        condBuilder.Append( string.Format( " AND TANGEN_DAT.GAKKI_CD={0}", gakkiCd ) );
                    }

                    // The class condition carries WHERE and always comes first, so each later
                    // piece can start with " AND" whether or not the term condition was added.
                    condBuilder.Append( string.Format( " AND TANGEN_DAT.KYOKA_CD={0}", kyokaCd ) );
                    condBuilder.Append( string.Format( " AND TANGEN_DAT.TEST_OTHER_CD={0}", testOtherCd ) );

                    var fields = _ds.CreateSqlStatementOfFields<TANGEN_DAT>();
                    var sql = string.Format( "SELECT {0} FROM TANGEN_DAT {1}", fields, condBuilder.ToString() );
                    SqlCeDataReader dr = _ds.ExecuteQuery( sql );
                    data = _ds.FillData<TANGEN_DAT>( dr );
                }
            }
            catch( Exception e )
            {
                LoggerWrap.Warning( e.Message, e.StackTrace );
            }
            return data;
        }

        /// <summary>
        /// 単元データを指定したクラスコードとその他コードで検索してリストを返す
        /// </summary>
        /// <param name="classCd">クラスコード</param>
        /// <param name="testOtheCd">その他コード</param>
        /// <returns></returns>
        public List<TANGEN_DAT> FindLlst( int classCd, int testOtheCd )
        {
            var data = new List<TANGEN_DAT>();
            try
            {
                if( _ds.IsOpen() )
                {
                    StringBuilder condBuilder = new StringBuilder();
                    condBuilder.Append( string.Format( "WHERE TANGEN_DAT.CLASS_CD={0}", classCd ) );
                    // No term or subject filter: this returns all terms and subjects of the class
                    // that have this TEST_OTHER_CD.
                    condBuilder.Append( string.Format( " AND TANGEN_DAT.TEST_OTHER_CD={0}", testOtheCd ) );

                    var fields = _ds.CreateSqlStatementOfFields<TANGEN_DAT>();
                    var sql = string.Format( "SELECT {0} FROM TANGEN_DAT {1}", fields, condBuilder.ToString() );
                    SqlCeDataReader dr = _ds.ExecuteQuery( sql );
                    data = _ds.FillData<TANGEN_DAT>( dr );
                }
            }
            catch( Exception e )
            {
                LoggerWrap.Warning( e.Message, e.StackTrace );
            }
            return data;
        }

        /// <summary>
        /// 単元データを指定したクラスコードと教科コードとその他コードで検索してリストを返す
        /// </summary>
        /// <param name="classCd">クラスコード</param>
        /// <param name="kyokaCd">教科コード</param>
        /// <param name="testOtheCd">試験その他コード</param>
        /// <returns></returns>
        public List<TANGEN_DAT> FindLlst( int classCd, int kyokaCd, int testOtheCd )
        {
            var data = new List<TANGEN_DAT>();
            try
            {
                if( _ds.IsOpen() )
                {
                    StringBuilder condBuilder = new StringBuilder();
                    condBuilder.Append( string.Format( "WHERE TANGEN_DAT.CLASS_CD={0}", classCd ) );
                    condBuilder.Append( string.Format( " AND TANGEN_DAT.KYOKA_CD={0}", kyokaCd ) );
                    // Class, subject and TEST_OTHER_CD must all match, and the term is not
                    // filtered.
                    condBuilder.Append( string.Format( " AND TANGEN_DAT.TEST_OTHER_CD={0}", testOtheCd ) );

                    var fields = _ds.CreateSqlStatementOfFields<TANGEN_DAT>();
                    var sql = string.Format( "SELECT {0} FROM TANGEN_DAT {1}", fields, condBuilder.ToString() );
                    SqlCeDataReader dr = _ds.ExecuteQuery( sql );
                    data = _ds.FillData<TANGEN_DAT>( dr );
                }
            }
            catch( Exception e )
            {
                LoggerWrap.Warning( e.Message, e.StackTrace );
            }
            return data;
        }

        /// <summary>
        /// 単元データを指定したクラスコードと学期コードと教科コードとその他コードで検索してリストを返す
        /// </summary>
        /// <param name="classCd">クラスコード</param>
        /// <param name="gakkiCd">学期コード</param>
        /// <param name="kyokaCd">教科コード</param>
        /// <param name="testOtheCd">試験その他コード</param>
        /// <returns></returns>
        public List<TANGEN_DAT> FindLlst( int classCd, int gakkiCd, int kyokaCd, int testOtheCd )
        {
            var data = new List<TANGEN_DAT>();
            try
            {
                if( _ds.IsOpen() )
                {
                    StringBuilder condBuilder = new StringBuilder();
                    condBuilder.Append( string.Format( "WHERE TANGEN_DAT.CLASS_CD={0}", classCd ) );
                    // Unlike FindLlstByClassCdAndGakkiCdAndKyokaCdAndTestOtherCd, this overload
                    // always filters on gakkiCd. Passing GAKKI_TYPE.NENKAN here matches only rows
                    // stored with that exact code.
                    condBuilder.Append( string.Format( " AND TANGEN_DAT.GAKKI_CD={0}", gakkiCd ) );
                    condBuilder.Append( string.Format( " AND TANGEN_DAT.KYOKA_CD={0}", kyokaCd ) );
                    condBuilder.Append( string.Format( " AND TANGEN_DAT.TEST_OTHER_CD={0}", testOtheCd ) );

                    var fields = _ds.CreateSqlStatementOfFields<TANGEN_DAT>();
                    var sql = string.Format( "SELECT {0} FROM TANGEN_DAT {1}", fields, condBuilder.ToString() );
                    SqlCeDataReader dr = _ds.ExecuteQuery( sql );
                    data = _ds.FillData<TANGEN_DAT>( dr );
                }
            }
            catch( Exception e )
            {
                LoggerWrap.Warning( e.Message, e.StackTrace );
            }
            return data;
        }

        // Full Query でレコードを更新
        public bool UpdateFullQuery( string statement )
        {
            // Sends the caller's complete statement to _ds.UpdateFullQuery and adds no condition
            // of its own. There is no try/catch, so exceptions reach the caller.
            return _ds.UpdateFullQuery(statement);
        }

        /// <summary>
        /// 単元データを指定した条件で削除する
        /// </summary>
        /// <param name="strCond">条件</param>
        /// <returns></returns>
        public bool Delete( string strCond )
        {
            // strCond takes the place of the hand-built clauses, which begin with WHERE.
            bool result = false;
            try
            {
                // A null strCond throws at ToString; the catch below logs it and false is
                // returned.
                result = _ds.Delete<TANGEN_DAT>( strCond.ToString() );
            }
            catch( Exception e )
            {
                LoggerWrap.Warning( e.Message, e.StackTrace );
            }
            return result;
        }

        /// <summary>
        /// 単元データを指定したクラスコードと教科コードと学期コードとその他コードで削除する
        /// </summary>
        /// <param name="classCd">クラスコード</param>
        /// <param name="kyokaCd">教科コード</param>
        /// <param name="gakkiCd">学期コード</param>
        /// <param name="testOtherCd">試験その他コード</param>
        /// <returns></returns>
        public bool Delete( int classCd, int kyokaCd, int gakkiCd, int testOtherCd )
        {
            bool result = false;
            try
            {
                StringBuilder condBuilder = new StringBuilder();
                condBuilder.Append( string.Format( "WHERE TANGEN_DAT.CLASS_CD={0}", classCd ) );
                condBuilder.Append( string.Format( " AND TANGEN_DAT.KYOKA_CD={0}", kyokaCd ) );

                // Follows the same NENKAN rule as the matching finder: NENKAN drops the term
                // condition and deletes the unit rows of every term for this class, subject and
                // TEST_OTHER_CD.
                if( gakkiCd != (int)GAKKI_TYPE.NENKAN )
                {
                    condBuilder.Append( string.Format( " AND TANGEN_DAT.GAKKI_CD={0}", gakkiCd ) );
                }

                // Each piece brings its own leading space and AND, so the clause stays well formed
                // with or without the optional term condition.
                condBuilder.Append( string.Format( " AND TANGEN_DAT.TEST_OTHER_CD={0}", testOtherCd ) );

                // Runs without an IsOpen check; a failure is logged and turns into false.
                result = _ds.Delete<TANGEN_DAT>( condBuilder.ToString() );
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
            // Prepares the plain insert; no try/catch, so exceptions from _ds reach the caller.
            return _ds.SetPrepareOfInsert<TANGEN_DAT>();
        }


        /// <summary>
        /// 挿入時パラメータ設定
        /// </summary>
        /// <param name="data">データ</param>
        /// <returns></returns>
        public bool ExecuteParametrerOfInsert( TANGEN_DAT data )
        {
            // Inserts one TANGEN_DAT record with the statement prepared by a SetPrepareOf...
            // insert call.
            return _ds.ExecuteParametrerOfInsert( data );
        }

        /// <summary>
        /// CSVインポート用の更新・挿入準備
        /// </summary>
        /// <returns></returns>
        public bool SetPrepareOfUpdateOrInsertByImportCsv()
        {
            // Builds the key an import record is matched on: class, unit, term and subject must
            // all be equal. The @ names are parameter placeholders, not values written into the
            // text.
            StringBuilder condBuilder = new StringBuilder();
            condBuilder.Append( "WHERE TANGEN_DAT.CLASS_CD=@CLASS_CD" );
            condBuilder.Append( " AND TANGEN_DAT.TANGEN_CD=@TANGEN_CD" );
            condBuilder.Append( " AND TANGEN_DAT.GAKKI_CD=@GAKKI_CD" );
            condBuilder.Append( " AND TANGEN_DAT.KYOKA_CD=@KYOKA_CD" );

            // Uses the one-argument SetPrepareOfUpdate overload, which gets no field list, unlike
            // the weight and tally updates below. It stops at the first failure, so after a false
            // here the insert is not prepared.
            if( !_ds.SetPrepareOfUpdate<TANGEN_DAT>( condBuilder.ToString() ) )
            {
                return false;
            }
            // Both statements must be ready, because ExecuteParametrerOfUpdateOrInsert may need
            // either one for a record.
            if( !_ds.SetPrepareOfInsert<TANGEN_DAT>() )
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 重み更新用の準備
        /// </summary>
        /// <returns></returns>
        public bool SetPrepareOfUpdateByOmomi()
        {
            // Prepares an update of OMOMI alone, matched on CLASS_CD and TANGEN_CD only. With no
            // GAKKI_CD or KYOKA_CD in the condition, every row sharing that class and unit gets
            // the new weight.
            StringBuilder condBuilder = new StringBuilder();
            StringBuilder fieldBuilder = new StringBuilder();
            condBuilder.Append( "WHERE TANGEN_DAT.CLASS_CD=@CLASS_CD" );
            condBuilder.Append( " AND TANGEN_DAT.TANGEN_CD=@TANGEN_CD" );
            fieldBuilder.Append( "TANGEN_DAT.OMOMI=@OMOMI" );

            // The two-argument overload takes the SET fields first and the WHERE clause second.
            if( !_ds.SetPrepareOfUpdate<TANGEN_DAT>( fieldBuilder.ToString(), condBuilder.ToString() ) )
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 集計対象更新用の準備
        /// </summary>
        /// <returns></returns>
        public bool SetPrepareOfUpdateBySyukei()
        {
            StringBuilder condBuilder = new StringBuilder();
            StringBuilder fieldBuilder = new StringBuilder();
            condBuilder.Append( "WHERE TANGEN_DAT.CLASS_CD=@CLASS_CD" );
            condBuilder.Append( " AND TANGEN_DAT.TANGEN_CD=@TANGEN_CD" );
            // Same shape as the weight update, but it sets IS_SYUKEI, again on every row with the
            // given CLASS_CD and TANGEN_CD.
            fieldBuilder.Append( "TANGEN_DAT.IS_SYUKEI=@IS_SYUKEI" );

            if( !_ds.SetPrepareOfUpdate<TANGEN_DAT>( fieldBuilder.ToString(), condBuilder.ToString() ) )
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs, for one record, the update prepared earlier by one of the SetPrepareOf... update
        /// methods; exceptions are not caught here.
        /// </summary>
        public bool ExecuteParametrerOfUpdate( TANGEN_DAT data )
        {
            return _ds.ExecuteParametrerOfUpdate( data );
        }

        /// <summary>
        /// Needs SetPrepareOfUpdateOrInsertByImportCsv to have prepared both statements first.
        /// </summary>
        public bool ExecuteParametrerOfUpdateOrInsert( TANGEN_DAT data )
        {
            // Any false from the update, whatever its cause, leads to an insert of the same
            // record, and the insert's result is returned. A successful update returns true
            // without inserting.
            if( !_ds.ExecuteParametrerOfUpdate( data ) )
            {
                return _ds.ExecuteParametrerOfInsert( data );
            }
            return true;
        }
    }
}
