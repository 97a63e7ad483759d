/*
 * Drives MasterController actions against the test database and reads back the JSON they return.
 * It covers areas, area groups, drivers, chat groups, login history, business types, reminders
 * with the pending dashboard, and project jobs. Each test saves rows through the controller or
 * seeds them with Sql. It then checks lists, filters, updates, and rows removed by setting DelFlag
 * to "0".
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using RENRALIN.Controllers;
using RENRALIN.Models;
using Xunit;

namespace RENRALIN.Tests
{
    public class MasterAreasTests : TestBase
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so every test gets its own
        /// controller.
        /// </summary>
        readonly MasterController master = new MasterController();

        /// <summary>
        /// Data pulls a list of T out of a JSON result. By default it reads the property named key,
        /// which is "data". When key is null it reads the result's whole Data object, for actions
        /// that return a bare list.
        /// </summary>
        static List<T> Data<T>(ActionResult result, string key = "data")
        {
            return ((IEnumerable<T>)(key == null ? ((JsonResult)result).Data : Json(result, key))).ToList();
        }

        [Fact]
        public void AreaGroupsAndAreasAreSavedUpdatedFilteredAndDeleted()
        {
            // Saving a new group answers Saved along with the new AreaGrpId, which links the area
            // below.
            var group = Data<AreaMaster>(master.AreaGroupInsertandUpdate(new AreaMaster { AreaCode = "N", AreaName = "North" })).Single();
            Assert.Equal("Saved", group.Status);
            master.AreaGroupInsertandUpdate(new AreaMaster { AreaCode = "S", AreaName = "South" });
            var area = Data<AreaMaster>(master.AreaInsertandUpdate(new AreaMaster { AreaCode = "D1", AreaName = "Deira", AreaGrpId = group.AreaGrpId, DefaultArea = 1 })).Single();
            // Bur Dubai has no group, so the group filter below must leave it out.
            master.AreaInsertandUpdate(new AreaMaster { AreaCode = "B1", AreaName = "Bur Dubai" });

            // Saving with an existing AreaId answers Updated and keeps the same id.
            var updated = Data<AreaMaster>(master.AreaInsertandUpdate(new AreaMaster { AreaId = area.AreaId, AreaCode = "D1", AreaName = "Deira City", AreaGrpId = group.AreaGrpId, DefaultArea = 1 })).Single();
            Assert.Equal("Updated", updated.Status);
            Assert.Equal(area.AreaId, updated.AreaId);

            Assert.Equal(2, Data<AreaMaster>(master.AreaGroupGetandGets(new AreaMaster())).Count);
            Assert.Equal(2, Data<AreaMaster>(master.AreaGetandGets(new AreaMaster())).Count);
            // Filtering by group leaves only Deira under its new name, with the group's name and
            // DefaultArea 1.
            var inGroup = Data<AreaMaster>(master.AreaGetandGets(new AreaMaster { AreaGrpId = group.AreaGrpId })).Single();
            Assert.Equal(new object[] { "Deira City", "North", 1 }, new object[] { inGroup.AreaName, inGroup.GroupName, inGroup.DefaultArea });

            // Saving with DelFlag "0" takes the area out of the live list, so only Bur Dubai
            // remains.
            master.AreaInsertandUpdate(new AreaMaster { AreaId = area.AreaId, AreaName = "Deira City", DelFlag = "0" });
            Assert.Equal("Bur Dubai", Data<AreaMaster>(master.AreaGetandGets(new AreaMaster())).Single().AreaName);
        }

        [Fact]
        public void DriversAreSavedUpdatedAndFiltered()
        {
            // Driver rows travel in AreaMaster as well. The save answers the new DriverId, which
            // the update below uses.
            var saved = Data<AreaMaster>(master.DriverMasterInsertandUpdate(new AreaMaster { DriverName = "Ali", PhoneNumber = "050", LicenceNumber = "L1" })).Single();
            master.DriverMasterInsertandUpdate(new AreaMaster { DriverName = "Omar" });
            // Saving again with DriverId changes the name, address and phone without adding a
            // third driver.
            master.DriverMasterInsertandUpdate(new AreaMaster { DriverId = saved.DriverId, DriverName = "Ali K", Address = "Deira", PhoneNumber = "055", LicenceNumber = "L1" });

            Assert.Equal(2, Data<AreaMaster>(master.DrivereGetsandGets(new AreaMaster())).Count);
            var one = Data<AreaMaster>(master.DrivereGetsandGets(new AreaMaster { DriverId = saved.DriverId })).Single();
            Assert.Equal("Ali K|Deira|055|L1", string.Join("|", one.DriverName, one.Address, one.PhoneNumber, one.LicenceNumber));
        }

        [Fact]
        public void ChatGroupsJoinTheUsersChatList()
        {
            // User 1 must already exist as Administrator with the role Admin, as the expected list
            // below shows.
            Sql("INSERT INTO Mst_Users (UserId, UserName, Name, UserRole) VALUES (2, 'sara', 'Sara', 'Sales')");
            // One call saves a whole list of memberships: Team for users 1 and 2, and Sales for
            // user 2. It answers a single Saved status.
            var status = Data<AreaMaster>(master.CharGroupCreation(new List<AreaMaster> {
                new AreaMaster { UserId = "1", GroupName = "Team", DelFlag = "1" }, new AreaMaster { UserId = "2", GroupName = "Team", DelFlag = "1" },
                new AreaMaster { UserId = "2", GroupName = "Sales", DelFlag = "1" } })).Single();
            Assert.Equal("Saved", status.Status);

            var all = Data<UsersModel>(master.UsersGetandGetschat(new UsersModel()));
            // Users come first, then each group once, in name order. A group's status 'Group'
            // arrives in UserRole.
            Assert.Equal(new[] { "Administrator:Admin", "Sara:Sales", "Sales:Group", "Team:Group" }, all.Select(u => u.Name + ":" + u.UserRole));
            // Group rows carry UserId 0. User 1 belongs only to Team.
            Assert.Equal(new[] { "Team" }, Data<UsersModel>(master.UsersGetandGetschat(new UsersModel { UserId = 1 })).Where(u => u.UserId == 0).Select(u => u.Name));

            // Sending DelFlag "0" removes user 1 from Team, so no group rows remain for that user.
            master.CharGroupCreation(new List<AreaMaster> { new AreaMaster { UserId = "1", GroupName = "Team", DelFlag = "0" } });
            Assert.DoesNotContain(Data<UsersModel>(master.UsersGetandGetschat(new UsersModel { UserId = 1 })), u => u.UserId == 0);
            // A null list saves nothing. The call answers an empty data list and a status of
            // false.
            Assert.Empty(Data<AreaMaster>(master.CharGroupCreation(null)));
            Assert.Equal(false, Json(master.CharGroupCreation(null), "status"));
        }

        [Fact]
        public void LoginHistoryListsSessionsAndDetailsSumADay()
        {
            // User 2 has three sessions, one still open. User 1's single session is there to be
            // dropped by the UserId filter.
            Sql(@"INSERT INTO Mst_Users (UserId, UserName, Name, EmpCode) VALUES (2, 'sara', 'Sara', 'E2');
                  INSERT INTO Inv_UserLoginHistory (UserId, AtendanceDate, InTime, OutTime) VALUES
                    (2, '2024-03-01', '08:00', '12:00'), (2, '2024-03-01', '13:00', '17:30'), (2, '2024-03-02', '09:00', NULL), (1, '2024-03-01', '09:00', '10:00')");

            var history = Data<UserLogin>(master.UserLoginHistoryGet(new UserLogin { UserId = "2" }));
            // Rows are newest first. The open session on 03-02 has empty hours, then 13:00–17:30
            // gives 4.50 and 08:00–12:00 gives 4.00. The user's Name lands in EmpName.
            Assert.Equal(new[] { "", "4.50", "4.00" }, history.Select(h => h.TotalWorkHrs));
            Assert.Equal("Sara", history[0].EmpName);
            Assert.Equal(4, Data<UserLogin>(master.UserLoginHistoryGet(new UserLogin())).Count);

            // The day's summary for user 2 has the earliest in-time 08:00, the latest out-time
            // 17:30, and 4 + 4.5 = 8.50 hours.
            var day = Data<UserLogin>(master.UserLoginDetailsGet(new UserLogin { UserId = "2", AtendanceDate = "2024-03-01" })).Single();
            Assert.Equal("E2|08:00|17:30|8.50", string.Join("|", day.EmpCode, day.InTime, day.OutTime, day.TotalWorkHrs));
        }

        [Fact]
        public void BusinessTypesComeFromTheReferenceRows()
        {
            // The test expects six business types to exist as reference rows, with id 1 being
            // Trading.
            Assert.Equal(6, Data<CompanyModel>(master.BusinessTypeGetandGets(new CompanyModel())).Count);
            Assert.Equal("Trading", Data<CompanyModel>(master.BusinessTypeGetandGets(new CompanyModel { BusinessTypeId = 1 })).Single().BusinessType);
        }

        [Fact]
        public void RemindersAreSavedAndFeedThePendingDashboardWithPdcs()
        {
            // A reminder with no ReminderId answers Saved. The second reminder is saved without a
            // TaskId or Time.
            Assert.Equal("Saved", Data<ReminderModel>(master.ReminderInsertandUpdate(new ReminderModel { UserId = 1, TaskId = "T1", Date = "2024-05-01", Time = "10:00", Subject = "Call", TaskStatus = "Open", ReminderMessage = "Call back" }), "data").Single().Status);
            master.ReminderInsertandUpdate(new ReminderModel { UserId = 1, Date = "2024-05-02", Subject = "Visit", TaskStatus = "Open" });
            var first = Data<ReminderModel>(master.ReminderGetandGets(new ReminderModel { Date = "2024-05-01" })).Single();
            // UserName comes from user 1, whose login name is admin.
            Assert.Equal("admin|T1|10:00|Call back", string.Join("|", first.UserName, first.TaskId, first.Time, first.ReminderMessage));
            // Passing the ReminderId answers Updated and marks the reminder Completed. User 1
            // still has both reminders.
            Assert.Equal("Updated", Data<ReminderModel>(master.ReminderInsertandUpdate(new ReminderModel { ReminderId = first.ReminderId, UserId = 1, Date = "2024-05-01", Subject = "Call", TaskStatus = "Completed" })).Single().Status);
            Assert.Equal(2, Data<ReminderModel>(master.ReminderGetandGets(new ReminderModel { UserId = 1 })).Count);

            // This seeds two received cheques (TypeId 1), one of them cleared, and one issued
            // cheque (TypeId 2).
            Sql(@"INSERT INTO Inv_PDC (TypeId, ChequeNo, ChequeDate, Bank, Amount, PartyName, Cleared) VALUES
                    (1, 'C1', '2024-05-10', 'ENBD', 1500.50, 'Acme', 0), (1, 'C2', '2024-05-11', 'ENBD', 10, 'Acme', 1), (2, 'C3', '2024-05-12', 'ADCB', 200, 'Supplier', 0)");
            var summary = Data<ItemMasterModel>(master.PDCandToDoReminder(new ItemMasterModel()), null);
            // The summary has one row per pending kind, keyed by DocTypeId: 1 for received
            // cheques, 2 for issued cheques and 3 for to-dos. Each count is 1: the cleared cheque
            // drops out, and so does the Completed reminder.
            Assert.Equal(new[] { "PDC Received:1:1", "PDC Issued:1:2", "To Do:1:3" }, summary.Select(s => s.PendingName + ":" + s.PendingQty + ":" + s.DocTypeId));

            // Details for DocTypeId 1 list only the uncleared received cheque C1, with its amount
            // shown as 1500.5.
            var received = Data<ItemMasterModel>(master.PDCTODOReminderDetailed(new ItemMasterModel { DocTypeId = 1 }), null).Single();
            Assert.Equal("C1|ENBD|1500.5|Acme|PDC Received|1", string.Join("|", received.Number, received.Bank, received.Amount, received.Name, received.TypeName, received.DocumentId));
            // DocTypeId 3 lists the open reminder under its subject, Visit. With no DocTypeId, all
            // three pending items are listed.
            Assert.Equal("Visit", Data<ItemMasterModel>(master.PDCTODOReminderDetailed(new ItemMasterModel { DocTypeId = 3 }), null).Single().Name);
            Assert.Equal(3, Data<ItemMasterModel>(master.PDCTODOReminderDetailed(new ItemMasterModel()), null).Count);
        }

        [Fact]
        public void ProjectJobsAreSavedAndFeedEstimatesAndTheProjectsDashboard()
        {
            // The customers and salesman are seeded so the job list can join their names.
            Sql(@"INSERT INTO Mst_Customer (CustId, CustName) VALUES (1, 'Acme'), (2, 'Builders LLC');
                  INSERT INTO Mst_Salesman (Id, FirstName) VALUES (1, 'John')");
            // Id links salesman John. SubContractorId_1 holds customer id 2, which the job list
            // shows as Builders LLC.
            var saved = Data<ProjectJobModel>(master.ProjectJobInsertandUpdate(new ProjectJobModel { JobCode = "PJ1", Description = "Tower", CustId = 1,
                EstAmount = 800, ProjectValue = 1000, Id = 1, StartDate = "2020-01-01", JobStatus = "Running", SubContractorId_1 = "2", SubContractorAmt_1 = 50, Quotono = "Q7" })).Single();
            Assert.Equal("Saved", saved.Status);
            // A start date far in the future makes PJ2 Upcoming. PJ3 is Completed and PJ1 is
            // Running.
            master.ProjectJobInsertandUpdate(new ProjectJobModel { JobCode = "PJ2", Description = "Villa", CustId = 2, ProjectValue = 300, StartDate = "2999-01-01" });
            master.ProjectJobInsertandUpdate(new ProjectJobModel { JobCode = "PJ3", Description = "Mall", CustId = 2, StartDate = "2020-02-01", JobStatus = "Completed" });
            Assert.Equal("Updated", Data<ProjectJobModel>(master.ProjectJobInsertandUpdate(new ProjectJobModel { ProjectJobId = saved.ProjectJobId, JobCode = "PJ1", Description = "Tower A",
                CustId = 1, EstAmount = 800, ProjectValue = 1200, Id = 1, StartDate = "2020-01-01", JobStatus = "Running", SubContractorId_1 = "2", SubContractorAmt_1 = 50, Quotono = "Q7" })).Single().Status);

            // The customer filter returns PJ1 with its updated description, the customer, salesman
            // and subcontractor names, and the quotation number.
            var job = Data<ProjectJobModel>(master.ProjectJobGetandGets(new ProjectJobModel { CustId = 1 })).Single();
            Assert.Equal("Tower A|Acme|John|Builders LLC|50|Q7", string.Join("|", job.Description, job.CustName, job.FirstName, job.SubContractor_1, job.SubContractorAmt_1, job.Quotono));
            Assert.Equal(3, Data<ProjectJobModel>(master.ProjectJobGetandGets(new ProjectJobModel())).Count);

            // Only the two live sales count, so LessInvoiced is 400 + 100 = 500. BalanceInvoice is
            // the updated project value minus that amount: 1200 - 500 = 700.
            Sql(@"INSERT INTO Inv_SalesMain (JobNumber, GrandTotal, DelFlag) VALUES (@Id, 400, 1), (@Id, 100, 1), (@Id, 999, 0)", new { Id = saved.ProjectJobId });
            var estimate = Data<ProjectJobModel>(master.JobEstimateGets(new ProjectJobModel { ProjectJobId = saved.ProjectJobId })).Single();
            Assert.Equal(new[] { 800m, 1200m, 500m, 700m }, new[] { estimate.EstAmount, estimate.ProjectValue, estimate.LessInvoiced, estimate.BalanceInvoice });

            // The dashboard counts come back in the PendingName, PendingQty and DocTypeId fields,
            // and each is 1 here.
            var counts = Data<ItemMasterModel>(master.GetourprojectsGets(new ItemMasterModel()), null).Single();
            Assert.Equal("1|1|1", string.Join("|", counts.PendingName, counts.PendingQty, counts.DocTypeId));
            // Status Upcoming returns only the job whose start date lies ahead. With no status,
            // all three jobs are listed.
            var upcoming = Data<ItemMasterModel>(master.GetourprojectsList(new ItemMasterModel { Status = "Upcoming" }), null).Single();
            Assert.Equal("Villa|2999-01-01|Upcoming", string.Join("|", upcoming.ProjectName, upcoming.StartDate, upcoming.Status));
            Assert.Equal(3, Data<ItemMasterModel>(master.GetourprojectsList(new ItemMasterModel()), null).Count);
        }
    }
}
