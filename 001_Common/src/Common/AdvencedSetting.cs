namespace Common
{
    /// <summary>
    /// The profile's mouse settings: DPI levels, report rate, wheel, double-click and lights.
    /// </summary>
    public class AdvencedSetting
    {
        public int DPIOne;
        public int DPITwo;
        public int DPIThree;
        public int DPIFour;
        public int DPIFive;
        public int DPISix;
        public int DPISeven;
        public int CurrentDPILv;
        public int ReportRate;
        public int WheelSpeed;
        public int DoubleClick;
        public int LightLogo;
        public int LightLEDZA;
        public int LightLEDZB;
    }
}
