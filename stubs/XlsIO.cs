// Stand-in for Syncfusion.XlsIO, which no registry serves here: the calls of BatchDataController,
// handed on to MiniExcel, which reads the first sheet and matches its header to the properties.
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

        public ExcelEngine Excel => this;
        public ExcelEngine Workbooks => this;
        public ExcelEngine[] Worksheets => new[] { this };
        public ExcelEngine UsedRange => this;
        public int LastRow => stream.Query().Count();
        public int LastColumn => stream.GetColumns().Count;

        public ExcelEngine Open(Stream stream)
        {
            this.stream = stream;
            return this;
        }

        public List<T> ExportData<T>(int firstRow, int firstColumn, int lastRow, int lastColumn) where T : class, new()
        {
            string firstCell = (char)('A' + firstColumn - 1) + firstRow.ToString();
            return stream.Query<T>(startCell: firstCell).Take(lastRow - firstRow).ToList();
        }

        public void Dispose() { }
    }
}
