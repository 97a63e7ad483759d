using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public partial class ProjectJobModel
    {
        /// <summary>Called by SalesInvoiceController.3.cs.</summary>
        public DataSet JobSearchSales(ProjectJobModel model, string dbName)
        {
            throw new NotImplementedException();
        }
    }
}
