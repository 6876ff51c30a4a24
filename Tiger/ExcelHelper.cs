/*
 * Writes rows of text into one worksheet of a workbook file through EPPlus. OpenExcelFile loads
 * the package and selects the sheet, AddRow fills cells, and Close saves the package to the file.
 */
using log4net;
using OfficeOpenXml;
using System;
using System.IO;
using System.Linq;

namespace Tiger
{
    public class ExcelHelper : IDisposable
    {
        private readonly static ILog log = LogManager.GetLogger(typeof(ExcelHelper));
        private ExcelPackage _excel;
        private ExcelWorksheet _sheet;

        public void Dispose()
        {
            if (_excel != null)
            {
                _excel.Dispose();
                _excel = null;
            }
        }

        /// <summary>
        /// Fills columns from A rightwards in the given row, storing values that parse as double
        /// under the current culture as numbers; row 3 with {"x","2.5"} sets A3 to "x" and B3 to
        /// 2.5.
        /// </summary>
        public void AddRow(int row, string[] data)
        {
            char c = 'A';
            int i = 0;
            foreach (string elem in data)
            {
                string coord = c + row.ToString();
                double d;
                if (double.TryParse(elem, out d))
                {
                    _sheet.Cells[coord].Value = d;
                }
                else
                {
                    _sheet.Cells[coord].Value = elem;
                }
                c++;
                i++;
            }
        }

        public void Close()
        {
            _excel.Save();
        }

        public void OpenExcelFile(string fileName, string sheet_name, bool append)
        {
            _excel = null;
            FileInfo newFile = new FileInfo(fileName);

            try
            {
                _excel = new ExcelPackage(newFile);
                // Worksheet indexes below are zero-based; when replacing, every sheet is deleted.
                _excel.Compatibility.IsWorksheets1Based = false;
                if (!append)
                {
                    // Deleting from the last index down keeps the indexes still to be visited
                    // unchanged.
                    for (int j = _excel.Workbook.Worksheets.Count - 1; j >= 0; j--)
                        _excel.Workbook.Worksheets.Delete(j);
                }

                if (append || _excel.Workbook.Worksheets.Count == 0)
                    _sheet = _excel.Workbook.Worksheets.Add(sheet_name);

                // Selection is by exact name, creating the sheet if absent, so _sheet ends up set
                // on every path that does not throw.
                _sheet = _excel.Workbook.Worksheets.SingleOrDefault(x => x.Name == sheet_name);
                if (_sheet == null)
                    _sheet = _excel.Workbook.Worksheets.Add(sheet_name);
            }
            catch (Exception ex)
            {
                // Disposing leaves _excel null, so the check below turns any failure into one
                // generic exception.
                log.Debug("Excel open failed: " + ex.Message);
                Dispose();
            }

            if (_excel == null)
                throw new Exception("Unable to open Excel file");
        }
    }
}
