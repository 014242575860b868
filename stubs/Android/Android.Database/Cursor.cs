// Stands in for android.database.Cursor and MatrixCursor: rows of values in named columns.
using System;
using System.Collections.Generic;
using System.Globalization;
using Android.Runtime;

namespace Android.Database
{
    public interface ICursor : IJavaObject, IDisposable
    {
        int Count { get; }
        int Position { get; }
        bool MoveToFirst();
        bool MoveToPosition(int position);
        int GetColumnIndex(string columnName);
        string GetString(int columnIndex);
        double GetDouble(int columnIndex);
        void Close();
    }

    public class MatrixCursor : Java.Lang.Object, ICursor
    {
        readonly string[] columns;
        readonly List<Java.Lang.Object[]> rows = new List<Java.Lang.Object[]>();

        public MatrixCursor(string[] columnNames) { columns = columnNames; }

        public int Count => rows.Count;
        public int Position { get; private set; } = -1;

        public void AddRow(Java.Lang.Object[] columnValues) => rows.Add(columnValues);

        public bool MoveToFirst() => MoveToPosition(0);

        public bool MoveToPosition(int position)
        {
            Position = Math.Max(-1, Math.Min(position, rows.Count));
            return position >= 0 && position < rows.Count;
        }

        public int GetColumnIndex(string columnName) => Array.IndexOf(columns, columnName);
        public string GetString(int columnIndex) => rows[Position][columnIndex]?.ToString();
        /// <summary>
        /// A null cell throws here, since double.Parse gets null; Android's MatrixCursor returns 0
        /// for it.
        /// </summary>
        public double GetDouble(int columnIndex) => double.Parse(GetString(columnIndex), CultureInfo.InvariantCulture);
        public void Close() { }
    }
}
