namespace CalcLibrary.Converter
{
    /// <summary>
    /// Oilfield density units: pounds per gallon (ppg) and pounds per barrel (ppb), to and from kg/m³.
    /// </summary>
    public static class Density
    {
        private const double KgM3PerPpg = 119.826427;
        private const double KgM3PerPpb = 2.853010;

        public static double ppg_to_kgm3(double aValue)
        {
            return aValue * KgM3PerPpg;
        }

        public static double kgm3_to_ppg(double aValue)
        {
            return aValue / KgM3PerPpg;
        }

        public static double ppb_to_kgm3(double aValue)
        {
            return aValue * KgM3PerPpb;
        }

        public static double kgm3_to_ppb(double aValue)
        {
            return aValue / KgM3PerPpb;
        }
    }
}
