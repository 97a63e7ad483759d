using System;
using System.Collections.Generic;
using System.Data;
using RENRALIN.DAL;

namespace RENRALIN.Models
{
    public class UsersModel
    {
        public string Name { get; set; }
        public int UserId { get; set; }
        public string UserRole { get; set; }


        /// <summary>
        /// The chat list: every live user with its role as status, then the chat groups UserId belongs to
        /// (all groups when 0) with UserId 0 and status 'Group'.
        /// </summary>
        public DataSet UsersGetandGetschat(UsersModel model, string dbName)
        {
            return SqlHelper.Fill(dbName, @"SELECT UserId, Name, COALESCE(UserRole, '') AS status FROM Mst_Users WHERE DelFlag = 1
                UNION ALL
                SELECT * FROM (SELECT DISTINCT 0, GroupName, 'Group' FROM Mst_ChatGroup
                    WHERE DelFlag = 1 AND (@UserId = 0 OR UserId = @UserId) ORDER BY GroupName)", model);
        }

    }
}
