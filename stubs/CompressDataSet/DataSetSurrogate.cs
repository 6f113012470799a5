// 替身：外部库 CompressDataSet 的 DataSetSurrogate 的小型可用替代品（并非原库）。
// 把 DataSet 的表、列（含类型）与行保存为可序列化的数组，ConvertToDataSet 还原。
using System;
using System.Data;

namespace CompressDataSet
{
    [Serializable]
    public class DataSetSurrogate
    {
        private string[] _TableNames;
        private string[][] _ColumnNames;
        private Type[][] _ColumnTypes;
        private object[][][] _Rows;

        /// <summary>
        /// Keeps only table and column names, column types and current row values, so restored rows
        /// come back Added, without relations or constraints, which Microsoft's public
        /// DataSetSurrogate also keeps.
        /// </summary>
        public DataSetSurrogate(DataSet ds)
        {
            int n = ds.Tables.Count;
            _TableNames = new string[n];
            _ColumnNames = new string[n][];
            _ColumnTypes = new Type[n][];
            _Rows = new object[n][][];
            for (int i = 0; i < n; i++)
            {
                DataTable dt = ds.Tables[i];
                _TableNames[i] = dt.TableName;
                _ColumnNames[i] = new string[dt.Columns.Count];
                _ColumnTypes[i] = new Type[dt.Columns.Count];
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    _ColumnNames[i][j] = dt.Columns[j].ColumnName;
                    _ColumnTypes[i][j] = dt.Columns[j].DataType;
                }
                _Rows[i] = new object[dt.Rows.Count][];
                for (int r = 0; r < dt.Rows.Count; r++)
                {
                    _Rows[i][r] = dt.Rows[r].ItemArray;
                }
            }
        }

        public DataSet ConvertToDataSet()
        {
            DataSet ds = new DataSet();
            for (int i = 0; i < _TableNames.Length; i++)
            {
                DataTable dt = ds.Tables.Add(_TableNames[i]);
                for (int j = 0; j < _ColumnNames[i].Length; j++)
                {
                    dt.Columns.Add(_ColumnNames[i][j], _ColumnTypes[i][j]);
                }
                foreach (object[] row in _Rows[i])
                {
                    dt.Rows.Add(row);
                }
            }
            return ds;
        }
    }
}
