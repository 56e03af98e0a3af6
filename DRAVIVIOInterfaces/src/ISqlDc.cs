/*
 * Data access contract covering raw selects, stored procedures, shaped multi-table reads, paged
 * reads and reads by id. The transaction methods take no arguments, so an open transaction is
 * state held by the implementing instance between calls. Most select methods fill a
 * caller-supplied DataSet passed by ref, placing rows under the given result table name or names.
 */
using System.Collections.Generic;
using System.Data;

namespace DRAVIVIO.Interfaces
{
    public interface ISqlDc
    {
        void ExecuteSelect(ref DataSet ds, string command, string resultTable);
        int ExecuteSp(string procedureName, Dictionary<string, object> parms);
        int ExecuteSp(string procedureName);
        void ExecuteSelectSp(ref DataSet ds, string procedureName, string resultTable, Dictionary<string, object> parms);
        void ExecuteSelectSp(ref DataSet ds, string procedureName, string resultTable);
        /// <summary>
        /// This overload has no DataSet, so its results come back only through the outparms
        /// dictionary.
        /// </summary>
        void ExecuteSelectSp(string procedureName, Dictionary<string, object> parms, Dictionary<string, object> outparms);
        double CurrentSizeMb();
        /// <summary>
        /// SortDataTable and SubView work on tables already in memory rather than issuing a query.
        /// </summary>
        DataTable SortDataTable(DataTable tableToSort, string orderByClause);
        DataTable SubView(DataTable parentTable, string filter, string sort);

        void BeginTransaction();
        void Commit();
        void Rollback();

        void ExecuteSelectShape(ref DataSet ds, string procedureName, List<string> resultTables, Dictionary<string, object> parms);
        void ExecuteSelectShape(ref DataSet ds, string procedureName, List<string> resultTables);
        DravivioPageRead<T> ReadPage<T>(string procedureName, Dictionary<string, object> parms, DravivioPagingInfo info);
        /// <summary>
        /// Returns object despite the type parameter T, so callers must cast the result.
        /// </summary>
        object ReadById<T>(string procedureName, string identityColumn, int value);
    }
}
