/*
 * Holds Sum and Prom totals for Asistencia, Licencia, Falta, Atraso and days worked, all set from
 * outside. It derives each Sum as a percentage of SumDiasTrabajado and formats every value as a
 * two-decimal string for display.
 */
using System;

namespace JALVIVIK.Models.DataModels
{
    public class CuadroAsistencia
    {
        public double SumAsistencia { get; set; }
        public double SumLicencia { get; set; }
        public double SumFalta { get; set; }
        public double SumAtraso { get; set; }
        public double SumDiasTrabajado { get; set; }
        public double PromAsistencia { get; set; }
        public double PromLicencia { get; set; }
        public double PromFalta { get; set; }
        public double PromAtraso { get; set; }
        public double PromDiasTrabajado { get; set; }

        /// <summary>
        /// A fixed 100, so each percentage is its Sum's share of SumDiasTrabajado.
        /// </summary>
        public double PercentageDiasTrabajado => 100;

        /// <summary>
        /// Example: SumAsistencia 18 with SumDiasTrabajado 20 gives 18 * 100 / 20 = 90. With
        /// SumDiasTrabajado zero, double division gives NaN or Infinity instead of throwing.
        /// </summary>
        public double PercentageAsistencia =>
            (SumAsistencia * PercentageDiasTrabajado) / SumDiasTrabajado;

        public double PercentageLicencia =>
            (SumLicencia * PercentageDiasTrabajado) / SumDiasTrabajado;

        public double PercentageFalta =>
            (SumFalta * PercentageDiasTrabajado) / SumDiasTrabajado;

        public double PercentageAtraso =>
            (SumAtraso * PercentageDiasTrabajado) / SumDiasTrabajado;

        /// <summary>
        /// Rounds to two places, then formats with "0.00" in the current culture, so 3.456 gives
        /// "3.46" and 2 gives "2.00".
        /// </summary>
        public string GetSumAsis()
        {
            return Math.Round(SumAsistencia, 2).ToString("0.00");
        }
        public string GetSumLice()
        {
            return Math.Round(SumLicencia, 2).ToString("0.00");
        }
        public string GetSumFalta()
        {
            return Math.Round(SumFalta, 2).ToString("0.00");
        }
        public string GetSumAtra()
        {
            return Math.Round(SumAtraso, 2).ToString("0.00");
        }
        public string GetSumDT()
        {
            return Math.Round(SumDiasTrabajado, 2).ToString("0.00");
        }

        public string GetPromAsis()
        {
            return Math.Round(PromAsistencia, 2).ToString("0.00");
        }
        public string GetPromLice()
        {
            return Math.Round(PromLicencia, 2).ToString("0.00");
        }
        public string GetPromFalta()
        {
            return Math.Round(PromFalta, 2).ToString("0.00");
        }
        public string GetPromAtra()
        {
            return Math.Round(PromAtraso, 2).ToString("0.00");
        }
        public string GetPromDT()
        {
            return Math.Round(PromDiasTrabajado, 2).ToString("0.00");
        }

        /// <summary>
        /// The percentages are recomputed on each call, so they follow any later change to the Sum
        /// fields.
        /// </summary>
        public string GetPerAsis()
        {
            return Math.Round(PercentageAsistencia, 2).ToString("0.00");
        }
        public string GetPerLice()
        {
            return Math.Round(PercentageLicencia, 2).ToString("0.00");
        }
        public string GetPerFalta()
        {
            return Math.Round(PercentageFalta, 2).ToString("0.00");
        }
        public string GetPerAtra()
        {
            return Math.Round(PercentageAtraso, 2).ToString("0.00");
        }
        /// <summary>
        /// Always "100.00", because PercentageDiasTrabajado is the constant 100.
        /// </summary>
        public string GetPerDT()
        {
            return Math.Round(PercentageDiasTrabajado, 2).ToString("0.00");
        }
    }
}
