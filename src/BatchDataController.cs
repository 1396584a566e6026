/*
 * Reads the first worksheet of an uploaded Excel workbook into Orders objects kept in session
 * state, then returns that data one page at a time as JSON along with the total row count. Import
 * must run before DataSource in the same session. Until it does, DataSource returns an empty page
 * with count 0.
 */
using Syncfusion.XlsIO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace ExcelImport.Controllers
{
    public class BatchDataController : Controller
    {
        public ActionResult Import(HttpPostedFileBase file)
        {
            using (ExcelEngine excelEngine = new ExcelEngine())
            {
                var worksheet = excelEngine.Excel.Workbooks.Open(file.InputStream).Worksheets[0];
                // The export starts at the top-left cell and ends at the used range's last row and
                // column, so the whole used area is read.
                Session["Orders"] = worksheet.ExportData<Orders>(1, 1, worksheet.UsedRange.LastRow, worksheet.UsedRange.LastColumn);
            }
            return new EmptyResult();
        }

        public ActionResult DataSource(int skip, int take)
        {
            List<Orders> orders = Session["Orders"] as List<Orders> ?? new List<Orders>();
            // For example, with 25 stored orders, skip 10 and take 5 return orders 11 to 15 with
            // count 25. The count is always the full total, not the page size.
            return Json(new BatchDataResult { result = orders.Skip(skip).Take(take), count = orders.Count });
        }
    }

    /// <summary>
    /// Holds one worksheet row, with one property per exported column.
    /// </summary>
    public class Orders
    {

        private int OrderIDValue;
        public int OrderID
        {
            get { return this.OrderIDValue; }
            set { this.OrderIDValue = value; }
        }

        private int EmployeeIDValue;
        public int EmployeeID
        {
            get { return this.EmployeeIDValue; }
            set { this.EmployeeIDValue = value; }
        }

        private string CustomerIDValue;
        public string CustomerID
        {
            get { return this.CustomerIDValue; }
            set { this.CustomerIDValue = value; }
        }

        private DateTime OrderDateValue;
        public DateTime OrderDate
        {
            get { return this.OrderDateValue; }
            set { this.OrderDateValue = value; }
        }

        private string ShipCityValue;
        public string ShipCity
        {
            get { return this.ShipCityValue; }
            set { this.ShipCityValue = value; }
        }

        private decimal FreightValue;
        public decimal Freight
        {
            get { return this.FreightValue; }
            set { this.FreightValue = value; }
        }
    }

    /// <summary>
    /// The JSON keys come from these lowercase property names, result and count.
    /// </summary>
    public class BatchDataResult
    {

        private IEnumerable resultValue;
        public IEnumerable result
        {
            get { return this.resultValue; }
            set { this.resultValue = value; }
        }

        private int countValue;
        public int count
        {
            get { return this.countValue; }
            set { this.countValue = value; }
        }
    }
}
