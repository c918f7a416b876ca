namespace Common
{
    public struct RGB
    {
        public byte R;
        public byte G;
        public byte B;
    }
}
