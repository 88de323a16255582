/*
 * Prints one drilling-fluid sample through each SolidsAnalysis calculator. It covers unit
 * conversions, retort ratios, the OBM, WBM and formate helpers, and the two corrected-solids
 * paths: one is fed chlorides and a salt type, the other salt mass percents. Every value comes
 * from the constants set at the start of Main, so the printed lines can be compared with each
 * other. It ends by showing the exception OilRatio raises for an empty retort.
 */
using System;
using CalcLibrary.Converter;

namespace CalcLibrary.Example
{
    /// <summary>
    /// Runs one lab sample through each part of SolidsAnalysis and prints the results.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            // The sample: a 1.5 SG mud (12.52 ppg) with 30% oil and 45% water by retort, NaCl brine
            // at 100,000 mg/L chlorides, oil SG 0.8, LGS SG 2.6, HGS SG 4.2.
            double aMudWeight = Density.ppg_to_kgm3(12.5175);
            double aOil = 30, aWater = 45, aChlorides = 100000, aOilSG = 0.8, aLGSSG = 2.6, aHGSSG = 4.2;
            var aNaCl = SolidsAnalysis.NewCalculations.SaltType.NaCl;

            Console.WriteLine("Mud weight:            {0:F1} kg/m³ (SG {1:F3})", aMudWeight, SolidsAnalysis.kgm3_to_SpGr(aMudWeight));
            Console.WriteLine("Oil/water ratio:       {0:F1}/{1:F1}", SolidsAnalysis.OilRatio(aOil, aWater), SolidsAnalysis.WaterRatio(aOil, aWater));
            Console.WriteLine("OBM CaCl2 in water:    {0:F2} wt% (silver nitrate 10)", SolidsAnalysis.OBM.CaCl2WaterPhase(10, aWater));
            double aSaltWater = SolidsAnalysis.WBM.SaltWaterContent(aChlorides, aWater);
            Console.WriteLine("WBM salt water:        {0:F2} vol%, solids avg SG {1:F3}", aSaltWater,
                SolidsAnalysis.WBM.SolidsAvgSpGr(aMudWeight, aOil, aOilSG, aSaltWater, SolidsAnalysis.WBM.SaltWaterSpGr(aChlorides)));
            // FormateMud has its own SaltType, separate from the NewCalculations one held in
            // aNaCl.
            Console.WriteLine("NaCl weight percent:   {0:F2} wt% (formate/salt brine)", SolidsAnalysis.FormateMud.SaltWeightPercent(SolidsAnalysis.FormateMud.SaltType.NaCl, aChlorides));
            Console.WriteLine("Corrected solids:      {0:F2} vol%, LGS {1:F2} vol%, HGS {2:F2} vol% (chlorides)",
                SolidsAnalysis.NewCalculations.CorrectedSolidsVolP(aOil, aNaCl, aChlorides, aWater),
                SolidsAnalysis.NewCalculations.LGS_VolP_Weighted(aNaCl, aOil, aMudWeight, aChlorides, aOilSG, aLGSSG, aHGSSG, aWater),
                SolidsAnalysis.NewCalculations.HGS_VolP_Weighted(aNaCl, aOil, aMudWeight, aChlorides, aOilSG, aLGSSG, aHGSSG, aWater));
            // The tests show New.BrineWeight giving 14.86 wt% NaCl for 100,000 mg/L chlorides, so
            // this line restates the same brine in mass-percent form; 0 is the CaCl2 percent.
            Console.WriteLine("Corrected solids:      {0:F2} vol%, HGS {1:F2} vol% (NaCl 14.86 wt%)",
                SolidsAnalysis.NewCalculations_OBM.CorrectedSolidsVolP(aOil, 14.86, 0, aWater),
                SolidsAnalysis.NewCalculations_OBM.HGS_VolP_Weighted(14.86, 0, aWater, aOil, aMudWeight, aOilSG, aLGSSG, aHGSSG));
            try
            {
                // Zero oil and zero water is rejected, and the thrown message is printed instead
                // of a ratio.
                SolidsAnalysis.OilRatio(0, 0);
            }
            catch (Exception aError)
            {
                Console.WriteLine("Oil 0, water 0:        " + aError.Message);
            }
        }
    }
}
