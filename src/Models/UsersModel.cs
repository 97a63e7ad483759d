using System;

namespace RENRALIN.Models
{
    public partial class UsersModel
    {
        public string Name { get; set; }
        public int UserId { get; set; }
        public string UserRole { get; set; }
    }
}
