namespace SolvoTra.Forms.Helpers
{
    using System.Linq;

    /// <summary>
    /// Converts length units and pressure units
    /// </summary>
    public static class UnitConversion
    {
        /// <summary>
        /// Converstion of inches to centimetres
        /// </summary>
        /// <param name="inches">Value to convert</param>
        /// <returns>Converted value</returns>
        public static decimal InchesToCentimeters(decimal inches)
        {
            return inches * (decimal)2.54;
        }

        /// <summary>
        /// Converstion of centimetres to inches
        /// </summary>
        /// <param name="centimetres">Value to convert</param>
        /// <returns>Converted value</returns>
        public static decimal CentimetersToInches(decimal centimetres)
        {
            return centimetres / (decimal)2.54;
        }

        /// <summary>
        /// Converstion of millimetres to inches
        /// </summary>
        /// <param name="millimeters">Value to convert</param>
        /// <returns>Converted value</returns>
        public static decimal MillimetersToInches(decimal millimeters)
        {
            return millimeters / (decimal)25.4;
        }

        /// <summary>
        /// Converstion of inches to millimetres
        /// </summary>
        /// <param name="inches">Value to convert</param>
        /// <returns>Converted value</returns>
        public static decimal InchesToMillimeters(decimal inches)
        {
            return inches * (decimal)25.4;
        }

        /// <summary>
        /// Converstion of feet to meters
        /// </summary>
        /// <param name="feet">Value to convert</param>
        /// <returns>Converted value</returns>
        public static decimal FeetToMeters(decimal feet)
        {
            return feet / (decimal)3.281;
        }

        /// <summary>
        /// Converstion of meters to feet
        /// </summary>
        /// <param name="meters">Value to convert</param>
        /// <returns>Converted value</returns>
        public static decimal MetersToFeet(decimal meters)
        {
            return meters * (decimal)3.281;
        }

        /// <summary>
        /// Converstion of litres to gallons
        /// </summary>
        /// <param name="liters">Value to convert</param>
        /// <returns>Converted value</returns>
        public static decimal LitersToGallons(decimal liters)
        {
            return liters * (decimal)0.264;
        }

        /// <summary>
        /// Converstion of gallons to litres
        /// </summary>
        /// <param name="gallons">Value to convert</param>
        /// <returns>Converted value</returns>
        public static decimal GallonsToLiters(decimal gallons)
        {
            return gallons * (decimal)3.78541;
        }

        /// <summary>
        /// Converstion of gallons to cubic meters
        /// </summary>
        /// <param name="gallons">Value to convert</param>
        /// <returns>Converted value</returns>
        public static decimal GallonsToCubicMeter(decimal gallons)
        {
            return gallons / 264;
        }

        /// <summary>
        /// Converstion of cubic meters to gallons
        /// </summary>
        /// <param name="litres">Value to convert</param>
        /// <returns>Converted value</returns>
        public static decimal CubicMetersToGallons(decimal litres)
        {
            return litres * 264;
        }

        /// <summary>
        /// Converstion of psi to Pascal
        /// </summary>
        /// <param name="psi">Value to convert</param>
        /// <returns>Converted value</returns>
        public static decimal PsiToPascal(decimal psi)
        {
            return psi * 6895;
        }

        /// <summary>
        /// Converstion of psi to bar
        /// </summary>
        /// <param name="psi">Value to convert</param>
        /// <returns>Converted value</returns>
        public static decimal PsiToBar(decimal psi)
        {
            return decimal.Round(psi * (decimal)0.0689476, 2);
        }

        private static (decimal Inch, decimal Millimeter, decimal Coefficient)[] FrictionLoseCoefficients =
        {
            ((decimal)0.75, 19, 1100),
            (1, 25, 150),
            ((decimal)1.25, 31, 80),
            ((decimal)1.50, 38, (decimal)24.0),
            ((decimal)1.75, 45, (decimal)15.5),
            (2, 51, 8),
            ((decimal)2.5, 64, 2),
            (3, 80, (decimal)0.677),
            ((decimal)3.5, 93, (decimal)0.34),
            (4, 102, (decimal)0.2),
            ((decimal)4.5, 114, (decimal)0.1),
            (5, 127, (decimal)0.08),
            (6, 152, (decimal)0.027),
            ((decimal)7.25, 184, (decimal)0.01245),
            (8, 203, (decimal)0.0068),
            (12, 304, (decimal)0.00088002947),
        };

        /// <summary>
        /// Get the deviation in the amount of pressure that is naturally lost by friction inside the hose 
        /// </summary>
        /// <param name="hoseDiameter">Hose diameter</param>
        /// <param name="isMetric">Is it metric</param>
        /// <returns>Coefficient</returns>
        public static decimal GetFrictionLoseCoefficient(decimal hoseDiameter, bool isMetric)
        {
            return FrictionLoseCoefficients.FirstOrDefault(x => (isMetric ? x.Millimeter : x.Inch) == hoseDiameter).Coefficient;
        }

        /// <summary>
        /// Get the minimum amount of application rate to create foam
        /// </summary>
        /// <param name="tankDiameter">Tank Diameter</param>
        /// <returns>Application rate</returns>
        public static decimal GetApplicationRate(decimal tankDiameter)
        {
            if (tankDiameter <= (decimal)150.0)
            {
                return (decimal)0.16;
            }
            else if (tankDiameter <= (decimal)200.0)
            {
                return (decimal)0.18;
            }
            else if (tankDiameter <= (decimal)250.0)
            {
                return (decimal)0.20;
            }
            else if (tankDiameter <= (decimal)300.0)
            {
                return (decimal)0.22;
            }
            else
            {
                return (decimal)0.24;
            }
        }
    }
}
