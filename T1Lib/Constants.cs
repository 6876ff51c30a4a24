namespace T1Lib
{
    public static class Constants
    {
        public enum Result
        {
            // Instrument.cs returns -1000 when the instrument has no room left
            RES_ERR_NOSPACE = -1000
        }
    }
}
