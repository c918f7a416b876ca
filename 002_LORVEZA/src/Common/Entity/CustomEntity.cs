namespace Common.Entity
{
    /// <summary>The user information posted at start.</summary>
    public class CustomEntity
    {
        public string ipAddress { get; set; }
        public string macAddress { get; set; }
        public string driverName { get; set; }
        public string systemVersion { get; set; }
        public string provinceCode { get; set; }
        public string cityCode { get; set; }
        public string DriverVersion { get; set; }
    }
}
