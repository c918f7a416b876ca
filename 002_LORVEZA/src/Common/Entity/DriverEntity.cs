namespace Common.Entity
{
    /// <summary>A driver release on the update server.</summary>
    public class DriverEntity
    {
        public int driver_id { get; set; }
        public string driver_name { get; set; }
        public string driver_version { get; set; }
        public string down_Url { get; set; }
        public string creat_Time { get; set; }
        public string driver_Memo { get; set; }
        public bool checkVar { get; set; }
    }
}
