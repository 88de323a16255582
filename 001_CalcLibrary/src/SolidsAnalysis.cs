/*
 * Static formulas for drilling-fluid retort and solids analysis. Each public method takes volume
 * percents, specific gravities, densities, chloride levels or titration readings and returns a
 * derived percent, gravity or concentration. The outer class holds the shared ratio and unit
 * helpers. The nested classes (OBM, WBM, FormateMud, NewCalculations, NewCalculations_OBM) call
 * those helpers and the Density converter for ppg, ppb and kg/m³ conversions. The only state is a
 * private static delegate table in FormateMud, so every result depends on its arguments alone. In
 * the two newer nested classes the composite methods chain the simpler ones: brine volume, then
 * corrected solids, then average solids gravity, then the HGS, LGS or drilled-solids split. Each
 * step is recomputed on every call.
 */
using CalcLibrary.Converter;
using CalcLibrary.Properties;
using System;
using System.Linq;

namespace CalcLibrary
{
    /// <summary>
    /// Static container; nested classes reach the helpers declared directly in it by simple name,
    /// as OBM and NewCalculations do with SpGr_to_kgm3 and kgm3_to_SpGr.
    /// </summary>
    public static class SolidsAnalysis
    {
        #region Static
        /// <summary>
        /// Oil share of the liquid phase in percent: oil over oil plus water, times 100. Example:
        /// oil 60 and water 20 give 100 * 60 / 80 = 75.
        /// </summary>
        public static double OilRatio(double aOilContent, double aWaterContent)
        {
            // Refuses a combined liquid of zero or less, which would divide by zero or flip the
            // sign, and any total above 100 percent; the message comes from the OWContent resource
            // string. A single negative value still passes if the sum lands in (0, 100].
            if (aOilContent + aWaterContent <= 0 || aOilContent + aWaterContent > 100)
                throw new Exception(Resources.OWContent);

            return 100 * aOilContent / (aOilContent + aWaterContent);
        }

        public static double WaterRatio(double aOilContent, double aWaterContent)
        {
            // Complement of OilRatio, so it throws on exactly the same inputs; oil 60 and water 20
            // give 100 - 75 = 25.
            return 100 - OilRatio(aOilContent, aWaterContent);
        }

        //percent
        public static double SolidsContent(double aOilContent, double aWaterContent, double aSaltContent)
        {
            // Remainder after oil, water and salt volume percents, with no clamping, so inputs
            // summing above 100 return a negative value. Example: 60, 20 and 2 leave 18.
            return 100 - aOilContent - aWaterContent - aSaltContent;
        }

        //конвертация из единиц плотности в размерность УГ
        public static double SpGr_to_kgm3(double aValue)
        {
            // Multiplies the gravity by 8.345 to form a ppg figure, then lets the Density
            // converter turn ppg into kg/m³.
            return Density.ppg_to_kgm3(aValue * 8.345);
        }

        public static double kgm3_to_SpGr(double aValue)
        {
            // Reverse of SpGr_to_kgm3 in the opposite order: kg/m³ to ppg first, then divide by
            // the same 8.345; the pair round-trips as far as the converter's own pair does.
            return Density.kgm3_to_ppg(aValue) / 8.345; 
        }

        public static double VolP_to_kgm3(double aValue, double aSpGr)
        {
            // Volume percent times gravity times 10, with no converter involved. Example: 10
            // percent at Sp.gr 2.6 gives 260; FormateMud.LGSConcentration relies on this.
            return aValue * 10 * aSpGr;
        }

        public static double WeightPercent_to_PPM(double aValue)
        {
            // One weight percent counts as 10,000 ppm, so 1.5 percent returns 15,000.
            return aValue * 10000.0;
        }
        #endregion

        #region OBM
        /// <summary>
        /// Oil-based mud formulas for the brine phase from silver nitrate titration and for the
        /// LGS/HGS split from retort volumes; units differ per parameter, as the XML notes state.
        /// </summary>
        public static class OBM
        {
            /// <summary>
            /// Calculate CaCl2 percent weight in water phase from Silver Nitrate concentration in OBM
            /// </summary>
            /// <param name="aSilverNitrate">Silver Nitrate concentration in OBM(10mg/l)</param>
            /// <param name="aWaterContent">Water content in OBM(% vol.)</param>
            public static double CaCl2WaterPhase(double aSilverNitrate, double aWaterContent)
            {
                // The check runs before the division, so a zero or negative water phase never
                // reaches the formula.
                if (aWaterContent <= 0.0)
                    throw new ArgumentException("Water Content must be greater than 0.0");

                // 1565 is 100 times the 15.65 in the denominator, so the result approaches 100 as
                // the titration grows and is 0 at zero titration. Example: titration 10 and water
                // 20 give 15650 / (156.5 + 200) ≈ 43.9.
                return 1565 * aSilverNitrate / (aSilverNitrate * 15.65 + 1000 * aWaterContent / 100);
            }

            /// <summary>
            /// Calculate CaCl2 in brine(for OBM)
            /// </summary>
            /// <param name="aWeightPercents">weight percent of CaCl2 in water phase</param>
            /// <param name="aBrineSG">Brine Sp.gr based on weight percent of CaCl2</param>
            public static double CaCl2ConcInBrine(double aWeightPercents, double aBrineSG)
            {
                // Weight percent as a fraction, times brine density in kg/m³ from SpGr_to_kgm3,
                // times 1000, so the result is linear in the weight percent.
                return (aWeightPercents / 100) * (SpGr_to_kgm3(aBrineSG)) * 1000;
            }

            public static double BrineDensity(double aCaCl2PercentWeight)
            {
                // Cubic in CaCl2 weight percent applied to a base of 8.33 ppg, then converted to
                // kg/m³; at 0 percent the bracket is 1 and the result is the converted 8.33 ppg.
                return Density.ppg_to_kgm3(8.33 * (1 + 0.00809 * aCaCl2PercentWeight + 0.00004095 * Math.Pow(aCaCl2PercentWeight, 2) + 0.0000001422 * Math.Pow(aCaCl2PercentWeight, 3))); 
            }

            public static double CaCl2Concentration(double aSilverNitrate)
            {
                // Titration times 5.4775 is taken as a ppb figure and converted to kg/m³.
                return Density.ppb_to_kgm3(aSilverNitrate * 5.4775);
            }

            public static double CaCl2PercentVolume(double aCaCl2Conc, double aWaterContent, double aBrineSG)
            {
                // Only an exact zero is refused; a negative gravity still reaches the division
                // below.
                if (aBrineSG == 0.0)
                    throw new ArgumentException("Specific gravity must be grater than 0.0");

                // Works in ppb: the kg/m³ concentration is converted, water content times 3.5 is
                // added, the sum is divided by brine gravity, the same water term is subtracted,
                // and the remainder is divided by 3.5.
                return ((Density.kgm3_to_ppb(aCaCl2Conc) + aWaterContent * 3.5) / aBrineSG - aWaterContent * 3.5) / 3.5;
            }

            /// <summary>
            /// Calculate LGS Corrected Volume 
            /// </summary>
            /// <param name="aMudWeight">Mud Weight(kg/m³)</param>
            /// <param name="aBrineContent">Brine Content(% vol.)</param>
            /// <param name="aBrineSG">Brine Sp.gr(in Sp.Gr. not kg/m³)</param>
            /// <param name="aOilContent">Oil Content(% vol.)</param>
            /// <param name="aOilSG">Oil Sp.gr(in Sp.Gr)</param>
            /// <param name="aWMSG">Weighting material Sp.gr(in Sp.Gr)</param>
            /// <param name="aLGSSG">Low Gravity Solids Sp.gr(in Sp.Gr)</param>
            public static double LGSVolumePercent(double aMudWeight, double aBrineContent, double aBrineSG, double aOilContent, double aOilSG, double aWMSG, double aLGSSG)
            {
                // Equal gravities would zero the denominator, so they raise ApplicationException
                // before any conversion runs.
                if (aWMSG == aLGSSG)
                    throw new ApplicationException("Sp.gr of weighting material can't be equal sp.gr of drilled solids");

                // From here on the mud weight parameter holds ppg, not kg/m³.
                aMudWeight = Density.kgm3_to_ppg(aMudWeight);
                // Brine Sp.gr goes to kg/m³ on this line and to ppg on the next, reusing the
                // parameter, so afterwards aBrineSG holds ppg rather than a gravity.
                aBrineSG = SpGr_to_kgm3(aBrineSG);
                aBrineSG = Density.kgm3_to_ppg(aBrineSG);
                // Solids are not an input; they are whatever volume brine and oil leave.
                double aSolidsContent = 100 - aBrineContent - aOilContent;

                // Volume balance in ppg terms: weighting material and oil gravities enter divided
                // by 0.12, brine as ppg times its percent, minus 100 times mud ppg, all over the
                // gravity gap times 8.34. When the weighting material is heavier than LGS, a
                // heavier mud lowers the result.
                return (aWMSG / 0.12 * aSolidsContent + aOilSG / 0.12 * aOilContent + aBrineContent * aBrineSG - 100 * aMudWeight) / (aWMSG * 8.34 - aLGSSG * 8.34);
            }

            public static double HGSVolumePercent(double aBrineContent, double aOilContent, double aLGSContent)
            {
                // High gravity solids as the residual after brine, oil and LGS. Example: 30, 50
                // and 8 leave 12.
                return 100 - aBrineContent - aOilContent - aLGSContent;
            }

            public static double ExcessLime(double Alkalinity)
            {
                // Alkalinity times 1.299 taken as ppb and returned in kg/m³.
                return Density.ppb_to_kgm3(Alkalinity * 1.299);
            }

            public static double Salinity(double aWeightPercents, double aBrineSG)
            {
                // No unit conversion here: weight percent times gravity times 6377.2, so 25 and
                // 1.2 give 191,316.
                return aWeightPercents * aBrineSG * 6377.2;
            }
        }
        #endregion

        #region WBM
        /// <summary>
        /// Water-based mud formulas: salt-corrected water volume, average solids gravity, the
        /// LGS/HGS split of the solids, and bentonite estimates from CEC readings.
        /// </summary>
        public static class WBM
        {
            public static double SaltWaterContent(double aChlorides, double aWaterContent)
            {
                // The correction factor is exactly 1 at zero chlorides and grows with chlorides to
                // the power 1.027, so for non-negative chlorides and water the result is never
                // below the retort water content.
                return (0.0000004260 * Math.Pow(aChlorides, 1.027) + 1)*aWaterContent;
            }
            
            //return %vol.
            public static double CorrectedSolids(double aOilContent, double aSaltWaterContent)
            {
                // Oil and salt water removed from 100, in volume percent; negative when they
                // together exceed 100.
                return 100 - aOilContent - aSaltWaterContent;
            }

            //rerutn in Sp.Gr
            public static double SaltWaterSpGr(double aChlorides)
            {
                // Adds 8.7 ppg per million chloride units to 8.34 ppg, converts to kg/m³ and
                // divides by 1000 to hand back a specific gravity.
                return (Density.ppg_to_kgm3(8.34 + aChlorides * 8.7 / Math.Pow(10, 6))) / 1000;
            }

            /// <summary>
            /// Calculate averange SpGr of drilled solids(only for WBM)
            /// </summary>
            /// <param name="aMudWeight">Mud Weight(kg/m³)</param>
            /// <param name="aOilContent">Oil Content(% vol.)</param>
            /// <param name="aOilSpGr">Oil Sp. Gr</param>
            /// <param name="aSaltWaterContent">Salt Water Content(% vol.)</param>
            /// <param name="aSaltWaterSpGr">Salt Water Sp. Gr</param>
            public static double SolidsAvgSpGr(double aMudWeight, double aOilContent, double aOilSpGr, double aSaltWaterContent, double aSaltWaterSpGr)
            {
                // The mud weight is converted before the guard, so this runs even for inputs that
                // are then rejected.
                double MudSpGr = kgm3_to_SpGr(aMudWeight);

                // Oil plus salt water at 100 percent or more would leave a zero or negative solids
                // volume in the denominator, so such input is refused.
                if (aOilContent + aSaltWaterContent >= 100)
                    throw new ApplicationException("Corrected Solids content should be greater than 0.0");

                // Mass balance per 100 volumes: mud gravity times 100 less the oil and salt-water
                // mass, over the solids volume. Example: mud gravity 1.5 after conversion, oil 20
                // at 0.8 and water 60 at 1.05 give (150 - 16 - 63) / 20 = 3.55.
                return (MudSpGr * 100 - aOilContent * aOilSpGr - aSaltWaterContent * aSaltWaterSpGr) / (100 - aOilContent - aSaltWaterContent);
            }

            public static double LGSContent(double aSolidsContent, double aHGSSpGr, double aSolidsAvgSpGr, double aLGSSpGr)
            {
                // Equal gravities would zero the denominator below, so they are refused.
                if (aHGSSpGr == aLGSSpGr)
                    throw new ApplicationException("HGS sp.gr can't be eqaul LGS sp.gr");

                // Linear split: (average - HGS) / (LGS - HGS) is the LGS fraction of the solids.
                // Example: solids 10, HGS 4.2, average 3.0 and LGS 2.6 give -12 / -1.6 = 7.5.
                return (aSolidsAvgSpGr - aHGSSpGr) * aSolidsContent / (aLGSSpGr - aHGSSpGr);
            }

            public static double HGSContent(double aSolidsContent, double aLGSContent)
            {              
                // Complement of LGSContent; with the example there, 10 - 7.5 = 2.5.
                return aSolidsContent - aLGSContent;
            }

            public static double BentoniteContent(double aLGSContent, double aCECMud, double aCECShale)
            {
                // Both CEC readings move from kg/m³ to ppb, and the constants 65, 9 and 9.1 below
                // are applied to those ppb values.
                aCECMud = Density.kgm3_to_ppb(aCECMud);
                aCECShale = Density.kgm3_to_ppb(aCECShale);

                // Shale ratio r = shale / 65 is multiplied by 1 / (1 - r), by the mud reading
                // above 9 and by LGS over 9.1; a shale reading of exactly 65 ppb makes 1 - r zero
                // and the double result infinite or NaN.
                return 1 / (1 - (aCECShale / 65)) * (aCECMud - 9) * (aCECShale / 65) * aLGSContent / 9.1;
            }

            /// <summary>
            /// Carries a different name because it has the same three-double signature as
            /// BentoniteContent, which C# would not allow as an overload.
            /// </summary>
            public static double BentoniteContent_1(double aLGSContent, double aCECMud, double aCECShale)
            {
                aCECMud = Density.kgm3_to_ppb(aCECMud);
                aCECShale = Density.kgm3_to_ppb(aCECShale);
                // Unlike BentoniteContent, the LGS value here is also treated as kg/m³ and
                // converted to ppb.
                aLGSContent = Density.kgm3_to_ppb(aLGSContent);
                // Same 65 that BentoniteContent writes as a literal; changing one does not change
                // the other.
                var BentoniteCEC = 65;
                // Mud CEC less the shale share of LGS, over 1 - shale / 65, converted back from
                // ppb to kg/m³; a shale reading of 65 ppb zeroes the denominator here too.
                return Density.ppb_to_kgm3((aCECMud - aCECShale*aLGSContent/BentoniteCEC)/ (1 - aCECShale / BentoniteCEC));             
            }

            /// <summary>
            /// Two-argument overload, chosen by argument count; only the mud CEC is converted, LGS
            /// is used as passed.
            /// </summary>
            public static double BentoniteContent(double aLGSContent, double aCECMud)
            {
                aCECMud = Density.kgm3_to_ppb(aCECMud);

                // Example: a mud CEC of 18 ppb after conversion and LGS 2 give (18 - 2) / 8 = 2.
                return (aCECMud - aLGSContent) / 8;
            }

            public static double DrilledSolidsContent(double aLGSContent, double aBentoniteContent)
            {
                // Drilled solids are LGS less bentonite; nothing keeps the result non-negative.
                return aLGSContent - aBentoniteContent;
            }
        }
        #endregion

        /// <summary>
        /// Formate and chloride brine formulas: water and salt fractions from filtrate gravity or
        /// salt weight percent, brine density from fitted polynomials, and a binary search that
        /// turns a chloride reading into a salt weight percent.
        /// </summary>
        public static class FormateMud
        {
            /// <summary>
            /// The order of these members matters: SaltWeightPercent casts the value to byte to
            /// index weightToChlorides, which lists its curves in the same KCl, NaCl, CaCl2 order.
            /// </summary>
            public enum SaltType
            {
                /// <summary>
                /// Potassium Chloride
                /// </summary>
                KCl,

                /// <summary>
                ///  Sodium Chloride
                /// </summary>
                NaCl,

                /// <summary>
                /// Calcium Chloride
                /// </summary>
                CaCl2
            }

            /// <summary>
            /// Chooses the curve in WaterContent, SaltWeightPercent and SaltConcentration; those
            /// methods test only for K, so any other value, Na included, takes the second curve.
            /// </summary>
            public enum WeightedSystem
            { 
                K,
                Na
            }
            
            public static double WaterContent(WeightedSystem aSystem, double aFiltrateSpGr)
            {
                // Example at filtrate Sp.gr 1.0: K gives (1340.2 + 112.09 - 460.31) / 10 = 99.198,
                // and the other branch gives (2.428 - 1.4331 - 0.0013) * 100 = 99.36.
                switch (aSystem)
                {
                    case WeightedSystem.K:
                        return (1340.2+112.09* aFiltrateSpGr-460.31*aFiltrateSpGr*aFiltrateSpGr)/10;
                    default:
                        return (2.428 * aFiltrateSpGr-1.4331*aFiltrateSpGr*aFiltrateSpGr-0.0013)*100;
                }
            }

            ///Возвращает значение % mass
            //aSalt - тип соли, aPercentWeight - массовый процент
            public static double WaterContent(SaltType aSalt, double aPercentWeight)
            {
                // Stays 0 for a SaltType value outside the three named members, so such input
                // returns 0.
                double result = 0;
                switch (aSalt)
                {
                    case SaltType.CaCl2:
                        // Quintic in weight percent; at 0 percent it gives 999.9695 before the
                        // final scaling.
                        result = 999.9695 - 1.666026 * aPercentWeight - 0.08162396 * Math.Pow(aPercentWeight, 2) + 0.002414508 * Math.Pow(aPercentWeight, 3) - 0.00007393945 * Math.Pow(aPercentWeight, 4) + 0.0000006959391 * Math.Pow(aPercentWeight, 5);
                        break;
                    case SaltType.KCl:
                        // Reciprocal of a cubic; at 0 percent it gives 1000 / 0.9999124, just
                        // above 1000.
                        result = 1000 / (0.9999124 + 0.003665126 * aPercentWeight + 0.00005886591 * Math.Pow(aPercentWeight, 2) + 0.0000005959789 * Math.Pow(aPercentWeight, 3));
                        break;
                    case SaltType.NaCl:
                        // Cubic; at 0 percent it gives 1000.045.
                        result = 1000.045 - (aPercentWeight * 2.912807) - Math.Pow(aPercentWeight, 2) * 0.05641102 + Math.Pow(aPercentWeight, 3) * 0.00007858408;
                        break;
                }
                // The same division by 10 applies to all three curves, so water at 0 percent salt
                // comes out near 100.
                return result / 10;
            }

            public static double SaltContent(double aWaterContent)
            {
                // Salt as the complement of water on the same 100 basis.
                return 100 - aWaterContent;
            }

            public static double SaltWeightPercent(WeightedSystem aSystem, double aFiltrateSpGr)
            {
               // Example at filtrate Sp.gr 1.0: K gives 292.9 - 64.087 - 227.42 = 1.393, and the
               // other branch gives 137.76 - 137.12 = 0.64.
               switch (aSystem) 
               {
                   case WeightedSystem.K:
                       return 292.9 * aFiltrateSpGr - 64.087 * aFiltrateSpGr * aFiltrateSpGr - 227.42;
                   default:
                       return 137.76 * aFiltrateSpGr-137.12;
               }
            }

            public static double SaltWeightPercent(SaltType aSalt, double aChlorides)
            {              
               // Picks the chloride curve for the salt by the enum's numeric value and inverts it
               // with FindWeightPercent; a value outside 0 to 2 indexes past the array and throws
               // IndexOutOfRangeException.
               return FindWeightPercent(aChlorides, weightToChlorides[(byte)aSalt]);
            }

            public static double SaltConcentration(WeightedSystem aSystem, double aFiltrateSpGr)
            {           
                double result;
                // K uses a quadratic scaled by 0.3505, any other system a plain quadratic; both
                // are ppb until the conversion below. At Sp.gr 1.0 they give 0.3505 * 7.91 ≈ 2.772
                // and 2.1995.
                if (aSystem == WeightedSystem.K)
                    result = 0.3505*(459.87*aFiltrateSpGr*aFiltrateSpGr+889.14*aFiltrateSpGr-1341.1);
                else
                    result = 0.9495 -501.12*aFiltrateSpGr+502.37*aFiltrateSpGr*aFiltrateSpGr;             

                return Density.ppb_to_kgm3(result);
            }

            public static double BrineDensity(SaltType aSalt, double aPercentWeight)
            {
                // Holds the gravity from the chosen curve; a value outside the three salts falls
                // back to 1000, which is then passed through SpGr_to_kgm3 like any gravity.
                double result = 0;
                switch (aSalt)
                {
                    case SaltType.KCl:
                        result = KClSpGr(aPercentWeight);
                        break;
                    case SaltType.NaCl:
                        result = NaClSpGr(aPercentWeight);
                        break;
                    case SaltType.CaCl2:
                        result = CaCl2SpGr(aPercentWeight);
                        break;
                    default:
                        result = 1000;
                        break;
                }
                // Each curve yields a specific gravity, and it becomes kg/m³ only here.
                return SpGr_to_kgm3(result);
            }

            public static double LGSCorrectedVolume(double aMudDensity, double aFiltrateSpGr, double aLGSSpGr)
            {
                // Equal gravities would zero the denominator, so they are refused.
                if (aFiltrateSpGr == aLGSSpGr)
                    throw new ApplicationException("Impossible to calculate when LGS Sp.Gr equal Filtrate Sp.Gr");

                // Mud density goes from kg/m³ to ppg, and the gravities times 8.34 are used on
                // that same ppg scale.
                aMudDensity = Density.kgm3_to_ppg(aMudDensity);
                // Mud position between filtrate and LGS, in percent. Example: 10 ppg mud, filtrate
                // 1.0 and LGS 2.6 give 1.66 / 13.344 * 100 ≈ 12.44.
                return (aMudDensity - aFiltrateSpGr * 8.34) / ((aLGSSpGr - aFiltrateSpGr) * 8.34) * 100;
            }

            public static double LGSCorrectedVolume(double aBrineVolume, double aOilVolume)
            {
                // Overload without gravities: LGS as the volume left after brine and oil.
                return 100 - aBrineVolume - aOilVolume;
            }

            public static double LGSConcentration(double aLGSContent, double aLGSSpGr)
            {
                // 12 percent at Sp.gr 2.6 gives 12 * 10 * 2.6 = 312.
                return VolP_to_kgm3(aLGSContent, aLGSSpGr);
            }

            public static double BrineContentInMud(double aLGSContent)
            {
                // In a two-phase mud everything that is not LGS counts as brine.
                return 100 - aLGSContent;
            }

            public static double BrineContentInMud(double aMudWeight, double aLGSSpGr, double aBrineDensity)
            {
                // Mud and brine densities both move from kg/m³ to ppg, with LGS gravity times 8.34
                // on the same scale; this overload has no equality check, so brine ppg equal to
                // LGS gravity times 8.34 divides by zero.
                aMudWeight = Density.kgm3_to_ppg(aMudWeight);
                aBrineDensity = Density.kgm3_to_ppg(aBrineDensity);
                return (aMudWeight - aLGSSpGr * 8.34) / (aBrineDensity - aLGSSpGr * 8.34) * 100;
            }

            public static double BrineContentInMud(double aMudWeight, double aLGSSpGr, double aBrineDensity, double aOilContent, double aOilDensity)
            {
                // The LGS gravity is scaled by 1000 rather than passed through the converter, so
                // mud, brine and oil densities are used as passed and must be on that same scale.
                aLGSSpGr = aLGSSpGr * 1000;
                // Oil content becomes a fraction, so the oil terms below are weighted by volume
                // share.
                aOilContent = aOilContent / 100; //для избежания дальнейших проблем
                // Example: mud 1200, LGS 2.6 (2600), brine 1100, oil 50 percent at 800 give (1200
                // - 400 - 2600 + 1300) / (1100 - 2600) * 100 ≈ 33.3.
                return (aMudWeight - aOilContent * aOilDensity - aLGSSpGr + aOilContent * aLGSSpGr) / (aBrineDensity - aLGSSpGr) * 100;
            }

            public static double WaterContentInMud(double aBrineContent, double aWaterContent)
            {
                // Water share of the brine applied to the brine share of the mud: brine 80 and
                // water 90 give 72.
                return aBrineContent * aWaterContent / 100;
            }

            public static double SaltContentInMud(double aLGSContent, double aWaterContent, double aOilContent)
            {
                // Salt as the volume left after LGS, water and oil.
                return 100 - aLGSContent - aWaterContent - aOilContent;
            }

            public static double TotalSolidsContent(double aLGSContent, double aSaltContent)
            {
                // Total solids are the plain sum of LGS and salt volume.
                return aLGSContent + aSaltContent;
            }

            //calculate weightpercent with binary search
            private static double FindWeightPercent(double aChlorides, PercentWeightToChlorides aGetChlorides)
            {
                // The search interval for the weight percent starts as 0 to 100.
                double First = 0;
                double Second = 100;
                double Result = 0;
                // Halves the interval until it is no wider than 0.01. From a width of 100 that
                // takes 14 passes, because 100 / 2^13 ≈ 0.012 is still too wide and 100 / 2^14 ≈
                // 0.006 is not.
                while (Second - First > 0.01)
                {
                    Result = (Second + First) / 2;
                    // Relies on the chloride curve rising with weight percent: a midpoint that
                    // overshoots the target becomes the upper bound, otherwise it becomes the
                    // lower bound.
                    if (aGetChlorides(Result) > aChlorides)
                        Second = Result;

                    else
                        First = Result;
                }
                // Returns the last midpoint tried, within about 0.01 of the crossing. A target
                // above the curve's value at 100 converges toward 100 and a target at or below 0
                // converges toward 0, with no error raised. Example: NaCl chlorides of about
                // 65,066 return close to 10.
                return Result;
            }

            //Sp.gr from mass fraction
             private static double NaClSpGr(double aPercentWeight)
            {
                // Quartic in weight percent: 1.000029 at 0 percent and about 1.0726 at 10 percent.
                return 1.000029 + 0.007077645 * aPercentWeight + 0.000015699880 * Math.Pow(aPercentWeight, 2) + 0.000000169733 * Math.Pow(aPercentWeight, 3) + 0.000000003672277 * Math.Pow(aPercentWeight, 4);
            }

            private static double KClSpGr(double aPercentWeight)
            {
                // Cubic in weight percent, 1.000009 at 0 percent.
                return 1.000009 + 0.006369465 * aPercentWeight + 0.00001152084 * Math.Pow(aPercentWeight, 2) + 0.0000003468397 * Math.Pow(aPercentWeight, 3);
            }

            private static double CaCl2SpGr(double aPercentWeight)
            {
                // Quartic with a negative fourth-order term, 1.000059 at 0 percent.
                return 1.000059 + 0.008220851 * aPercentWeight + 0.00002409702 * Math.Pow(aPercentWeight, 2) + 0.000000875209 * Math.Pow(aPercentWeight, 3) - 0.00000001002201 * Math.Pow(aPercentWeight, 4);
            }

            
            ///    Weight Percentage from chlorides presence
            
            private delegate double PercentWeightToChlorides(double aPercentWeight);
            /// <summary>
            /// Delegate table read only by SaltWeightPercent; the position of each entry must keep
            /// matching the SaltType numbering (KCl 0, NaCl 1, CaCl2 2).
            /// </summary>
            private static PercentWeightToChlorides[] weightToChlorides = { new PercentWeightToChlorides(KCl), new PercentWeightToChlorides(NaCl), new PercentWeightToChlorides(CaCl2)};
            //Na Chl
            private static double NaCl(double aPercentWeight)
            {           
                // A fixed factor times the NaCl gravity times 10 times the percent, so the curve
                // is 0 at 0 percent and rises from there; 10 percent gives about 60,662.8 * 1.0726
                // ≈ 65,066.
                return 606.628 * NaClSpGr(aPercentWeight) * 10 * aPercentWeight;
            }

            private static double KCl(double aPercentWeight)
            {               
                // The same product shape as NaCl, with its own factor and the KCl gravity curve.
                return (475.55 * aPercentWeight * 10)*(KClSpGr(aPercentWeight));
            }

            private static double CaCl2(double aPercentWeight)
            {
                // The same product shape again, with its own factor and the CaCl2 gravity curve.
                return aPercentWeight * (CaCl2SpGr(aPercentWeight)) * 10 * 638.8733;
            }        
        }

        #region New calculation
        /// <summary>
        /// Chloride-driven analysis chain: polynomials in chlorides (mg/l) give the water-to-brine
        /// ratio and brine gravity. These feed brine volume, corrected solids and average solids
        /// gravity, and then the HGS, LGS, bentonite and drilled-solids results for weighted and
        /// unweighted fluids.
        /// </summary>
        public static class NewCalculations
        {         
            /// <summary>
            /// Separate enum from FormateMud.SaltType with the same member names; values of one
            /// cannot be passed where the other is expected without a cast.
            /// </summary>
            public enum SaltType
            {
                /// <summary>
                /// Potassium Chloride
                /// </summary>
                KCl,

                /// <summary>
                ///  Sodium Chloride
                /// </summary>
                NaCl,

                /// <summary>
                /// Calcium Chloride
                /// </summary>
                CaCl2
            }

            public static double CaCO3Vol(double CaCO3_SG, double CaCO3Conc)
            {
                // Concentration over 3.5049 times gravity, the inverse of CaCO3Conc. Example:
                // 35.049 at Sp.gr 2.0 gives 5.
                return CaCO3Conc / (3.5049 * CaCO3_SG);
            }

            public static double CaCO3Conc(double CaCO3_SG, double CaCO3Vol)
            {
                // 5 at Sp.gr 2.0 gives back 35.049. Note that 8.345 * 42 = 350.49 = 100 * 3.5049,
                // the product the concentration methods below apply before ppb_to_kgm3; this
                // method returns its product without that conversion.
                return CaCO3Vol * (3.5049 * CaCO3_SG);
            }

            public static double WaterToBrineRatio(SaltType aSalt, double aChlorides_mgPerLt)
            {
                // Stays 0 for a value outside the three salts, in which case BrineVolP divides by
                // zero and yields infinity or NaN.
                double result = 0;
                switch (aSalt)
                {
                    case SaltType.NaCl:
                        // Each curve has constant term 1, so zero chlorides means water is the
                        // whole brine; the negative linear term takes the ratio below 1 as
                        // chlorides rise from zero.
                        result = 0.00000000000000000401550562 * Math.Pow(aChlorides_mgPerLt, 3) - 0.00000000000153006246 * Math.Pow(aChlorides_mgPerLt, 2) - 0.000000451480387 * aChlorides_mgPerLt + 1;
                        break;
                    case SaltType.CaCl2:
                        result = -0.000000000000000000000006153715 * Math.Pow(aChlorides_mgPerLt, 4) + 0.000000000000000004834687 * Math.Pow(aChlorides_mgPerLt, 3) - 0.000000000001617545 * Math.Pow(aChlorides_mgPerLt, 2) - 0.0000002502983 * aChlorides_mgPerLt + 1;
                        break;
                    case SaltType.KCl:
                        result = -0.000000000000000000559735175 * Math.Pow(aChlorides_mgPerLt, 3) + 0.00000000000012533097 * Math.Pow(aChlorides_mgPerLt, 2) - 0.000000894308882 * aChlorides_mgPerLt + 1;
                        break;
                }
                return result;
            }

            public static double BrineWeight(SaltType aSalt, double aChlorides_mgPerLt)
            {
                // Stays 0 for a value outside the three salts.
                double result = 0;
                switch (aSalt)
                {
                    case SaltType.NaCl:
                        // These cubics have no constant term, so zero chlorides give 0.
                        result = 0.00000000000000000168249102 * Math.Pow(aChlorides_mgPerLt, 3) - 0.00000000000173258007 * Math.Pow(aChlorides_mgPerLt, 2) + 0.00000164250169 * aChlorides_mgPerLt;
                        break;
                    case SaltType.CaCl2:
                        result = 0.000000000000000001250089 * Math.Pow(aChlorides_mgPerLt, 3) - 0.000000000001654522 * Math.Pow(aChlorides_mgPerLt, 2) + 0.00000153943 * Math.Pow(aChlorides_mgPerLt, 1);
                        break;
                    case SaltType.KCl:
                        result = 0.0000000000000000023101217264 * Math.Pow(aChlorides_mgPerLt, 3) - 0.000000000002500530760 * Math.Pow(aChlorides_mgPerLt, 2) + 0.0000021024121678 * aChlorides_mgPerLt;
                        break;
                }
                // Scaled from a fraction to percent.
                return result * 100;
            }

            public static double WaterInBrine(SaltType aSalt, double aChlorides_mgPerLt)
            {
                // Ratio as a percent: 1 at zero chlorides gives 100.
                return WaterToBrineRatio(aSalt, aChlorides_mgPerLt) * 100;
            }

            public static double SaltInBrine(SaltType aSalt, double aChlorides_mgPerLt)
            {
                // Recomputes the ratio WaterInBrine uses, so the two results always add to 100.
                double aWaterInBrine = WaterToBrineRatio(aSalt, aChlorides_mgPerLt) * 100;
                return 100 - aWaterInBrine;
            }
            /// <summary>
            /// Brine Vol.P = Ret. Water (vol.%) / (Sw/Sb)
            /// </summary>
            /// <param name="aSalt">Salt type</param>
            /// <param name="aChlorides_mgPerLt">Chloride level</param>
            /// <param name="aRetorWaterVolP">Retor Water Vol.P</param>
            public static double BrineVolP(SaltType aSalt, double aChlorides_mgPerLt, double aRetorWaterVolP)
            {
                // Example: retort water 20 with a ratio of 0.8 gives 25 percent brine.
                return aRetorWaterVolP / WaterToBrineRatio(aSalt, aChlorides_mgPerLt);
            }

            private static double NaClSpGr(double aChlorides_mgPerLt)
            {
                // At zero chlorides this gives 1.000518420; the CaCl2 and KCl curves below also
                // start near 1.
                return 0.00000000000000000196630992 * Math.Pow(aChlorides_mgPerLt, 3) - 0.0000000000010804407 * Math.Pow(aChlorides_mgPerLt, 2) + 0.00000119429937 * aChlorides_mgPerLt + 1.000518420;
            }

            private static double CaCl2SpGr(double aChlorides_mgPerLt)
            {
                return 0.0000000000000000007299147 * Math.Pow(aChlorides_mgPerLt, 3) - 0.0000000000007272017 * Math.Pow(aChlorides_mgPerLt, 2) + 0.000001327042 * aChlorides_mgPerLt + 1.000171;
            }

            private static double KClSpGr(double aChlorides_mgPerLt)
            {
                return -0.00000000000000000167008105 * Math.Pow(aChlorides_mgPerLt, 3) + 0.000000000000409168667 * Math.Pow(aChlorides_mgPerLt, 2) + 0.00000118691541 * aChlorides_mgPerLt + 0.999990270550;
            }

            /// <summary>
            /// Get Brine specific gravity
            /// </summary>
            /// <param name="aSalt">Salt type</param>
            /// <param name="aChlorides_mgPerLt">Chlorides level</param>
            /// <returns>'Brine Sp.gr.</returns>
            public static double BrineSpGr(SaltType aSalt, double aChlorides_mgPerLt)
            {
                // Stays 0 for a value outside the three salts, which drops the brine mass term
                // from the average-gravity balance.
                double result = 0;
                switch (aSalt)
                {
                    case SaltType.NaCl:
                        result = NaClSpGr(aChlorides_mgPerLt);
                        break;
                    case SaltType.CaCl2:
                        result = CaCl2SpGr(aChlorides_mgPerLt);
                        break;
                    case SaltType.KCl:
                        result = KClSpGr(aChlorides_mgPerLt);
                        break;
                }
                return result;
            }

            /// <summary>
            /// Calculate Corrected Solids Vol.P (for unweighted and weighted fluids)
            /// </summary>
            /// <param name="aOilContentVolP">Oil Content Vol. P</param>
            /// <param name="aSalt">Salt type</param>
            /// <param name="aChlorides_mgPerLt">Chlorides</param>
            /// <param name="aRetorWaterVolP">Retor Water Vol.P</param>
            public static double CorrectedSolidsVolP(double aOilContentVolP, SaltType aSalt, double aChlorides_mgPerLt, double aRetorWaterVolP)
            {
                // Subtracts the brine volume rather than the raw retort water, so the dissolved
                // salt counts as liquid and less volume is left for solids.
                double aBrineVol = BrineVolP(aSalt, aChlorides_mgPerLt, aRetorWaterVolP);
                // Example: oil 50 and brine 25 leave 25; there is no clamp, so phases over 100
                // give a negative value.
                return 100 - aOilContentVolP - aBrineVol;
            }
            /// <summary>
            /// Calculate Average SpGr of Solids(needs for weighted fluids) 
            /// </summary>
            /// <param name="aSalt">Salt type</param>
            /// <param name="aOilContentVolP">Oil Content Vol.P</param>
            /// <param name="aMud_SG">Mud Sp.Gr</param>
            /// <param name="aChlorides_mgPerLt">Chlorides mg/l</param>
            /// <param name="aRetorWaterVolP">Retor Water Vol.P</param>
            /// <returns>Solids AVG SpGr.</returns>
            public static double CorrectedSolidsSG_avgSGOfSolids(SaltType aSalt, double aOilContentVolP, double aMud_SG, double aChlorides_mgPerLt, double aOil_SG, double aRetorWaterVolP)
            {

                // Despite the parameter name, the mud value is taken as kg/m³ and converted to a
                // gravity here.
                double aMudSPGR = kgm3_to_SpGr(aMud_SG);
                // This and the next two calls each recompute the water-to-brine ratio from
                // chlorides; nothing is cached between them.
                double aCorSolidVolP = CorrectedSolidsVolP(aOilContentVolP, aSalt, aChlorides_mgPerLt, aRetorWaterVolP);
                double aBrineSpGr = BrineSpGr(aSalt, aChlorides_mgPerLt);
                double aBrineVolP = BrineVolP(aSalt, aChlorides_mgPerLt, aRetorWaterVolP);

                // Mass balance in fractions: mud gravity less the brine and oil mass shares, over
                // the solids fraction. Example: mud 1.5, brine 25 at 1.1, oil 50 at 0.8 and solids
                // 25 give (1.5 - 0.275 - 0.4) / 0.25 = 3.3; zero solids divides by zero.
                return (aMudSPGR - aBrineVolP * aBrineSpGr / 100 - aOilContentVolP * aOil_SG / 100) / (aCorSolidVolP / 100);
            }

            public static double LGS_VolP_UWeighted(double aOilContentVolP, SaltType aSalt, double aChlorides_mgPerLt, double aRetorWaterVolP)
            {
                // In an unweighted fluid all corrected solids are counted as LGS.
                return CorrectedSolidsVolP(aOilContentVolP, aSalt, aChlorides_mgPerLt, aRetorWaterVolP);
            }

            public static double LGS_Conc_UWeighted(double aOilContentVolP, SaltType aSalt, double aChlorides_mgPerLt, double aRetorWaterVolP, double aLGS_SG)
            {
                double aLGS_VolP = LGS_VolP_UWeighted(aOilContentVolP, aSalt, aChlorides_mgPerLt, aRetorWaterVolP);
                // Volume percent times 8.345 times 42 times gravity over 100 gives a ppb figure,
                // then converted to kg/m³. Example: 10 percent at Sp.gr 2.6 gives 91.13 ppb before
                // conversion.
                return Density.ppb_to_kgm3(aLGS_VolP * 8.345 * 42 * aLGS_SG / 100);
            }


            /// <summary>
            /// Calculate HGS Vol.P
            /// </summary>
            /// <returns>HGS Vol.P</returns>
            public static double HGS_VolP_Weighted(SaltType aSalt, double aOilContentVolP, double aMud_SG, double aChlorides_mgPerLt, double aOil_SG, double LGS_SG, double HGS_SG, double aRetorWaterVolP)
            {
                // The average-gravity call already computes corrected solids internally, and the
                // next line computes them again from the same inputs.
                double aSolidsAVG_SG = CorrectedSolidsSG_avgSGOfSolids(aSalt, aOilContentVolP, aMud_SG, aChlorides_mgPerLt, aOil_SG, aRetorWaterVolP);
                double aCorSolidVolP = CorrectedSolidsVolP(aOilContentVolP, aSalt, aChlorides_mgPerLt, aRetorWaterVolP);

                double rslt;

                // The split needs HGS heavier than LGS; otherwise the method returns 0 instead of
                // dividing by a zero or negative gap.
                if (HGS_SG - LGS_SG > 0)
                {
                    // Example: solids 25, average 3.3, LGS 2.6 and HGS 4.2 give 25 * 0.7 / 1.6 ≈
                    // 10.94. An average below LGS gives a negative value, which is not clamped.
                    rslt = aCorSolidVolP * (aSolidsAVG_SG - LGS_SG) / (HGS_SG - LGS_SG);
                }
                else
                {
                    rslt = 0;
                }
                return rslt;
            }


            public static double HGS_Conc_Weighted(SaltType aSalt, double aOilContentVolP, double aMud_SG, double aChlorides_mgPerLt, double aOil_SG, double LGS_SG, double HGS_SG, double aRetorWaterVolP)
            {
                double aHGS_VolP = HGS_VolP_Weighted(aSalt, aOilContentVolP, aMud_SG, aChlorides_mgPerLt, aOil_SG, LGS_SG, HGS_SG, aRetorWaterVolP);
                // Same ppb formula as LGS_Conc_UWeighted, using the HGS gravity.
                return Density.ppb_to_kgm3(aHGS_VolP * 8.345 * 42 * HGS_SG / 100);
            }

            /// <summary>
            /// Calculate LGS Vol.P in OBM
            /// </summary>
            /// <param name="aOilContentVolP">Drilling fluid oil content</param>
            /// <returns>LGS Vol.P</returns> 
            public static double LGS_VolP_Weighted(SaltType aSalt, double aOilContentVolP, double aMud_SG, double aChlorides_mgPerLt, double aOil_SG, double LGS_SG, double HGS_SG, double aRetorWaterVolP)
            {
                double aHGS_VolP = HGS_VolP_Weighted(aSalt, aOilContentVolP, aMud_SG, aChlorides_mgPerLt, aOil_SG, LGS_SG, HGS_SG, aRetorWaterVolP);
                double aCorSolidVolP = CorrectedSolidsVolP(aOilContentVolP, aSalt, aChlorides_mgPerLt, aRetorWaterVolP);
                // LGS is the remaining solids: with the HGS example, 25 - 10.94 ≈ 14.06. When
                // HGS_SG is not above LGS_SG, HGS is 0 and all solids count as LGS.
                return aCorSolidVolP - aHGS_VolP;
            }

            public static double LGS_Conc_Weighted(SaltType aSalt, double aOilContentVolP, double aMud_SG, double aChlorides_mgPerLt, double aOil_SG, double LGS_SG, double HGS_SG, double aRetorWaterVolP)
            {
                double aLGS_VolP = LGS_VolP_Weighted(aSalt, aOilContentVolP, aMud_SG, aChlorides_mgPerLt, aOil_SG, LGS_SG, HGS_SG, aRetorWaterVolP);
                // Same ppb formula, using the LGS gravity.
                return Density.ppb_to_kgm3(aLGS_VolP * 8.345 * 42 * LGS_SG / 100);
            }

            /// <summary>
            /// Calculate Bentonite Volume in water phase
            /// </summary>
            /// <param name="aMud_CEC">Drilling Fluid CEC</param>
            /// <param name="aBentonite_CEC">Bentonite CEC</param>
            /// <param name="aBentonite_SG">Bentonite Sp.gr</param>
            /// <param name="aDrilledSolids_CEC">Drilled Solids Cation Exchange Capacity</param>
            /// <returns>Bentonite Vol.P</returns>
            public static double BentoniteVolP(double aMud_CEC, double aBentonite_CEC, double aDrilledSolids_CEC, double aBentonite_SG)
            {
                double result;
                // A zero CEC total or a zero bentonite gravity makes the result 0 instead of a
                // division by zero.
                if (aBentonite_CEC + aDrilledSolids_CEC == 0 || aBentonite_SG == 0)
                {
                    result = 0;
                }
                else
                {
                    // Mud CEC times the bentonite share of total CEC, over 3.5049 times bentonite
                    // gravity. Example: 20, 65, 15 and 2.6 give 16.25 / 9.113 ≈ 1.78 before the
                    // final conversion.
                    result = aMud_CEC * (aBentonite_CEC / (aBentonite_CEC + aDrilledSolids_CEC)) / (3.5049 * aBentonite_SG);
                }

                // Every result, the zero case included, passes through kgm3_to_ppb before it is
                // returned.
                return Density.kgm3_to_ppb(result);
            }

            public static double BentoniteConc(double aMud_CEC, double aBentonite_CEC, double aDrilledSolids_CEC, double aBentonite_SG)
            {
                // Same bentonite share as BentoniteVolP but without its guard, so a zero CEC total
                // gives a double division by zero, NaN when the bentonite CEC is also 0.
                return aMud_CEC * (aBentonite_CEC / (aBentonite_CEC + aDrilledSolids_CEC));
            }



            /// <summary>
            /// Calculate Drilled Solids Vol.P in Weighted system
            /// </summary>
            /// <param name="aCaCo3_VolP">CaCO3 Vol.P</param>
            /// <param name="aMud_CEC">CEC of Drilling Fluid</param>
            /// <param name="aBentonite_CEC">Bentonite CEC</param>
            /// <param name="aBentonite_SG">Bentonite Sp.gr</param>
            /// <returns>Drilled Solids Vol.P</returns> 
            public static double DrilledSolidsVolP_Weighted(double aCaCo3_VolP, double aOilContentVolP, SaltType aSalt, double aChlorides_mgPerLt, double aRetorWaterVolP, double aMud_CEC, double aBentonite_CEC, double aDrilledSolids_CEC, double aBentonite_SG, double aMud_SG, double aOil_SG, double LGS_SG, double HGS_SG)
            {
                // Corrected solids, bentonite and HGS are each rebuilt from the raw inputs; the
                // CaCO3 volume arrives from the caller, for example from CaCO3Vol.
                double aSolidsVolP = CorrectedSolidsVolP(aOilContentVolP, aSalt, aChlorides_mgPerLt, aRetorWaterVolP);
                double aBentonite_VolP = BentoniteVolP(aMud_CEC, aBentonite_CEC, aDrilledSolids_CEC, aBentonite_SG);
                double aHGS_VolP = HGS_VolP_Weighted(aSalt, aOilContentVolP, aMud_SG, aChlorides_mgPerLt, aOil_SG, LGS_SG, HGS_SG, aRetorWaterVolP);
                // Nothing keeps this difference positive when the subtracted phases exceed the
                // corrected solids.
                return aSolidsVolP - aBentonite_VolP - aCaCo3_VolP - aHGS_VolP;
            }

            /// <summary>
            /// Calculate Drilled Solids Concentration(kg/m³) in Weighted system
            /// </summary>
            /// <param name="aCaCo3_VolP">CaCO3 Vol.P</param>
            /// <param name="aMud_CEC">CEC of Drilling Fluid</param>
            /// <param name="aBentonite_CEC">Bentonite CEC</param>
            /// <param name="aBentonite_SG">Bentonite Sp.gr</param>
            /// <param name="aDrilledSolids_CEC">CEC of drilled solids</param>    
            /// <param name="aDrilledSolidsSG">Drilled Solids Sp.gr</param>
            /// <returns>Drilled Solids Concentration(kg/m³)</returns>
            public static double DrilledSolidsConc_Weighted(double aCaCo3_VolP, double aOilContentVolP, SaltType aSalt, double aChlorides_mgPerLt, double aRetorWaterVolP, double aMud_CEC, double aBentonite_CEC, double aDrilledSolids_CEC, double aBentonite_SG, double aMud_SG, double aOil_SG, double LGS_SG, double HGS_SG, double aDrilledSolidsSG)
            {
                double aDrilled_Solids_VolP = DrilledSolidsVolP_Weighted(aCaCo3_VolP, aOilContentVolP, aSalt, aChlorides_mgPerLt, aRetorWaterVolP, aMud_CEC, aBentonite_CEC, aDrilledSolids_CEC, aBentonite_SG, aMud_SG, aOil_SG, LGS_SG, HGS_SG);
                // Same ppb formula as the other concentration methods, using the drilled solids
                // gravity and volume.
                return Density.ppb_to_kgm3(aDrilledSolidsSG * aDrilled_Solids_VolP * 8.345 * 42 / 100);
            }

            /// <summary>
            /// Calculate Drilled Solids Volume Percent in balanced or non weighted fluids
            /// </summary>
            /// <param name="aOilContentVolP">Oil Content Vol. Percent</param>
            /// <param name="aCaCo3_VolP">CaCo3 Vol. Percent</param>
            /// <param name="aMud_CEC">Mud CEC</param>
            /// <param name="aBentonite_CEC">Bentonite CEC</param>
            /// <returns>Drilled Solids Vol. Percent</returns>        
            public static double DrilledSolidsVolP_UnWeighted(double aCaCo3_VolP, double aOilContentVolP, SaltType aSalt, double aChlorides_mgPerLt, double aRetorWaterVolP, double aMud_CEC, double aBentonite_CEC, double aDrilledSolids_CEC, double aBentonite_SG)
            {
                double aSolidsVolP = CorrectedSolidsVolP(aOilContentVolP, aSalt, aChlorides_mgPerLt, aRetorWaterVolP);
                double aBentonite_VolP = BentoniteVolP(aMud_CEC, aBentonite_CEC, aDrilledSolids_CEC, aBentonite_SG);
                // Unweighted form: the same subtraction without an HGS term.
                return aSolidsVolP - aBentonite_VolP - aCaCo3_VolP;
            }

            public static double DrilledSolidsConc_UnWeighted(double aCaCo3_VolP, double aOilContentVolP, SaltType aSalt, double aChlorides_mgPerLt, double aRetorWaterVolP, double aMud_CEC, double aBentonite_CEC, double aDrilledSolids_CEC, double aBentonite_SG, double aDrilledSolidsSG)
            {
                double aDrilled_Solids_VolP = DrilledSolidsVolP_UnWeighted(aCaCo3_VolP, aOilContentVolP, aSalt, aChlorides_mgPerLt, aRetorWaterVolP, aMud_CEC, aBentonite_CEC, aDrilledSolids_CEC, aBentonite_SG);
                // Same ppb formula, applied to the unweighted drilled solids volume.
                return Density.ppb_to_kgm3(aDrilledSolidsSG * aDrilled_Solids_VolP * 8.345 * 42 / 100);
            }

            /// <summary>
            /// Calcuate Drilled Solids Sp.Gr in balanced or unweigted fluids
            /// </summary>
            /// <param name="aOilContentVolP">Oil content vol. percent</param>
            /// <param name="aCaCo3_VolP">CaCo3 vol. percent</param>
            /// <param name="aMud_CEC">Mud CEC</param>
            /// <param name="aBentonite_CEC">Bentonite CEC</param>
            /// <param name="aBentonite_SG">Bentonite Sp.gr</param>
            /// <param name="aDrilledSolids_CEC">Drilled Solids CEC</param>
            /// <param name="aCaCo3_SG">CaCo3 Sp.Gr</param>
            /// <returns>Drilled Solids Sp.Gr</returns> 
            public static double DrilledSolidsSG_UnWeighted(double aCaCo3_VolP, double aOilContentVolP, SaltType aSalt, double aChlorides_mgPerLt, double aRetorWaterVolP, double aMud_CEC, double aBentonite_CEC, double aDrilledSolids_CEC, double aBentonite_SG, double aMud_SG, double aOil_SG, double aCaCo3_SG)
            {
                // Four separate chains run here, and each one recomputes brine volume from
                // chlorides.
                double aDrilledSolids_VolP = DrilledSolidsVolP_UnWeighted(aCaCo3_VolP, aOilContentVolP, aSalt, aChlorides_mgPerLt, aRetorWaterVolP, aMud_CEC, aBentonite_CEC, aDrilledSolids_CEC, aBentonite_SG);
                double aSolidsAVG_SG = CorrectedSolidsSG_avgSGOfSolids(aSalt, aOilContentVolP, aMud_SG, aChlorides_mgPerLt, aOil_SG, aRetorWaterVolP);
                double aSolids_VolP = CorrectedSolidsVolP(aOilContentVolP, aSalt, aChlorides_mgPerLt, aRetorWaterVolP);
                double aBentonite_VolP = BentoniteVolP(aMud_CEC, aBentonite_CEC, aDrilledSolids_CEC, aBentonite_SG);
                // Solids mass left after CaCO3 and bentonite mass, divided by the drilled solids
                // volume; a zero drilled volume divides by zero.
                return (aSolids_VolP * aSolidsAVG_SG - aCaCo3_VolP * aCaCo3_SG - aBentonite_VolP * aBentonite_SG) / aDrilledSolids_VolP;
            }

            /// <summary>
            /// Calculate Drilled Solids Sp.Gr in weighted system
            /// </summary>
            /// <param name="aCaCo3_VolP">CaCO3 Vol. Percent</param>
            /// <param name="aMud_CEC">Mud CEC</param>
            /// <param name="aBentonite_CEC">Bentonite CEC</param>
            /// <param name="aBentonite_SG">Bentonite specific gravity</param>
            /// <param name="aDrilledSolids_CEC">Drilled solids CEC Percent</param>
            /// <param name="aCaCo3_SG">CaCO3 Sp.Gr</param>
            /// <returns>Drilled Solids Sp.Gr</returns>
            public static double DrilledSolidsSG_Weighted(double aCaCo3_VolP, double aOilContentVolP, SaltType aSalt, double aChlorides_mgPerLt, double aRetorWaterVolP, double aMud_CEC, double aBentonite_CEC, double aDrilledSolids_CEC, double aBentonite_SG, double aMud_SG, double aOil_SG, double aCaCo3_SG, double HGS_SG, double LGS_SG)
            {
                // This signature takes HGS_SG before LGS_SG, while the helpers take LGS_SG first;
                // the calls pass the two in the helpers' order.
                double aDrilledSolids_VolP = DrilledSolidsVolP_Weighted(aCaCo3_VolP, aOilContentVolP, aSalt, aChlorides_mgPerLt, aRetorWaterVolP, aMud_CEC, aBentonite_CEC, aDrilledSolids_CEC, aBentonite_SG, aMud_SG, aOil_SG, LGS_SG, HGS_SG);
                double aSolidsAVG_SG = CorrectedSolidsSG_avgSGOfSolids(aSalt, aOilContentVolP, aMud_SG, aChlorides_mgPerLt, aOil_SG, aRetorWaterVolP);
                double aSolids_VolP = CorrectedSolidsVolP(aOilContentVolP, aSalt, aChlorides_mgPerLt, aRetorWaterVolP);
                double aBentonite_VolP = BentoniteVolP(aMud_CEC, aBentonite_CEC, aDrilledSolids_CEC, aBentonite_SG);
                double aHGS_VolP = HGS_VolP_Weighted(aSalt, aOilContentVolP, aMud_SG, aChlorides_mgPerLt, aOil_SG, LGS_SG, HGS_SG, aRetorWaterVolP);
                // Also removes the HGS mass before dividing by the drilled solids volume.
                return (aSolids_VolP * aSolidsAVG_SG - aCaCo3_VolP * aCaCo3_SG - aBentonite_VolP * aBentonite_SG - aHGS_VolP * HGS_SG) / aDrilledSolids_VolP;
            }
        }
        #endregion

        #region OBM_New
        /// <summary>
        /// Oil-based mud version of the NewCalculations chain, driven by NaCl and CaCl2 mass
        /// fractions and retort water content instead of chlorides. It has no bentonite term, so
        /// drilled solids are corrected solids less CaCO3, and less HGS in the weighted forms.
        /// </summary>
        public static class NewCalculations_OBM
        {
            public static double BrineDensity(double MF_NaCl, double MF_CaCl2)
            {
                // Quadratic in both mass fractions with a cross term, 0.99707 with no salt;
                // BrineSpGr uses this value directly as a gravity.
                return 0.99707 + 0.006504 * MF_NaCl + 0.007923 * MF_CaCl2 + 0.00008334 * MF_NaCl * MF_CaCl2 + 0.00004395 * Math.Pow(MF_NaCl, 2) + 0.00004964 * Math.Pow(MF_CaCl2, 2);
            }

            public static double BrineVolP(double MF_NaCl, double MF_CaCl2, double WaterContent)
            { 
                double aBrineDensity = BrineDensity(MF_NaCl, MF_CaCl2);
                // Water volume times 100 / (100 - salts), divided by brine density. Example: water
                // 20 with no salt gives 2000 / 99.707 ≈ 20.06; salt fractions totalling 100 zero
                // the denominator.
                return 100 * WaterContent / (aBrineDensity * (100 - MF_CaCl2 - MF_NaCl));
            }

            public static double CaCO3Vol(double CaCO3_SG, double CaCO3Conc)
            {
                // Same form and factor 3.5049 as NewCalculations.CaCO3Vol, kept as a separate
                // copy.
                return CaCO3Conc / (3.5049 * CaCO3_SG);
            }

            public static double CaCO3Conc(double CaCO3_SG, double CaCO3Vol)
            {
                // Inverse of CaCO3Vol here, with no ppb conversion.
                return CaCO3Vol * (3.5049 * CaCO3_SG);
            }

            public static double BrineSpGr(double MF_NaCl, double MF_CaCl2)
            {
                // No conversion: the density polynomial's value is returned as the gravity.
                return BrineDensity(MF_NaCl, MF_CaCl2);
            }

            /// <summary>
            /// Calculate Corrected Solids Vol.P (for unweighted and weighted fluids)
            /// </summary>
            /// <param name="aOilContentVolP">Oil Content Vol. P</param>
            public static double CorrectedSolidsVolP(double aOilContentVolP, double MF_NaCl, double MF_CaCl2, double WaterContent)
            {
                double aBrineVol = BrineVolP(MF_NaCl, MF_CaCl2, WaterContent);
                // Example: oil 50 with brine 20.06 leaves 29.94; there is no clamp.
                return 100 - aOilContentVolP - aBrineVol;
            }

            /// <summary>
            /// Calculate Average SpGr of Solids(needs for weighted fluids) 
            /// </summary>
            /// <param name="aOilContentVolP">Oil Content Vol.P</param>
            /// <param name="aMud_SG">Mud Sp.Gr</param>
            /// <returns>Solids AVG SpGr.</returns>
            public static double CorrectedSolidsSG_avgSGOfSolids(double MF_NaCl, double MF_CaCl2, double WaterContent, double aOilContentVolP, double aMud_SG, double aOil_SG)
            { 
                // Qualified call to the outer helper; the mud value in kg/m³ becomes a gravity.
                double aMudSPGR = SolidsAnalysis.kgm3_to_SpGr(aMud_SG);
                double aCorSolidVolP = CorrectedSolidsVolP(aOilContentVolP, MF_NaCl, MF_CaCl2, WaterContent);
                double aBrineSpGr = BrineSpGr(MF_NaCl, MF_CaCl2);
                double aBrineVolP = BrineVolP(MF_NaCl, MF_CaCl2, WaterContent);

                // Same mass balance as the chloride version; zero corrected solids divides by
                // zero.
                return (aMudSPGR - aBrineVolP * aBrineSpGr / 100 - aOilContentVolP * aOil_SG / 100) / (aCorSolidVolP / 100);
            }

            public static double LGS_VolP_UWeighted(double aOilContentVolP, double MF_NaCl, double MF_CaCl2, double WaterContent)
            {
                // All corrected solids count as LGS in an unweighted fluid.
                return CorrectedSolidsVolP(aOilContentVolP, MF_NaCl, MF_CaCl2, WaterContent);
            }

            /// <summary>
            /// Parameter order differs from LGS_VolP_UWeighted, with the LGS gravity before water
            /// content, so positional callers must follow this order.
            /// </summary>
            public static double LGS_Conc_UWeighted(double aOilContentVolP, double MF_NaCl, double MF_CaCl2, double aLGS_SG, double WaterContent)
            {
                double aLGS_VolP = LGS_VolP_UWeighted(aOilContentVolP, MF_NaCl, MF_CaCl2, WaterContent);
                return Density.ppb_to_kgm3(aLGS_VolP * 8.345 * 42 * aLGS_SG / 100);
            }


            /// <summary>
            /// Calculate HGS Vol.P
            /// </summary>
            /// <returns>HGS Vol.P</returns>
            public static double HGS_VolP_Weighted(double MF_NaCl, double MF_CaCl2, double WaterContent, double aOilContentVolP, double aMud_SG, double aOil_SG, double LGS_SG, double HGS_SG)
            {
                double aSolidsAVG_SG = CorrectedSolidsSG_avgSGOfSolids(MF_NaCl, MF_CaCl2, WaterContent, aOilContentVolP, aMud_SG, aOil_SG);
                double aCorSolidVolP = CorrectedSolidsVolP(aOilContentVolP, MF_NaCl, MF_CaCl2, WaterContent);

                // HGS must be heavier than LGS for the split; otherwise the method returns 0.
                if (HGS_SG - LGS_SG > 0)
                {
                    // Corrected solids times where the average gravity sits between LGS and HGS.
                    return aCorSolidVolP * (aSolidsAVG_SG - LGS_SG) / (HGS_SG - LGS_SG);
                }
                return 0;
            }


            public static double HGS_Conc_Weighted(double MF_NaCl, double MF_CaCl2,double WaterContent, double aOilContentVolP, double aMud_SG,  double aOil_SG, double LGS_SG, double HGS_SG)
            {
                double aHGS_VolP = HGS_VolP_Weighted(MF_NaCl, MF_CaCl2, WaterContent, aOilContentVolP, aMud_SG,  aOil_SG, LGS_SG, HGS_SG);
                return Density.ppb_to_kgm3(aHGS_VolP * 8.345 * 42 * HGS_SG / 100);
            }

            /// <summary>
            /// Calculate LGS Vol.P in OBM
            /// </summary>
            /// <param name="aOilContentVolP">Drilling fluid oil content</param>
            /// <returns>LGS Vol.P</returns> 
            public static double LGS_VolP_Weighted(double MF_NaCl, double MF_CaCl2, double WaterContent, double aOilContentVolP, double aMud_SG, double aOil_SG, double LGS_SG, double HGS_SG)
            {
                double aHGS_VolP = HGS_VolP_Weighted(MF_NaCl, MF_CaCl2, WaterContent, aOilContentVolP, aMud_SG, aOil_SG, LGS_SG, HGS_SG);
                double aCorSolidVolP = CorrectedSolidsVolP(aOilContentVolP, MF_NaCl, MF_CaCl2, WaterContent);
                // LGS as corrected solids less HGS; all solids when HGS came back 0.
                return aCorSolidVolP - aHGS_VolP;
            }

            public static double LGS_Conc_Weighted(double MF_NaCl, double MF_CaCl2, double WaterContent, double aOilContentVolP, double aMud_SG, double aOil_SG, double LGS_SG, double HGS_SG)
            {
                double aLGS_VolP = LGS_VolP_Weighted(MF_NaCl, MF_CaCl2, WaterContent, aOilContentVolP, aMud_SG, aOil_SG, LGS_SG, HGS_SG);
                return Density.ppb_to_kgm3(aLGS_VolP * 8.345 * 42 * LGS_SG / 100);
            }


            /// <summary>
            /// Calculate Drilled Solids Vol.P in Weighted system
            /// </summary>
            /// <param name="aCaCo3_VolP">CaCO3 Vol.P</param>
            /// <returns>Drilled Solids Vol.P</returns> 
            public static double DrilledSolidsVolP_Weighted(double MF_NaCl, double MF_CaCl2, double WaterContent, double aCaCo3_VolP, double aOilContentVolP, double aMud_SG, double aOil_SG, double LGS_SG, double HGS_SG)
            {              
                double aSolidsVolP = CorrectedSolidsVolP(aOilContentVolP, MF_NaCl, MF_CaCl2, WaterContent);
                double aHGS_VolP = HGS_VolP_Weighted(MF_NaCl, MF_CaCl2, WaterContent, aOilContentVolP, aMud_SG, aOil_SG, LGS_SG, HGS_SG);
                // No bentonite term is subtracted in this class.
                return aSolidsVolP - aCaCo3_VolP - aHGS_VolP;
            }

            /// <summary>
            /// Calculate Drilled Solids Concentration(kg/m³) in Weighted system
            /// </summary>
            /// <param name="aCaCo3_VolP">CaCO3 Vol.P</param>
            /// <param name="aDrilledSolidsSG">Drilled Solids Sp.gr</param>
            /// <returns>Drilled Solids Concentration(kg/m³)</returns>
            public static double DrilledSolidsConc_Weighted(double MF_NaCl, double MF_CaCl2,double WaterContent, double aCaCo3_VolP, double aOilContentVolP, double aMud_SG, double aOil_SG, double LGS_SG, double HGS_SG, double aDrilledSolidsSG)
            {
                double aDrilled_Solids_VolP = DrilledSolidsVolP_Weighted(MF_NaCl, MF_CaCl2, WaterContent, aCaCo3_VolP, aOilContentVolP, aMud_SG,  aOil_SG, LGS_SG, HGS_SG);
                // Same ppb formula as the other concentration methods.
                return Density.ppb_to_kgm3(aDrilledSolidsSG * aDrilled_Solids_VolP * 8.345 * 42 / 100);
            }

            /// <summary>
            /// Calculate Drilled Solids Volume Percent in balanced or non weighted fluids
            /// </summary>
            /// <param name="aOilContentVolP">Oil Content Vol. Percent</param>
            /// <param name="aCaCo3_VolP">CaCo3 Vol. Percent</param>
            /// <returns>Drilled Solids Vol. Percent</returns>        
            public static double DrilledSolidsVolP_UnWeighted(double MF_NaCl, double MF_CaCl2, double aCaCo3_VolP, double aOilContentVolP, double WaterContent)
            {
                // The parameter order here (salts, CaCO3, oil, water) differs from the weighted
                // form (salts, water, CaCO3, oil).
                double aSolidsVolP = CorrectedSolidsVolP(aOilContentVolP, MF_NaCl, MF_CaCl2, WaterContent);
                return aSolidsVolP - aCaCo3_VolP; 
            }
           

            public static double DrilledSolidsConc_UnWeighted(double MF_NaCl, double MF_CaCl2, double aCaCo3_VolP, double aOilContentVolP, double aDrilledSolidsSG, double WaterContent)
            {
                double aDrilled_Solids_VolP = DrilledSolidsVolP_UnWeighted(MF_NaCl, MF_CaCl2, aCaCo3_VolP, aOilContentVolP, WaterContent);
                return Density.ppb_to_kgm3(aDrilledSolidsSG * aDrilled_Solids_VolP * 8.345 * 42 / 100);
            }

            /// <summary>
            /// Calcuate Drilled Solids Sp.Gr in balanced or unweigted fluids
            /// </summary>
            /// <param name="aOilContentVolP">Oil content vol. percent</param>
            /// <param name="aCaCo3_VolP">CaCo3 vol. percent</param>
            /// <param name="aCaCo3_SG">CaCo3 Sp.Gr</param>
            /// <returns>Drilled Solids Sp.Gr</returns> 
            public static double DrilledSolidsSG_UnWeighted(double MF_NaCl, double MF_CaCl2, double aCaCo3_VolP, double aOilContentVolP, double WaterContent, double aMud_SG, double aOil_SG, double aCaCo3_SG)
            {
                double aDrilledSolids_VolP = DrilledSolidsVolP_UnWeighted(MF_NaCl, MF_CaCl2, aCaCo3_VolP, aOilContentVolP, WaterContent);
                double aSolidsAVG_SG = CorrectedSolidsSG_avgSGOfSolids(MF_NaCl, MF_CaCl2, WaterContent, aOilContentVolP, aMud_SG, aOil_SG);
                double aSolids_VolP = CorrectedSolidsVolP(aOilContentVolP, MF_NaCl, MF_CaCl2, WaterContent);
                // Solids mass less CaCO3 mass, over the drilled solids volume; a zero drilled
                // volume divides by zero.
                return (aSolids_VolP * aSolidsAVG_SG - aCaCo3_VolP * aCaCo3_SG) / aDrilledSolids_VolP;
            }

            /// <summary>
            /// Calculate Drilled Solids Sp.Gr in weighted system
            /// </summary>
            /// <param name="aCaCo3_VolP">CaCO3 Vol. Percent</param>
            /// <param name="aCaCo3_SG">CaCO3 Sp.Gr</param>
            /// <returns>Drilled Solids Sp.Gr</returns>
            public static double DrilledSolidsSG_Weighted(double MF_NaCl, double MF_CaCl2, double aCaCo3_VolP, double aOilContentVolP,double WaterContent, double aMud_SG, double aOil_SG, double aCaCo3_SG, double HGS_SG, double LGS_SG)
            {
                // This signature takes HGS_SG before LGS_SG, and the calls pass them back in LGS,
                // HGS order.
                double aDrilledSolids_VolP = DrilledSolidsVolP_Weighted(MF_NaCl, MF_CaCl2, WaterContent, aCaCo3_VolP, aOilContentVolP, aMud_SG, aOil_SG, LGS_SG, HGS_SG);
                double aSolidsAVG_SG = CorrectedSolidsSG_avgSGOfSolids(MF_NaCl, MF_CaCl2, WaterContent, aOilContentVolP, aMud_SG, aOil_SG);
                double aSolids_VolP = CorrectedSolidsVolP(aOilContentVolP, MF_NaCl, MF_CaCl2, WaterContent);
                double aHGS_VolP = HGS_VolP_Weighted(MF_NaCl, MF_CaCl2, WaterContent, aOilContentVolP, aMud_SG,  aOil_SG, LGS_SG, HGS_SG);
                // Also removes the HGS mass before dividing by the drilled solids volume.
                return (aSolids_VolP * aSolidsAVG_SG - aCaCo3_VolP * aCaCo3_SG -  aHGS_VolP * HGS_SG) / aDrilledSolids_VolP;
            }
        }
        #endregion
    }
}
