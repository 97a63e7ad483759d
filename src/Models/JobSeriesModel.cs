/*
 * Reads job series from Mst_JobSeries, passing the model to SqlHelper.Fill to supply the @id,
 * @JobType and @DeptId filters; a zero id or department, or an empty job type, drops that filter.
 */
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public class JobSeriesModel
    {
        public int id { get; set; }
        public string JobDescription { get; set; }
        public string JobType { get; set; }
        public string Prefix { get; set; }
        public string Terms { get; set; }
        public string StartingNo { get; set; }
        public string CurrentNo { get; set; }
        public int DeptId { get; set; }

        /// <summary>Live job series, narrowed by id, job type and department when they are set.</summary>
        public DataSet JobSeriesGetandGets(JobSeriesModel model, string dbName)
        {
            // A null model is replaced by a new one, whose 0 ids and null JobType turn every
            // filter off, so all live (DelFlag 1) series return.
            return SqlHelper.Fill(dbName,
                @"SELECT id, JobDescription, JobType, Prefix, Terms, StartingNo, CurrentNo, DeptId FROM Mst_JobSeries
                  WHERE DelFlag = 1 AND (@id = 0 OR id = @id) AND (IFNULL(@JobType, '') = '' OR JobType = @JobType)
                    AND (@DeptId = 0 OR DeptId = @DeptId) ORDER BY id",
                model ?? new JobSeriesModel());
        }
    }
}
