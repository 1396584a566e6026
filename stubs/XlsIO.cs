// Stand-in for Syncfusion.XlsIO, which no registry serves here: BatchDataController's calls,
// handed on to MiniExcel.
using MiniExcelLibs;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Syncfusion.XlsIO
{
    public class ExcelEngine : IDisposable
    {
        private Stream stream;

        public ExcelEngine Excel { get { return this; } }
        public ExcelEngine Workbooks { get { return this; } }
        public ExcelEngine[] Worksheets { get { return new[] { this }; } }
        public ExcelEngine UsedRange { get { return this; } }
        public int LastRow { get { return this.stream.Query().Count(); } }
        public int LastColumn { get { return this.stream.GetColumns().Count; } }

        public ExcelEngine Open(Stream stream)
        {
            this.stream = stream;
            return this;
        }

        public List<T> ExportData<T>(int firstRow, int firstColumn, int lastRow, int lastColumn) where T : class, new()
        {
            // This stub ignores lastColumn and reads every column from the start cell; XlsIO
            // exports only the given range.
            return this.stream.Query<T>(startCell: (char)('A' + firstColumn - 1) + firstRow.ToString()).Take(lastRow - firstRow).ToList();
        }

        public void Dispose() { }
    }
}
