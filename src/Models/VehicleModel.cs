using System;

namespace RENRALIN.Models
{
    public partial class VehicleModel
    {
        public string Driver { get; set; }
        public int DriverId { get; set; }
        public string ExpiryDate { get; set; }
        public string FuelType { get; set; }
        public string InsuranceType { get; set; }
        public string Name { get; set; }
        public string RegistrationDate { get; set; }
        public string RegistrationNumber { get; set; }
        public string Status { get; set; }
        public string Validity { get; set; }
        public string VehicleDescription { get; set; }
        public int VehicleId { get; set; }
        public string VehicleStatus { get; set; }
    }
}
