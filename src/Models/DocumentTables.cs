using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    /// <summary>Where a document of lines is stored: its tables, key, number and series columns, and the line-table columns it keeps.</summary>
    internal class DocumentTables
    {
        public string Main, Sub, MainId, No, Series, InputNo, InputSeries, BillType, Result, MovedWhen = "1 = 1";
        /// <summary>Text fields of the lines' table stored as 0 when empty.</summary>
        public string[] Zero = new string[0];
        /// <summary>Columns written: "Column" takes @Column, "Column=Param" takes @Param.</summary>
        public string[] MainCols, SubCols;
    }
}
