/*
 * Checks SolidsAnalysis against hand-worked values: conversions and retort ratios, the OBM, WBM
 * and formate calculators, and the two corrected-solids paths, one driven by chlorides and a salt
 * type (New) and one by NaCl and CaCl2 mass percents (NewObm). Several expected values are
 * chained, with one result being the remainder or lever-rule share of another, so an off value
 * shows in more than one assertion. The last tests pin the guard cases: impossible oil and water
 * sums, equal specific gravities and zero inputs.
 */
using System;
using CalcLibrary.Converter;
using Xunit;
using New = CalcLibrary.SolidsAnalysis.NewCalculations;
using NewObm = CalcLibrary.SolidsAnalysis.NewCalculations_OBM;

namespace CalcLibrary.Tests
{
    public class SolidsAnalysisTests
    {
        [Fact]
        public void RetortRatiosAndConversions()
        {
            // 75 and 25 are oil and water as shares of their 80 vol% sum; 15 matches 100 − 60 − 20
            // − 5.
            Assert.Equal(75, SolidsAnalysis.OilRatio(60, 20), 9);
            Assert.Equal(25, SolidsAnalysis.WaterRatio(60, 20), 9);
            Assert.Equal(15, SolidsAnalysis.SolidsContent(60, 20, 5), 9);
            Assert.Equal(999.95153, SolidsAnalysis.SpGr_to_kgm3(1), 4);
            // 1000 / 999.95153 = 1.0000485, the inverse of the line above.
            Assert.Equal(1.0000485, SolidsAnalysis.kgm3_to_SpGr(1000), 6);
            // 5 vol% of a cubic metre at SG 2.6 is 0.05 × 2600 = 130 kg, so this conversion scales
            // by 1000 kg/m³, not by 999.95153.
            Assert.Equal(130, SolidsAnalysis.VolP_to_kgm3(5, 2.6), 9);
            Assert.Equal(15000, SolidsAnalysis.WeightPercent_to_PPM(1.5), 9);
        }

        [Fact]
        public void ObmFromSilverNitrateAndRetort()
        {
            Assert.Equal(43.899, SolidsAnalysis.OBM.CaCl2WaterPhase(10, 20), 3);
            Assert.Equal(156.2736, SolidsAnalysis.OBM.CaCl2Concentration(10), 4);
            Assert.Equal(50, SolidsAnalysis.OBM.HGSVolumePercent(20, 25, 5), 9);
        }

        [Fact]
        public void WbmFromChloridesAndCec()
        {
            // With no oil, SG 1.2 and 90 vol% water at SG 1.05 leave 10 vol% solids: (120 − 94.5)
            // / 10 = 2.55.
            Assert.Equal(2.55, SolidsAnalysis.WBM.SolidsAvgSpGr(SolidsAnalysis.SpGr_to_kgm3(1.2), 0, 0.8, 90, 1.05), 9);
            // 7.5 = 10 × (4.2 − 3.0) / (4.2 − 2.6): the share of 10 vol% solids at average SG 3.0
            // that falls on the LGS side.
            Assert.Equal(7.5, SolidsAnalysis.WBM.LGSContent(10, 4.2, 3.0, 2.6), 9);
            Assert.Equal(2.5, SolidsAnalysis.WBM.HGSContent(10, 7.5), 9);
            Assert.Equal(10, SolidsAnalysis.WBM.SaltWaterContent(0, 10), 9);
        }

        [Fact]
        public void FormateAndSaltBrines()
        {
            double lgs = SolidsAnalysis.FormateMud.LGSCorrectedVolume(Density.ppg_to_kgm3(11), 1.2, 2.6);
            Assert.Equal(8.49606, lgs, 5);
            // The brine content is the remainder, 100 − 8.49606.
            Assert.Equal(91.50394, SolidsAnalysis.FormateMud.BrineContentInMud(lgs), 5);
            // 22.1 = 0.85 × 2.6 × 10.
            Assert.Equal(22.1, SolidsAnalysis.FormateMud.LGSConcentration(0.85, 2.6), 9);
        }

        [Fact]
        public void ChlorideBasedSolidsAnalysis()
        {
            // NaCl brine at 100,000 mg/L chlorides, 45% retort water, 30% oil.
            Assert.Equal(47.69137, New.BrineVolP(New.SaltType.NaCl, 100000, 45), 5);
            // 22.30863 = 100 − 30 − 47.69137, what is left after oil and the chloride-corrected
            // brine.
            Assert.Equal(22.30863, New.LGS_VolP_UWeighted(30, New.SaltType.NaCl, 100000, 45), 5);
            Assert.Equal(579.9961, New.LGS_Conc_UWeighted(30, New.SaltType.NaCl, 100000, 45, 2.6), 4);
            // Weighted to SG 1.5 with oil SG 0.8, LGS 2.6 and HGS 4.2.
            Assert.Equal(3.27271, New.CorrectedSolidsSG_avgSGOfSolids(New.SaltType.NaCl, 30, SolidsAnalysis.SpGr_to_kgm3(1.5), 100000, 0.8, 45), 5);
            // Lever rule: 22.30863 × (3.27271 − 2.6) / (4.2 − 2.6) = 9.3795 vol% HGS.
            Assert.Equal(9.37950, New.HGS_VolP_Weighted(New.SaltType.NaCl, 30, SolidsAnalysis.SpGr_to_kgm3(1.5), 100000, 0.8, 2.6, 4.2, 45), 5);
            Assert.Equal(10, New.CaCO3Vol(2.7, 94.6323), 4);
        }

        [Fact]
        public void SolidsFromNaClAndCaCl2MassPercents()
        {
            // With no salt, the brine density is that of plain water.
            Assert.Equal(0.99707, NewObm.BrineDensity(0, 0), 9);
            Assert.Equal(41.67298, NewObm.BrineVolP(10, 0, 40), 5);
            // 38.32702 = 100 − 20 − 41.67298, the brine volume from the line above.
            Assert.Equal(38.32702, NewObm.CorrectedSolidsVolP(20, 10, 0, 40), 5);
            Assert.Equal(12.44082, NewObm.HGS_VolP_Weighted(10, 0, 40, 20, SolidsAnalysis.SpGr_to_kgm3(1.8), 0.8, 2.6, 4.2), 5);
        }

        [Theory]
        [InlineData(0, 0)]
        [InlineData(60, 40.5)]
        public void OilRatio_RejectsImpossibleSums_WithResourceMessage(double aOil, double aWater)
        {
            // Assert.Throws needs the exact type, so both ratios must throw a plain Exception, for
            // a zero sum and for 100.5.
            const string message = "Oil and water content must sum to more than 0 and at most 100 percent.";
            Assert.Equal(message, Assert.Throws<Exception>(() => SolidsAnalysis.OilRatio(aOil, aWater)).Message);
            Assert.Equal(message, Assert.Throws<Exception>(() => SolidsAnalysis.WaterRatio(aOil, aWater)).Message);
        }

        [Fact]
        public void OilRatio_AcceptsSumOfExactly100()
        {
            Assert.Equal(60, SolidsAnalysis.OilRatio(60, 40), 9);
        }

        [Fact]
        public void EqualSpGrs_ThrowApplicationException()
        {
            // Each call makes a divisor zero, either by passing two equal gravities or, in the
            // last call, with 10 oil plus 90 water leaving no solids.
            Assert.Throws<ApplicationException>(() => SolidsAnalysis.OBM.LGSVolumePercent(1200, 20, 1.2, 50, 0.8, 2.6, 2.6));
            Assert.Throws<ApplicationException>(() => SolidsAnalysis.WBM.LGSContent(10, 2.6, 3.0, 2.6));
            Assert.Throws<ApplicationException>(() => SolidsAnalysis.FormateMud.LGSCorrectedVolume(1300, 2.6, 2.6));
            Assert.Throws<ApplicationException>(() => SolidsAnalysis.WBM.SolidsAvgSpGr(1200, 10, 0.8, 90, 1.05));
        }

        [Theory]
        [InlineData(SolidsAnalysis.FormateMud.SaltType.KCl, 50655.708)]
        [InlineData(SolidsAnalysis.FormateMud.SaltType.NaCl, 65065.821)]
        [InlineData(SolidsAnalysis.FormateMud.SaltType.CaCl2, 69346.643)]
        public void SaltWeightPercent_FindsTheWeightPercentOfTheChlorides(SolidsAnalysis.FormateMud.SaltType aSalt, double aChloridesAt10Percent)
        {
            // Each chloride value is the salt's own formula worked by hand at 10 wt%.
            Assert.InRange(SolidsAnalysis.FormateMud.SaltWeightPercent(aSalt, aChloridesAt10Percent), 9.99, 10.01);
        }

        [Fact]
        public void HgsVolP_IsZero_WhenHgsSpGrIsNotAboveLgs()
        {
            double mud = SolidsAnalysis.SpGr_to_kgm3(1.5);
            // An HGS SG equal to the LGS SG gives 0 here rather than the ApplicationException of
            // WBM.LGSContent.
            Assert.Equal(0, New.HGS_VolP_Weighted(New.SaltType.NaCl, 30, mud, 100000, 0.8, 2.6, 2.6, 45));
            // With the gravities swapped so HGS is the lighter one, all corrected solids count as
            // LGS.
            Assert.Equal(New.CorrectedSolidsVolP(30, New.SaltType.NaCl, 100000, 45), New.LGS_VolP_Weighted(New.SaltType.NaCl, 30, mud, 100000, 0.8, 4.2, 2.6, 45));
            Assert.Equal(0, NewObm.HGS_VolP_Weighted(10, 0, 40, 20, mud, 0.8, 2.6, 2.6));
        }

        [Fact]
        public void BentoniteVolP_IsZero_ForZeroCecSumOrZeroSpGr()
        {
            Assert.Equal(0, New.BentoniteVolP(20, 0, 0, 2.6));
            Assert.Equal(0, New.BentoniteVolP(20, 70, 10, 0));
            // 80 is the sum 70 + 10 of the second and third arguments.
            Assert.Equal(20 * 70.0 / 80 / (3.5049 * 2.6) / 2.853010, New.BentoniteVolP(20, 70, 10, 2.6), 9);
        }

        /// <summary>
        /// NaCl's 14.8607 is the 14.86 the example program passes to NewCalculations_OBM.
        /// </summary>
        [Theory]
        [InlineData(New.SaltType.KCl, 18.7546)]
        [InlineData(New.SaltType.NaCl, 14.8607)]
        [InlineData(New.SaltType.CaCl2, 13.8648)]
        public void BrineWeight_GivesPositiveSaltPercent(New.SaltType aSalt, double aExpected)
        {
            Assert.Equal(aExpected, New.BrineWeight(aSalt, 100000), 4);
        }
    }
}
